using System;
using System.Threading;
using GalviTix.CanOpen;
using System.Runtime.InteropServices;

namespace GalviTix.CanOpen
{
    public sealed class JalvetiaSdoFiletransferCommand
    {
        #region CONSTANTS
        /// <summary>
        /// Every data transfer moves at most this many bytes per buffer read or write. The last
        /// block of a file holds the remaining 1..512 bytes.
        /// </summary>
        public const int SectorSize = 512;
        public const int PollIntervalMs = 5;
        public const int CmdTimeout = 1000;  
        public const int FindDataSize = 171;

        /// <summary>
        /// This is used as the poll count for transfer waits: 400 polls of 5 ms each, about 2 s
        /// plus bus time per step.
        /// </summary>
        private const int MinSdoCycleCount = 400;
        private const UInt32 DefaultTimeout = 3000;
        private const UInt32 ReadTimeout = 2500;
        private const UInt32 CancelTimeout = 2000;
        private const UInt32 LongTimeout = 11000;
        private const UInt32 TransferTimeout = 90000;
        private const UInt32 SectorTimeout = 9000;
        private const UInt32 BlockTimeout = 1000;
        private const int FindBufferSize = 176;

        private enum JalvetiaSdoIndexFiletransferAddress : uint
        {
            FilenameBufferIndex = 1,
            FiletransferSize = 2,
            FiletransferArgument = 3,
            FiletransferCommand = 4,
            FiletransferStatus = 5,
            FiletransferReturnError = 6,
            FiletransferHandle = 7,
            FileBufferIndex = 8,
        }

        private enum FiletransferCommand : uint
        {
            Open = 1,
            Close = 2,
            FileRead = 3,
            FileWrite = 4,
            Seek = 5,
            Tell = 6,
            Cancel = 8,
            Finish = 9,
            Delete = 10,
            MakeDirectory = 11,
            RemoveDirectory = 12,
            CheckExisting = 13,
            Find = 14,
            Rename = 15,
        }

        private enum FiletransferCommandArgument : uint
        {
            IsFile = 7,
            IsDirectory = 8,
            FindFirst = 9,
            FindNext = 10,
            FindClose = 11,
        }
        #endregion
        private SdoSession session_;
        private UInt32 sdoIndex_;
        #region PROPERTIES
        private byte[]          filenameData_; // .FilenameData { get; set; }
        private byte[]          newFilenameData_; // .NewFilenameData { get; set; }
        private UInt32?         argumentValue_; // .ArgumentValue { get; set; }
        private UInt32?         sizeValue_; // .SizeValue { get; set; }
        private UInt32?         handleValue_; // .HandleValue { get; set; }
        private byte[]          fileContentData_; // .FileContentData { get; set; }
        private byte[]          findDataBuffer_; // .FindDataBuffer { get; set; }
        private DataTransferSplitMode splitMode_; // .SplitMode { get; set; }
        private bool            pingOk_; // .PingOk { get; set; }
        private UInt32?         initialStatusValue_; // .InitialStatusValue { get; set; }
        private UInt32?         statusValue_; // .StatusValue { get; set; }
        private UInt32?         errorValue_; // .ErrorValue { get; set; }
        private Int32           transferProgress_; // .TransferProgress { get; set; }
        // callback only called for read transfer
        private JalvetiaCacheCallbackDelegate cacheCallback_; // .CacheCallback { get; set; }
        // name handed to the cache callback
        private string cacheFileName_; // .CacheFileName { get; set; }
        // only for read transfer: set when the content was taken from the cache callback
        private bool readFromCache_; // .ReadFromCache { get; set; }
        #endregion
        #region CONSTRUCTORS
        public JalvetiaSdoFiletransferCommand(SdoSession session, UInt32 sdoIndex)
        {
            session_ = session;
            sdoIndex_ = sdoIndex;
        }
        #endregion
        #region PROPERTIES
        public byte[] FilenameData
        {
            get { return filenameData_; }
            set { filenameData_=value; }  
        }
        public byte[] NewFilenameData
        {
            get{ return newFilenameData_; }
            set { newFilenameData_=value; }                
        }
        public UInt32? ArgumentValue {
            get{ return argumentValue_; }
            set { argumentValue_=value; }
        }
        public UInt32? SizeValue {
            get{ return sizeValue_; }
            set { sizeValue_=value; }
        }
        public UInt32? HandleValue {
            get{ return handleValue_; }
            set { handleValue_=value; }
        }
        public byte[] FileContentData {
            get{ return fileContentData_; }
            set { fileContentData_=value; }
        }
        public byte[] FindDataBuffer {
            get{ return findDataBuffer_; }
            set { findDataBuffer_=value; }
        }
        public DataTransferSplitMode SplitMode
        {
            get{ return splitMode_; }
            set { splitMode_=value; }
        }
        public bool PingOk {
            [return: MarshalAs(UnmanagedType.U1)]
            get{ return pingOk_; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { pingOk_=value; }
        }
        public UInt32? InitialStatusValue {
            get{ return initialStatusValue_; }
            set { initialStatusValue_=value; }
        }
        public UInt32?  StatusValue {
            get{ return statusValue_; }
            set { statusValue_=value; }
        }
        public UInt32? ErrorValue {
            get{ return errorValue_; }
            set { errorValue_=value; }
        }
        public Int32  TransferProgress { 
            get{ return transferProgress_; }
            set { transferProgress_=value; }
        }
        /// <summary>
        /// added for optimized read access
        /// callback only called for read transfer, with the first received sector
        /// </summary>
        public JalvetiaCacheCallbackDelegate CacheCallback 
        {
            get{ return cacheCallback_; }
            set { cacheCallback_=value; }                        
        }
        /// <summary>
        /// added for optimized read access
        /// name handed to the cache callback
        /// </summary>
        public string CacheFileName { 
            get{ return cacheFileName_; }
            set { cacheFileName_=value; }                        
        }
        /// <summary>
        /// added for optimized read access
        /// only for read transfer: set when the content was taken from the cache callback
        /// </summary>
        public bool ReadFromCache { 
            [return: MarshalAs(UnmanagedType.U1)]
            get{ return readFromCache_; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { readFromCache_=value; }      
        }
        #endregion
        #region FUNCTIONS
        /********************************
        * Ping target and then read status.
        * Returns false if the target is not reachable,
        * or if it is still not ready after a short wait.
        ***********************************/
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckReachableAndReady()
        {
            //set default for catch exception
            pingOk_ = false;
            statusValue_ = null;
            errorValue_ = null;
            //ping target
            bool result = session_.Ping(this.sdoIndex_, 0);
            pingOk_=result;
            if (!result)
                return false;

            //read status of target
            FiletransferStatus status = (FiletransferStatus)session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferStatus, DefaultTimeout);
            this.initialStatusValue_ = (UInt32)status;
            this.statusValue_ = (UInt32)status;

            //if not ready, wait a bit
            if (status != FiletransferStatus.Ready)
            {
                // Only one retry follows, after 5 ms. A device still busy with the previous
                // command makes every operation fail fast rather than wait.
                Thread.Sleep(5);
                status = (FiletransferStatus)session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferStatus, DefaultTimeout);
                //not ready yet, set the return error
                this.initialStatusValue_ = (UInt32)status;
                this.statusValue_ = (UInt32)status;

                if (status != FiletransferStatus.Ready)
                    return false;

                //if was not ready but is now ready, continue
            }

            return true;
        }

        /********************************
        * Poll the filetransfer status object, 
        * waiting until the status to wait for is finally left,
        * and then check whether the finally set status is the success status
        ***********************************/
        [return: MarshalAs(UnmanagedType.U1)]
        public bool PollWaitForStatusChange(FiletransferStatus waitStatus, FiletransferStatus successStatus, Int32 pollMsInterval, Int32 maxWaitCount)
        {
            FiletransferStatus status;

            for (; ; )
            {
                //read status of target
                status = (FiletransferStatus)session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferStatus, ReadTimeout);
                statusValue_ = (UInt32)status;

                if (status != waitStatus)
                    break;

                //shall abort?
                if (--maxWaitCount < 0)
                    break;

                Thread.Sleep(pollMsInterval);
            }

            //check success
            if (status != successStatus)
            {
                // The return-error object is read only on failure. ErrorValue keeps an earlier
                // value on success, except where CheckReachableAndReady reset it at the start.
                errorValue_ = session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferReturnError, ReadTimeout);
                return false;
            }

            return true;
        }

        //waits until one of the given states is obtained or the wait count runs out. returns the last read state
        public FiletransferStatus waitForStatus(FiletransferStatus[] waitStatus, Int32 pollMsInterval, UInt32 maxWaitCount)
        {
            UInt32 status;
            UInt32 waitCnt = 0;
            for (; ; )
            {
                status = session_.ReadUInt32(sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferStatus, DefaultTimeout); 
                ++waitCnt;
                bool found = false;
                for (Int32 i = 0; i < waitStatus.Length; i++)
                {
                    if (status == (UInt32)waitStatus[i])
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;

                Thread.Sleep(pollMsInterval);
                // The limit is checked after the sleep and allows exactly maxWaitCount reads. The
                // status returned may be none of the wanted states, so callers must check the
                // returned value.
                if (waitCnt >= maxWaitCount)
                    break;
            }
            statusValue_ = status;
            return (FiletransferStatus)status;
        }
        //waits for desired status and also aborts if some predefined state is obtained in "abortStatus".
        //returns true if desired is achieved before abort or timeout
        [return: MarshalAs(UnmanagedType.U1)]
        public bool waitForStatus(FiletransferStatus waitStatus, FiletransferStatus[] abortStatus, Int32 pollMsInterval, UInt32 maxWaitCount)
        {
            UInt32 status;
            UInt32 waitCnt = 0;

            for (; ; )
            {
                status = session_.ReadUInt32(sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferStatus, DefaultTimeout); 
                statusValue_ = status;          
                ++waitCnt;
                for (Int32 i = 0; i < abortStatus.Length; i++)
                {
                    if (status == (UInt32)abortStatus[i])
                        return false;
                }

                // The status is checked against the abort list before the count limit, so an abort
                // state wins even on the last allowed read. The limit uses '>', so up to
                // maxWaitCount+1 reads happen.
                if (waitCnt > maxWaitCount)
                    return false;
                
                // The sleep comes before the success check, so every successful return pays one
                // poll interval extra.
                Thread.Sleep(pollMsInterval);
                if (status == (UInt32)waitStatus)
                    return true;
            }//for
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool OpenFile()
        {
            //overwrite return values and reset the handle
            handleValue_ = null;
            sizeValue_ = null;

            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready


            //select the filename
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.filenameData_);

            //open mode from the argument value
            UInt32 arg = (UInt32)argumentValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, DefaultTimeout, arg);

            //command open
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Open);

            //poll the status
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.Open, PollIntervalMs, 500))
                return false;

            //read the new handle
            handleValue_ = session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, ReadTimeout);
            //read the size
            sizeValue_ = session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferSize, ReadTimeout);
            
            return true;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CloseFile()
        {
            if (!handleValue_.HasValue || !CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //set the handle value
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);
           
            //command close
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Close);

            //poll the status
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.Closed, PollIntervalMs, 500))
            {
                //queue the cancel
                session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, CancelTimeout, (UInt32)FiletransferCommand.Cancel);
                return false;
            }

            //reads the new handle 
            handleValue_ = session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, ReadTimeout);
            return true;
        }

        /// <summary>
        /// read file sector by sector, issuing a read command for each sector.
        /// If a cache callback is set and the file is larger than one sector, the callback gets
        /// the first sector and may supply the whole file content instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadFileBySectorCmd()
        {
            TransferProgress = 0;
            ReadFromCache = false;
            UInt32 filesize = (UInt32)sizeValue_;
            // A zero-length read is rejected because the do-while loop would otherwise issue one
            // zero-byte transfer. The buffer must hold at least filesize bytes, because every
            // block is copied straight into it at increasing offsets.
            if(filesize == 0) {
                throw new System.ArgumentException("fread size=0!");
            }
            if (FileContentData.Length < filesize)
            {
                throw new System.ArgumentException("fread FileContentData too small!");
            }

            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready 

            //write the file handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);
           
            bool atOnce = false;
            byte[] buffer = new byte[JalvetiaSdoFiletransferCommand.SectorSize];
            UInt32 lastRead = 0;
            // The cache callback is only offered for files larger than one sector. A one-sector
            // file is already fully read after the first block, so offering it to the cache would
            // gain nothing.
            if (CacheCallback != null && filesize>JalvetiaSdoFiletransferCommand.SectorSize)
                atOnce = true; 
            using (SdoBuffer inBuffer = new SdoBuffer(buffer))
            {
                //loop, reading fully sectors and one partial at the end
                uint restLen = filesize;
                UInt32 targetPos = 0;
                UInt32 blkCnt;
                do
                {
                    blkCnt = (restLen > JalvetiaSdoFiletransferCommand.SectorSize ? JalvetiaSdoFiletransferCommand.SectorSize : restLen);
                   
                    //write the sector size if not already set
                    if (lastRead != blkCnt) {
                        lastRead = blkCnt;
                        session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferSize, DefaultTimeout, lastRead);
                    }

                    //command read
                    session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.FileRead);

                    //wait until the target is ready to read
                    if (!waitForStatus(FiletransferStatus.ReadyToRead, new FiletransferStatus[] { FiletransferStatus.Error }, PollIntervalMs, MinSdoCycleCount))
                        return false;

                    //transmit the file content data
                    if (session_.ReadBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, TransferTimeout, inBuffer, lastRead) != lastRead)
                        throw new JalvetiaSdoIoException("fread block size not matching!");

                    Buffer.BlockCopy(buffer, 0, FileContentData, (int)targetPos, (int)lastRead);

                    //poll the status: transition from "ReadyToRead" to "Finished"
                    if (!PollWaitForStatusChange(FiletransferStatus.ReadyToRead, FiletransferStatus.Finished, PollIntervalMs, MinSdoCycleCount))
                        return false;

                    //hand the first block to the cache callback
                    if(atOnce) {
                        atOnce = false;
                        byte[] dataOut = null; //will be optionally sent out of hook

                        // The callback gets the raw sector buffer, which holds only the first
                        // block at this point. It is called only after the device reported
                        // Finished for that block, so returning early below leaves no read pending
                        // on the device.
                        CacheCallback(CacheFileName, 
                                    buffer, //<== block buffer for single sector data
                                    out dataOut //<== may not be the same filesize as the obtained data!
                                );
                        if(dataOut!=null) {
                            int outlen = dataOut.Length;
                            // Cache data is used only if its length equals the size the device
                            // reported at open. Any other length is ignored, and the
                            // sector-by-sector read continues from the second sector.
                            if(outlen == filesize) //consider only the same filesize as we are transmitting right now!
                            {
                                // FileContentData was checked above to be at least filesize long,
                                // so this copy of outlen == filesize bytes fits.
                                Buffer.BlockCopy(dataOut, 0, FileContentData, 0, outlen);
                                ReadFromCache = true; //allow caller to use the data in FileContentData
                                TransferProgress = 100; 
                                return true;
                            }
                        }
                    }
                    targetPos += lastRead;
                    // Progress stops at 99 during the loop, and only the cache path sets 100.
                    // Example: filesize 1300, after the second sector targetPos is 1024, so
                    // progress is 1024*99/1300 = 77. The product is computed in UInt32, so files
                    // above about 43 MB (0xFFFFFFFF / 99) wrap around and give wrong percentages.
                    TransferProgress = (int)(targetPos*99/filesize);
                    restLen -= lastRead;
                } while (restLen > 0);
            }
            return true;
        }

        /// <summary>
        /// read file in single sectors after one read command, waiting for the status before each sector
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadFileBySectorStatus()
        {
            TransferProgress = 0;
            UInt32 filesize = (UInt32)sizeValue_;
            if(filesize == 0) {
                throw new System.ArgumentException("fread size=0!");
            }
            if (FileContentData.Length < filesize)
            {
                throw new System.ArgumentException("fread FileContentData too small!");
            }

            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready 

            //write the file handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);
            //write the file size
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferSize, DefaultTimeout, filesize);

            //command read
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.FileRead);
                        
            byte[] buffer = new byte[JalvetiaSdoFiletransferCommand.SectorSize];
            using (SdoBuffer inBuffer = new SdoBuffer(buffer))
            {
                //loop, reading fully sectors and one partial at the end
                uint restLen = filesize;
                UInt32 blkCnt;
                UInt32 targetPos=0;
                do
                {
                    FiletransferStatus[] readyToReadAbortStatus = { FiletransferStatus.Error };
                    if (!waitForStatus(FiletransferStatus.ReadyToRead, readyToReadAbortStatus, PollIntervalMs, MinSdoCycleCount))
                        return false;

                    // Full sectors are read until the remainder, which is 1..512 bytes, becomes
                    // the last block. Example: 1024 bytes are read as exactly two 512-byte blocks,
                    // with no partial block.
                    blkCnt = (restLen > JalvetiaSdoFiletransferCommand.SectorSize ? JalvetiaSdoFiletransferCommand.SectorSize : restLen);

                    //transmit the file content data
                    if (session_.ReadBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, SectorTimeout, inBuffer, blkCnt) != blkCnt)
                        throw new JalvetiaSdoIoException("fread block size not matching!");

                    Buffer.BlockCopy(buffer, 0, FileContentData, (int)targetPos, (int)blkCnt);
                    targetPos += blkCnt;

                    TransferProgress = (int)(targetPos*99/filesize);
                    restLen -= blkCnt;
                } while(restLen>0);

                //wait for the status "Finished"
                FiletransferStatus[] finishedAbortStatus = { FiletransferStatus.Error, FiletransferStatus.BadHandle };
                if (!waitForStatus(FiletransferStatus.Finished, finishedAbortStatus, PollIntervalMs, MinSdoCycleCount))
                    return false;

            }
            return true;
        }

        /// <summary>
        /// read file in one big data block
        /// - probably not supported by all targets
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadFileOneBlock()
        {
            TransferProgress = 0;
            UInt32 filesize = (UInt32)sizeValue_;
            if(filesize == 0) {
                throw new System.ArgumentException("fread size=0!");
            }
            if (FileContentData.Length < filesize)
            {
                throw new System.ArgumentException("fread FileContentData too small!");
            }

            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready 

            //write the file handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);
            //write the file size
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferSize, DefaultTimeout, filesize);

            //command read
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.FileRead);
                        
            byte[] buffer = new byte[JalvetiaSdoFiletransferCommand.SectorSize];

            //loop, reading fully sectors and one partial at the end
            uint restLen = filesize;
            UInt32 blkCnt;
            UInt32 targetPos=0;
            UInt32 xferLen = 0;
            do
            {
                blkCnt = (restLen > JalvetiaSdoFiletransferCommand.SectorSize ? JalvetiaSdoFiletransferCommand.SectorSize : restLen);
                FiletransferStatus[] readyToReadAbortStatus = { FiletransferStatus.Finished, FiletransferStatus.BadHandle, FiletransferStatus.Error };
                // Finished, BadHandle and Error count as abort states here. If the device ends the
                // transfer before all bytes have arrived, the method returns false instead of
                // waiting out the poll budget.
                if (!waitForStatus(FiletransferStatus.ReadyToRead, readyToReadAbortStatus, PollIntervalMs, MinSdoCycleCount))
                    return false;

                using (var inBuffer = new SdoBuffer(buffer)) {
                    //transmit the file content data
                    xferLen = session_.ReadBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, BlockTimeout, inBuffer, blkCnt);

                    // In this variant a short read is accepted: only xferLen bytes are copied and
                    // counted. The loop then asks for the remainder in the next round. If xferLen
                    // were 0 every time, the loop would only end when waitForStatus gives up.
                    Buffer.BlockCopy(buffer, 0, FileContentData, (int)targetPos, (int)xferLen);
                }
                targetPos += xferLen;
                TransferProgress = (int)(targetPos*99/filesize);
                restLen -= xferLen;
            } while(restLen>0);

            //wait for the status "Finished"
            FiletransferStatus[] finishedAbortStatus = { FiletransferStatus.Error, FiletransferStatus.BadHandle };
            if (!waitForStatus(FiletransferStatus.Finished, finishedAbortStatus, PollIntervalMs, MinSdoCycleCount))
                return false;

            return true;
        }

        /// <summary>
        /// write data in sectors, issuing a write command for each sector
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteFileBySectorCmd()
        {
            TransferProgress = 0;
            UInt32 filesize = (UInt32)sizeValue_;
            // The same preconditions apply to writing: filesize must be non-zero, and
            // FileContentData must hold at least filesize bytes to be sent.
            if(filesize == 0) {
                throw new System.ArgumentException("fwrite size=0!");
            }
            if (FileContentData.Length < filesize)
            {
                throw new System.ArgumentException("fwrite FileContentData too small!");
            }
            
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //write the file handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);

            UInt32 lastRead = 0; //note: this is the last sector size written to the target
            byte[] buffer = new byte[JalvetiaSdoFiletransferCommand.SectorSize];
            using (SdoBuffer outBuffer= new SdoBuffer(buffer))
            {
                uint restLen = filesize;
                UInt32 sourcePos = 0;
                UInt32 blkCnt;
                do
                {
                    blkCnt = (restLen > JalvetiaSdoFiletransferCommand.SectorSize ? JalvetiaSdoFiletransferCommand.SectorSize : restLen);

                    //if the sector size varies, the write the new value
                    if (lastRead != blkCnt) {
                        // This follows the same rule as the sector read. Example: 1300 bytes are
                        // written as 512, 512 and 276, with the size object rewritten only before
                        // the 276-byte block.
                        lastRead = blkCnt;
                        session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferSize, DefaultTimeout, lastRead);
                    }

                    //command write
                    session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.FileWrite);

                    FiletransferStatus[] abortStatus = { FiletransferStatus.Error };
                    if (!waitForStatus(FiletransferStatus.ReadyToWrite, abortStatus, PollIntervalMs, MinSdoCycleCount))
                        return false;

                    //transmit the file content data: this does not reset status
                    Buffer.BlockCopy(FileContentData, (int)sourcePos, buffer, 0, (int)lastRead);
                    session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, TransferTimeout, outBuffer, lastRead);

                    //poll the status
                    if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.ReadyToWrite, PollIntervalMs, MinSdoCycleCount))
                        return false;

                    session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Finish);

                    sourcePos += lastRead;
                    TransferProgress = (int)(sourcePos*99/filesize);
                    restLen -= lastRead;
                } while(restLen>0);
            }

            return true;
        }

        /// <summary>
        /// write data in sectors after one write command, using status poll before each sector
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteFileBySectorStatus()
        {
            TransferProgress = 0;
            UInt32 filesize = (UInt32)sizeValue_;
            if(filesize == 0) {
                throw new System.ArgumentException("fwrite size=0!");
            }
            if (FileContentData.Length < filesize)
            {
                throw new System.ArgumentException("fwrite FileContentData too small!");
            }
            
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //write the file handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);

            //write the file size
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferSize, DefaultTimeout, filesize);

            //command write
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.FileWrite);

            byte[] buffer = new byte[JalvetiaSdoFiletransferCommand.SectorSize];
            using (SdoBuffer outBuffer= new SdoBuffer(buffer))
            {
                uint restLen = filesize;
                UInt32 blkCnt;
                UInt32 targetPos=0;
                for (; ; )
                {
                    //wait for status accepting further write data, also after the last sector
                    FiletransferStatus[] abortStatus = { FiletransferStatus.Error };
                    if (!waitForStatus(FiletransferStatus.ReadyToWrite, abortStatus, PollIntervalMs, MinSdoCycleCount))
                        return false;

                    // The exit check sits after the wait, so a loop over n sectors performs n+1
                    // status waits.
                    if (restLen == 0)
                        break;

                    blkCnt = (restLen > JalvetiaSdoFiletransferCommand.SectorSize ? JalvetiaSdoFiletransferCommand.SectorSize : restLen);

                    //transmit the file content data: this does not reset status
                    Buffer.BlockCopy(FileContentData, (int)targetPos, buffer, 0, (int)blkCnt);
                    session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, SectorTimeout, outBuffer, blkCnt);

                    //nothing to do after transmit
                    targetPos += blkCnt;

                    TransferProgress = (int)(targetPos*99/filesize);
                    restLen -= blkCnt;
                }
            }

            //finish the write transfer
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Finish);
            return true;
        }

        /// <summary>
        /// write file in one go
        /// - probably not supported by all targets
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteFileOneBlock()
        {
            TransferProgress = 0;
            UInt32 filesize = (UInt32)sizeValue_;
            if(filesize == 0) {
                throw new System.ArgumentException("fwrite size=0!");
            }
            if (FileContentData.Length < filesize)
            {
                throw new System.ArgumentException("fwrite FileContentData too small!");
            }
            
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //write the file handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);

            //write the file size
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferSize, DefaultTimeout, filesize);

            //command write
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.FileWrite);

            byte[] buffer = new byte[JalvetiaSdoFiletransferCommand.SectorSize];

            uint restLen = filesize;
            UInt32 blkCnt;
            UInt32 targetPos=0;
            do
            {
                blkCnt = (restLen > JalvetiaSdoFiletransferCommand.SectorSize ? JalvetiaSdoFiletransferCommand.SectorSize : restLen);
                FiletransferStatus[] abortStatus = { FiletransferStatus.Finished, FiletransferStatus.BadHandle, FiletransferStatus.Error };
                if (!waitForStatus(FiletransferStatus.ReadyToWrite, abortStatus, PollIntervalMs, MinSdoCycleCount))
                    return false;

                Buffer.BlockCopy(FileContentData, (int)targetPos, buffer, 0, (int)blkCnt);
                using (SdoBuffer outBuffer = new SdoBuffer(buffer))
                {
                    //transmit the file content data: this does not reset status
                    session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, BlockTimeout, outBuffer, blkCnt);
                }

                targetPos += blkCnt;
                TransferProgress = (int)(targetPos*99/filesize);
                restLen -= blkCnt;
            } while(restLen>0);
            //final wait for status after last data
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.ReadyToWrite, PollIntervalMs, MinSdoCycleCount))
                return false;
            //finish the write transfer
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Finish);

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SeekFile()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //set the handle value
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);

            //set the argument value
            UInt32 arg = (UInt32)argumentValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, DefaultTimeout, arg);

            //command seek
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Seek);

            //poll the status
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.Ready, PollIntervalMs, 100))
                return false;           

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool TellFile() {
            //overwrite values
            argumentValue_ = null;

            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //set the handle value
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);

            //command tell
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Tell);

            //poll the status
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.Ready, PollIntervalMs, 100))
                return false;

            //now read the filepos value
            argumentValue_ = session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, ReadTimeout);           

            return true;
        }

        /// <summary>
        /// send the cancel command blocking independently to the current session_ instance
        /// Note: 
        /// - be aware, that this cancels a valid session, no matter if started from any other session instance.
        /// Returns: false, if sdo not accessible at this time
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SendCancelBlocking(SdoSession session, UInt32 sdoIndex)
        {
            try
            {
                //command cancel
                session.WriteUInt32(sdoIndex, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, CancelTimeout, (UInt32)FiletransferCommand.Cancel);
                return true;
            }
            catch (Exception)
            {            
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DeleteFile()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //select the filename
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.filenameData_);

            //command delete
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Delete);

            //poll the status
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.Deleted, JalvetiaSdoFiletransferCommand.PollIntervalMs, JalvetiaSdoFiletransferCommand.CmdTimeout))
                return false;

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MakeDirectory()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //select the filename
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.filenameData_);

            //command make directory
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.MakeDirectory);

            //poll the status: goto directory created, success
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.DirectoryMade, JalvetiaSdoFiletransferCommand.PollIntervalMs, JalvetiaSdoFiletransferCommand.CmdTimeout))
                return false;

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveDirectory()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //select the filename
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.filenameData_);

            //command remove directory
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.RemoveDirectory);

            //poll the status
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.DirectoryRemoved, JalvetiaSdoFiletransferCommand.PollIntervalMs, 5000))
                return false;

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDirectoryExisting()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //select the filename
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.filenameData_);

            //check for a directory
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, DefaultTimeout, (UInt32)FiletransferCommandArgument.IsDirectory);

            //command check existing
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.CheckExisting);

            FiletransferStatus[] waitStatus = { FiletransferStatus.Existing, FiletransferStatus.NotExisting, FiletransferStatus.Error };
            // The result is only left in StatusValue. The return value is true whenever the
            // command was sent, so callers must compare StatusValue against Existing, NotExisting
            // or Error.
            waitForStatus(waitStatus, PollIntervalMs, MinSdoCycleCount);

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFileExisting()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //select the filename
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.filenameData_);

            //check for a file
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, DefaultTimeout, (UInt32)FiletransferCommandArgument.IsFile);

            //command check existing
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.CheckExisting);

            FiletransferStatus[] waitStatus = { FiletransferStatus.Existing, FiletransferStatus.NotExisting, FiletransferStatus.Error };
            // Existence is reported only through StatusValue, exactly as in IsDirectoryExisting.
            waitForStatus(waitStatus, JalvetiaSdoFiletransferCommand.PollIntervalMs, MinSdoCycleCount); 

            return true;
        }

        /********************************
        * Perform the transfer steps for a "find first" operation.
        * Returns FindState::Error, if the device is not ready or some error happened,
        * Returns FindState::NoEntryFound, if nothing found,
        * Returns FindState::Ok, if some entry is found
        ***********************************/
        public FindState FindFirst()
        {
            // The handle is cleared first, so a failed FindFirst leaves no stale search handle for
            // FindNext or FindClose.
            handleValue_ = null;
            if (!CheckReachableAndReady())
                return FindState.E_FIND_STATE_ERROR; //can be not reachable or not ready
            //select the filename
            session_.WriteBuffer(sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, filenameData_);
            //reset the handle
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, 0);
            //find the first entry
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, DefaultTimeout, (UInt32)FiletransferCommandArgument.FindFirst);
            //command find
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Find);

            // The buffer has 176 bytes but only FindDataSize (171) bytes are requested. The
            // received bytes are copied into FindDataBuffer, which must be non-null and at least
            // readLen bytes long.
            byte[] buffer = new byte[FindBufferSize];
            using (SdoBuffer inBuffer = new SdoBuffer(buffer))
            {
                //poll the status
                FiletransferStatus[] waitStatus = {FiletransferStatus.DataFound, FiletransferStatus.NoDataFound, FiletransferStatus.Error};
                FiletransferStatus rstat = waitForStatus(waitStatus, PollIntervalMs, MinSdoCycleCount);
                switch(rstat) {
                    //ok transition: read the found data
                    case FiletransferStatus.DataFound:
                        //transmit the data buffer                      
                        UInt32 readLen = session_.ReadBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, TransferTimeout, inBuffer, FindDataSize);

                        Buffer.BlockCopy(buffer, 0, this.findDataBuffer_, 0, (int)readLen);

                        //now read the handle
                        handleValue_ = session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, ReadTimeout);

                        return FindState.E_FIND_STATE_OK;
                    //non found transition
                    case FiletransferStatus.NoDataFound:
                        //clear the find buffer and return the no found status
                        for (int i = 0; i < findDataBuffer_.Length; i++)
                            findDataBuffer_[i] = 0;

                        //read the handle
                        handleValue_ = session_.ReadUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, ReadTimeout);

                        return FindState.E_FIND_STATE_NO_ENTRY_FOUND;
                    //all other transitions: --> error
                    default:
                        return FindState.E_FIND_STATE_ERROR;
                }//switch
            }
        }
        public FindState FindNext()
        {
            if (!CheckReachableAndReady())
                return FindState.E_FIND_STATE_ERROR; //can be not reachable or not ready

            //select the filename
            session_.WriteBuffer(sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, filenameData_);
            //write handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);
            //find the next entry
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, DefaultTimeout, (UInt32)FiletransferCommandArgument.FindNext);
            //command find
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Find);


            byte[] buffer = new byte[FindBufferSize];
            using (SdoBuffer inBuffer = new SdoBuffer(buffer))
            {
                //poll the status
                FiletransferStatus[] waitStatus = {FiletransferStatus.DataFound, FiletransferStatus.NoDataFound, FiletransferStatus.Error};
                FiletransferStatus rstat = waitForStatus(waitStatus, PollIntervalMs, MinSdoCycleCount);
                switch(rstat) {
                    //ok transition: read the found data
                    case FiletransferStatus.DataFound:
                        //write the found data to the find buffer
                        UInt32 readLen = session_.ReadBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, TransferTimeout, inBuffer, FindDataSize);
                        Buffer.BlockCopy(buffer, 0, findDataBuffer_, 0, (int)readLen);
                        return FindState.E_FIND_STATE_OK;
                    //non found transition
                    case FiletransferStatus.NoDataFound:
                        for (int j = 0; j < findDataBuffer_.Length; j++)
                            findDataBuffer_[j] = 0;
                                
                        return FindState.E_FIND_STATE_NO_ENTRY_FOUND;
                    //all other transitions: --> error
                    default:
                        return FindState.E_FIND_STATE_ERROR;
                }//switch
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool FindClose()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //select the filename
            session_.WriteBuffer(sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, filenameData_);
            //write handle
            UInt32 handle = (UInt32)handleValue_;
            session_.WriteUInt32(sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferHandle, DefaultTimeout, handle);
            //close the search
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferArgument, DefaultTimeout, (UInt32)FiletransferCommandArgument.FindClose);
            //command find
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Find);


            byte[] buffer = new byte[FindBufferSize];
            using (SdoBuffer inBuffer = new SdoBuffer(buffer))
            {
                //poll the status
                FiletransferStatus[] waitStatus = {FiletransferStatus.DataFound, FiletransferStatus.NoDataFound, FiletransferStatus.Error};
                FiletransferStatus rstat = waitForStatus(waitStatus, PollIntervalMs, MinSdoCycleCount);
                switch(rstat) {
                    //ok transition: read the found data
                    case FiletransferStatus.DataFound:
                        //write the found data to the find buffer
                        UInt32 readLen = session_.ReadBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FileBufferIndex, TransferTimeout, inBuffer, FindDataSize);
                        Buffer.BlockCopy(buffer, 0, findDataBuffer_, 0, (int)readLen);
                        // Closing a search counts as successful only when the device answers
                        // DataFound. NoDataFound returns false, just like an error.
                        return true;
                    //non found transition
                    case FiletransferStatus.NoDataFound:
                        for (int k = 0; k < findDataBuffer_.Length; k++)
                            findDataBuffer_[k] = 0;
                                
                        return false;
                    //all other transitions: --> error
                    default:
                        return false;
                }//switch
            }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RenameFile()
        {
            if (!CheckReachableAndReady())
                return false; //can be not reachable or not ready

            //select the file name
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.filenameData_);

            //command rename
            session_.WriteUInt32(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FiletransferCommand, DefaultTimeout, (UInt32)FiletransferCommand.Rename);

            //poll the status: goto read new file name
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.WaitForNewName, JalvetiaSdoFiletransferCommand.PollIntervalMs, JalvetiaSdoFiletransferCommand.CmdTimeout))
                return false;

            //select the new file name too 
            // Here the device takes the new name without a new command write. Writing the filename
            // buffer alone moves it on toward RenameSuccessful.
            session_.WriteBuffer(this.sdoIndex_, (UInt16)JalvetiaSdoIndexFiletransferAddress.FilenameBufferIndex, LongTimeout, this.newFilenameData_);

            //poll the status
            if (!PollWaitForStatusChange(FiletransferStatus.Busy, FiletransferStatus.RenameSuccessful, JalvetiaSdoFiletransferCommand.PollIntervalMs, JalvetiaSdoFiletransferCommand.CmdTimeout))
                return false;

            return true;
        }
        #endregion
    }
}// end of namespace
