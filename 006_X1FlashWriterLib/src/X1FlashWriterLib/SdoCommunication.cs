/*
 * Connects this process to a CANopen bus through PortStack and CanJobDispatcher, then runs SDO
 * operations on the nodes it finds: sessions, a network scan, a Gobex data channel, remote file
 * commands and a memory dump. Connect must come first, and the non-null inputEventWait is the
 * connected state that Disconnect clears. DoLoadNetTopo scans node states and opens one session
 * per answering node, and GetDeviceList then wraps those sessions as Device objects. Gobex methods
 * act on the one object made by OpenGobex, while file methods share one command field that
 * FileClose, FileTell and FileSeek reuse.
 */
using System;
using System.Collections.Generic;
using GalviTix.CanOpen;
using Jalvetia.Edes.Output;
using System.Threading;
using System.IO;
using X1FlashWriterLib.Core;
using System.Text;
using X1FileExplorerLib;

namespace X1FlashWriterLib
{

    public class SdoCommunication
    {
        /// <summary>
        /// Doubles as the connected flag read by IsConnected. Connect hands the same event to the
        /// stack thread and to the job dispatcher, and Disconnect sets it to null before stopping
        /// them.
        /// </summary>
        private ManualResetEvent inputEventWait = null;
        /// <summary>
        /// LoadNetTopo compares these values against the raw per-node state bytes from
        /// PortStack.ReadNodeStates; only PreOperational and Operational nodes get a session.
        /// </summary>
        public enum CanOpenNodeState : byte
        {
            Unknown         = 0x00,
            Initialising    = 0x01,
            Stopped         = 0x04,
            Operational     = 0x05,
            PreOperational  = 0x7F,
            ResetApplication= 0x80,
            ResetComm       = 0x81,
        }

        /// <summary>
        /// The dump object is used in a fixed order: write the size to sub-index 2, write the start
        /// address to sub-index 1, then read the data from sub-index 3, as LoadEEMemory and
        /// FindMemoryType do.
        /// </summary>
        private const uint MemoryDumpSdoIndex = 0x2009;      // Object:8201 (SDO ServerDump)
        private const uint MemoryDumpAddressSubIndex = 0x01; // Property:1 (uint)
        private const uint MemoryDumpSizeSubIndex = 0x02;    // Property:2 (uint)
        private const uint MemoryDumpDataSubIndex = 0x03;    // Property:3 (Byte Array)

        /// <summary>
        /// LoadNetTopo sets these as Device objects for node 1 (PowerBase) and node 2
        /// (LogicalMaster), sharing the scanned sessions; every scan and every Disconnect clear
        /// them first.
        /// </summary>
        public Device LogicalMaster { get; protected set; }
        public Device PowerBase { get; protected set; }
        /// <summary>
        /// Created by OpenGobex and set to null by CloseGobex; the Gobex read, write and info
        /// members dereference it, so OpenGobex must run before them.
        /// </summary>
        public JalvetiaSdoGobex Gobex { get; private set; }

        /// <summary>
        /// Used in exception and log text; GobexInfoExt relies on this string ending with a closing
        /// parenthesis.
        /// </summary>
        public string GobexInfo
        {
            get
            {
                return "(Gobex: Status=" + this.Gobex.Status + ", EntryStatus=" + this.Gobex.EntryStatus + ")";
            }
        }
        public string GobexInfoExt
        {
            get
            {
                // Cuts the final ")" from GobexInfo so the data size and the ExtData contents can
                // be appended inside the same parentheses, which are closed again on return.
                string info = this.GobexInfo.Substring(0, this.GobexInfo.Length - 1) + ", Gobex.DataSize: " + this.Gobex.DataSize;
                if (null == this.Gobex.ExtData) info += ", Gobex.ExtData = null";
                else info += "Gobex.ExtData: [" + string.Join(",", this.Gobex.ExtData) + "] , Gobex.ExtData.Length: " + this.Gobex.ExtData.Length;
                return info + ")";
            }
        }

        /// <summary>
        /// Connection method
        /// </summary>
        /// <param name="api"></param>
        /// <param name="channel"></param>
        /// <param name="baudRate"></param>
        /// <param name="isNmtMaster"></param>
        /// <param name="nodeId"></param>
        public void Connect(CanDriverApi api, int channel, int baudRate, bool isNmtMaster, int nodeId = 0x31)
        {
            // A second call while connected does nothing, so new api, channel, baud rate or node
            // ID values take effect only after Disconnect.
            if (!IsConnected())
            {
                // Nice to have traces during startup
                PortStack.SetTraceTarget(StackTraceTarget.Simple);
                PortStack.SetTraceFlags(StackTraceFlag.None);
                PortStack.SetTimerTraceFilter(0xFFFFFFF3);

                // Steps run in a fixed order: configure the node, open the driver at baudRate,
                // start the stack, run its thread on the event, start the dispatcher; each failure
                // throws.
                PortStack.ConfigureNode(nodeId, isNmtMaster, api, channel);

                // A nonzero code here throws before the stack is started, so nothing is stopped on
                // this path.
                int result = PortStack.OpenCanDriver(baudRate);
                if (result != 0)
                {
                    throw new Exception("Failed to open CAN driver! (OpenCanDriver code:" + Convert.ToString(result, 10) + ")");
                }

                result = PortStack.StartCanOpenStack();
                if (result != 0)
                {
                    PortStack.StopCanOpenStack();
                    throw new Exception("Failed to start CAN stack! (StartCanOpenStack code:" + Convert.ToString(result, 10) + ")");
                }

                // Run CAN stack thread (grab the stack from two lines ago, and allow it to run)
                inputEventWait = new ManualResetEvent(false);
                result = PortStack.RunCanOpenStack(inputEventWait);
                // From here on a failure stops the stack and resets inputEventWait to null, so
                // IsConnected stays false and Connect can be called again.
                if (result != 0)
                {
                    PortStack.StopCanOpenStack();
                    inputEventWait = null;
                    throw new Exception("Failed to run CAN stack thread! (RunCanOpenStack code:" + Convert.ToString(result, 10) + ")");
                }

                // Start job dispatcher thread, allow it to run
                if (!CanJobDispatcher.Start(inputEventWait))
                {
                    PortStack.StopCanOpenStack();
                    inputEventWait = null;
                    throw new Exception("Failed to start CAN job dispatcher thread! (CanJobDispatcher.Start)");
                }
            }
        }

        /// <summary>
        /// Session-related methods
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public SdoSession OpenSession(uint nodeId)
        {
            // Test node range
            if (nodeId < 1 || nodeId > 127)
            {
                // Node IDs 1 to 127 are accepted; 0 or 128 throws before the stack is called.
                throw new Exception("Invalid node ID input!");
            }

            int sessionError = 0;
            SdoSession newSession;
            // PortStack reports failures as codes: -1 and -2 get their own messages, and any other
            // nonzero code is turned into text by GetPortSdoErrorText after a cast to uint.
            sessionError = PortStack.OpenSdoSession(nodeId, out newSession);
            if (sessionError != 0)
            {
                string errorText;
                if (sessionError == -1)
                {
                    errorText = "There already exists a session to this node ID!";
                }
                else if (sessionError == -2)
                {
                    errorText = "No free SDO sessions!";
                }
                else
                {
                    errorText = "Port stack failure: " + PortStack.GetPortSdoErrorText((uint)sessionError);
                }
                throw new Exception(errorText);
            }

            // Every session this method returns is already known to the dispatcher; CloseSession
            // removes it again.
            CanJobDispatcher.AddSession(newSession);

            // Avoid firing callbacks when one of the sessions is empty
            // and the other is full, because device busyness check for
            // gobex callbacks requires the other(s) session's callbacks
            // to be called after pushing the job to queue
            newSession.CallOnUpQueueAtEmptyOnly = true;

            return newSession;
        }

        public virtual void CloseSession(SdoSession session)
        {
            // The session leaves the dispatcher before its connection is closed, so if closing
            // then fails, the exception carries the code but the session is already unregistered.
            CanJobDispatcher.RemoveSession(session);
            int sessionError = PortStack.CloseSdoConnection(session.ConnId);
            if (sessionError != 0)
            {
                throw new Exception("Failed to close session: " + sessionError);
            }
        }

        /// <summary>
        /// Gobex-related methods
        /// </summary>
        /// <param name="session"></param>
        /// <param name="gobexSdoIndex"></param>
        /// <param name="enableLog"></param>
        public void OpenGobex(SdoSession session, uint gobexSdoIndex, bool enableLog = false)
        {
            // Creates the Gobex object on the given session and SDO index; all later Gobex methods
            // work through this one instance.
            this.Gobex = new JalvetiaSdoGobex(session, gobexSdoIndex, enableLog);
        }

        public void CloseGobex()
        {
            // Does nothing when no Gobex object is open.
            if (null != this.Gobex)
            {
                this.Gobex.Close();
                this.Gobex = null; 
            }
        }

        /// <summary>
        /// Disconnect method
        /// </summary>
        public void Disconnect()
        {
            // The device references are cleared even when not connected.
            LogicalMaster = null;
            PowerBase = null;

            if (inputEventWait != null)
            {
                // The flag is cleared before the dispatcher and then the stack stop, so
                // IsConnected returns false even if StopCanOpenStack fails and throws.
                inputEventWait = null;
                CanJobDispatcher.Stop();

                // Stop the stack (flush podcore and other stuff)
                int result = PortStack.StopCanOpenStack();
                if (result != 0)
                {
                    throw new Exception("Failed to stop CAN stack! (StopCanOpenStack code:" + Convert.ToString(result, 10) + ")");
                }
            }
        }

        /// <summary>
        /// Disconnect method overload
        /// </summary>
        /// <param name="deviceList"></param>
        public void Disconnect(List<Device> deviceList)
        {
            // Close all sessions properly.
            foreach (Device d in deviceList)
            {
                // Sessions are closed in list order. An exception from CloseSession ends the loop
                // and leaves the list uncleared and the stack running.
                this.CloseSession(d.Session);
            }
            // Empties the caller's own list.
            deviceList.Clear();
            Disconnect();
        }

        /// <summary>
        /// Added wrapper for clean error handling
        /// </summary>
        /// <returns>List of SDO sessions</returns>
        public List<SdoSession> DoLoadNetTopo()
        {
            // LoadNetTopo resets PowerBase and LogicalMaster, so the check below reflects this
            // scan only: node 1 answered but node 2 did not.
            List<SdoSession> sessionList = LoadNetTopo();

            // Working around logical master power-up issue
            if (null != PowerBase && null == LogicalMaster)
            {
                // The arguments follow WriteUInt32(index, sub-index, timeout, value), as used
                // elsewhere in this class. The power base therefore receives the value 0x07 at
                // index 0x2012, sub-index 1, with a 1000 ms SDO timeout.
                const int powerupSdoIndex = 0x2012;
                const uint powerupTimeoutMillis = 1000;
                const uint phasedPowerupTimeoutMillis = 0x07;

                // Update power base = start the power-up timer and proceed to idle
                PowerBase.Session.WriteUInt32(powerupSdoIndex, 1,
                    powerupTimeoutMillis, phasedPowerupTimeoutMillis);
                // Gives the power base 1.5 s before the first scan's sessions are closed and the
                // bus is scanned again.
                Thread.Sleep(1500);

                // The first scan's sessions are closed, with errors ignored, so that the second
                // scan can open sessions to the same node IDs. OpenSession throws with code -1
                // when a session to a node already exists.
                foreach (SdoSession session in sessionList)
                {
                    try
                    {
                        CloseSession(session);
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }
                // The second scan's result is returned whether or not node 2 now answers.
                sessionList = LoadNetTopo();
            }

            return sessionList;
        }

        public List<Device> GetDeviceList(List<SdoSession> sessionList)
        {
            List<Device> deviceList = new List<Device>();
            foreach (SdoSession sdoSession in sessionList)
            {
                // Each session gets a new Device with its software info read; an exception from
                // ReadSwInfo propagates and no list is returned.
                Device device = new Device(sdoSession);
                device.ReadSwInfo();
                deviceList.Add(device);
            }

            // Update power base firmware info
            if (PowerBase != null)
                PowerBase.ReadSwInfo();
            // PowerBase and LogicalMaster are separate Device objects whose sessions are also in
            // the list, so nodes 1 and 2 have their software info read twice, once per object.
            if (LogicalMaster != null)
                LogicalMaster.ReadSwInfo();

            return deviceList;
        }

        public bool IsConnected()
        {
            // True from a successful Connect until Disconnect; a failed Connect leaves it false.
            return (inputEventWait != null);
        }

        /// <summary>
        /// Opens the file in write mode, sends all data in one block, then closes a file that
        /// opened. An empty array creates or opens the file without writing. A failed close in
        /// finally throws and replaces any earlier exception.
        /// </summary>
        public void WriteFile(string filename, byte[] data, Device device)
        {
            try
            {
                // Names go to the device as UTF-8 with a terminating NUL, so "a.bin" becomes 6
                // bytes; every file call in this class encodes names the same way.
                byte[] filenameData = Encoding.UTF8.GetBytes(filename + "\0");
                // The new command is stored in the shared field, where GetFileTransferProgress
                // reads its progress.
                this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
                this.sdoFileTransfer.ArgumentValue = (uint)GalviTix.CanOpen.FiletransferArgument.WriteMode;
                this.sdoFileTransfer.FilenameData = filenameData;

                bool result = this.sdoFileTransfer.OpenFile();
                if (!result)
                {
                    throw new Exception("WriteFile: filename=" + filename + " Couldn't open file!");
                }

                // data must not be null, since its Length is read; an empty array skips the write
                // step.
                if (data.Length > 0)
                {
                    // The whole array is handed over in one WriteFileOneBlock call, with SizeValue
                    // set to its length.
                    this.sdoFileTransfer.SizeValue = (uint)data.Length;
                    this.sdoFileTransfer.FileContentData = data;
                    this.sdoFileTransfer.SplitMode = GalviTix.CanOpen.DataTransferSplitMode.FullSplit;

                    result = this.sdoFileTransfer.WriteFileOneBlock();
                    if (!result)
                    {
                        this.sdoFileTransfer.CloseFile();
                        throw new Exception("WriteFile: filename=" + filename + " Couldn't Write File One Block!");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception catched: " + ex);
                // Logs the exception to the console and rethrows it unchanged, so callers see the
                // original type and stack.
                throw;
            }
            finally
            {
                // Only a file that opened (it has a handle) is closed. If the constructor threw,
                // sdoFileTransfer may be null or left over from an earlier call.
                if (this.sdoFileTransfer.HandleValue.HasValue && !this.sdoFileTransfer.CloseFile())
                    throw new Exception("WriteFile: filename=" + filename + " Couldn't close file!");
                // Clearing the field makes GetFileTransferProgress return 0 after a write.
                this.sdoFileTransfer = null;
            }
        }

        public int GetFileTransferProgress()
        {
            // Returns 0 before any file command and after WriteFile. The other file methods leave
            // their command in the field, so it then reports that command's last progress.
            if (null == this.sdoFileTransfer)
                return 0;

            return this.sdoFileTransfer.TransferProgress;
        }

        public byte[] ReadFile(string filename, Device device)
        {
            byte[] data;
            try
            {
                byte[] filenameData = Encoding.UTF8.GetBytes(filename + "\0");
                this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
                this.sdoFileTransfer.ArgumentValue = (uint)GalviTix.CanOpen.FiletransferArgument.ReadMode;
                this.sdoFileTransfer.FilenameData = filenameData;

                bool result = this.sdoFileTransfer.OpenFile();
                if (!result)
                {
                    throw new Exception("ReadFile: filename=" + filename + " Couldn't open file!");
                }

                // In read mode the size is taken from the command after the open. A missing size
                // throws, and the finally block still closes the handle.
                uint? size = this.sdoFileTransfer.SizeValue;
                if (!size.HasValue)
                {
                    throw new Exception("ReadFile: filename=" + filename + " File size is null!");
                }

                uint sizeValue = size.Value;

                // The buffer is sized exactly to the reported size; a size of zero skips the read,
                // and the method returns an empty array.
                this.sdoFileTransfer.FileContentData = new byte[sizeValue];
                if (sizeValue > 0)
                {
                    this.sdoFileTransfer.SplitMode = GalviTix.CanOpen.DataTransferSplitMode.FullSplit;

                    result = this.sdoFileTransfer.ReadFileOneBlock();
                    if (!result)
                    {
                        this.sdoFileTransfer.CloseFile();
                        throw new Exception("ReadFile: filename=" + filename + " Couldn't Read File One Block!");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception catched: " + ex);
                throw;
            }
            finally
            {
                // Only a file that opened (it has a handle) is closed.
                if (this.sdoFileTransfer.HandleValue.HasValue && !this.sdoFileTransfer.CloseFile())
                    throw new Exception("ReadFile: filename=" + filename + " Couldn't close file!");
            }
            // Read after the finally block from the command that ReadFile leaves in the shared
            // field.
            data = this.sdoFileTransfer.FileContentData;
            return data;
        }

        public void DeleteFile(string fileName, Device device)
        {
            // Like the other single-shot commands below, this creates a fresh command on the
            // device's session, stores it in the shared field, and throws when the command returns
            // false.
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(fileName + "\0");
            if (!this.sdoFileTransfer.DeleteFile())
            {
                throw new Exception("DeleteFile: directoryName=" + fileName + " Couldn't delete file!");
            }
        }

        public void MakeDirectory(string directoryName, Device device)
        {
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(directoryName + "\0");
            if (!this.sdoFileTransfer.MakeDirectory())
            {
                throw new Exception("MakeDirectory: directoryName=" + directoryName + " Couldn't make directory!");
            }
        }

        public void RemoveDirectory(string directoryName, Device device)
        {
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(directoryName + "\0");
            if (!this.sdoFileTransfer.RemoveDirectory())
            {
                throw new Exception("RemoveDirectory: directoryName=" + directoryName + " Couldn't remove directory!");
            }
        }
        public bool IsDirectoryExisting(string directoryName, Device device)
        {
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(directoryName + "\0");
            if (!this.sdoFileTransfer.IsDirectoryExisting())
            {
                throw new Exception("IsDirectoryExisting: directoryName=" + directoryName + " Couldn't check directory!");
            }
            // A check that succeeds but carries no status value counts as not existing; otherwise
            // only the FileExists status gives true.
            uint? statusValue = this.sdoFileTransfer.StatusValue;
            if (statusValue == null)
                return false;
            return (statusValue == (uint)FiletransferStatus.FileExists);
        }

        public bool IsFileExisting(string fileName, Device device)
        {
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(fileName + "\0");
            if (!this.sdoFileTransfer.IsFileExisting())
            {
                throw new Exception("IsFileExisting: directoryName=" + fileName + " Couldn't check file!");
            }
            // Same status rule as IsDirectoryExisting: a failed command throws, no status gives
            // false, and only FileExists gives true.
            uint? statusValue = this.sdoFileTransfer.StatusValue;
            if (statusValue == null)
                return false;
            return (statusValue == (uint)FiletransferStatus.FileExists);
        }

        public void RenameFile(string fileName, Device device, string newFileName)
        {
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(fileName + "\0");
            // Both the old and the new name are sent NUL-terminated.
            this.sdoFileTransfer.NewFilenameData = Encoding.UTF8.GetBytes(newFileName + "\0");
            if (!this.sdoFileTransfer.RenameFile())
            {
                throw new Exception("RenameFile: directoryName=" + fileName + " Couldn't rename file!");
            }
        }

        public List<FileInfoObject> GetFileListing(string dirName, Device device)
        {
            List<FileInfoObject> data = new List<FileInfoObject>();

            EFindState findState;
            JalvetiaSdoFiletransferCommand sdFtCmd;
            byte[] fileinfo;

            // The listing runs FindFirst, then FindNext until a state other than OK, then
            // FindClose, all on the one command object that FindFirst creates.
            findState = this.FindFirst(dirName, device, out sdFtCmd, out fileinfo);

            // Only an error from FindFirst throws. NO_ENTRY_FOUND gives an empty list without the
            // loop running, and FindClose is then still called.
            if (EFindState.E_FIND_STATE_ERROR == findState)
            {
                throw new Exception("GetFileListing: dirName='" + dirName + "'. 'FindFirst' returned error!");
            }

            while (EFindState.E_FIND_STATE_OK == findState)
            {
                FileInfoObject fileInfoObject = new FileInfoObject(fileinfo);
                // The "." and ".." entries are dropped from the result.
                if (fileInfoObject.Name != "." && fileInfoObject.Name != "..")
                {
                    data.Add(fileInfoObject);
                }
                // An error from FindNext ends the loop the same way as no more entries, so the
                // entries gathered so far are returned.
                findState = this.FindNext(dirName, sdFtCmd, out fileinfo);
            }
            // FindClose runs once the loop ends, whichever non-OK state ended it, and its bool
            // result is not used.
            this.FindClose(dirName, sdFtCmd);

            return data;
        }

        /// <summary>
        /// Read Gobex String
        /// </summary>
        /// <param name="guid"> Guid</param>
        /// <returns>Null if string is empty, string null-char chopped from end if not empty</returns>
        /// <remarks> No status checks for simplicity </remarks>
        public string ReadGobexString(uint guid)
        {
            // Unlike ReadGobexData, no poll or busy wait happens before this read, and any Read
            // failure returns null.
            this.Gobex.Guid = (uint)guid;

            if (!this.Gobex.Read())
            {
                return null;
            }

            byte[] respData = this.Gobex.ExtData;
            // Responses of 1 to 2048 bytes are accepted; null, empty or longer data gives null.
            if (null == respData || respData.Length < 1 || respData.Length > 2048)
            {
                return null;
            }

            string str = Encoding.UTF8.GetString(respData);
            if (str.Length > 0)
            {
                // Trailing NUL bytes are removed, so the bytes 'O','K',0,0 give "OK"; a result
                // that is empty or only whitespace then becomes null.
                str = str.TrimEnd('\0');
            }

            if (string.IsNullOrWhiteSpace(str))
            {
                return null;
            }

            return str;
        }

        public void ReadGobexData(Jalvetia.Edes.Output.Guids guid, string exceptionInfo, bool? simpleRead = null, int retries = 3, int retrySleep = 500)
        {
            // Size, simple value and ext data are cleared before the first poll. The method
            // returns nothing, and callers read the result from the Gobex object.
            this.Gobex.Guid = (uint)guid;
            this.Gobex.DataSize = 0;
            this.Gobex.SimpleValue = 0;
            this.Gobex.ExtData = new byte[] { };

            this.GobexPollAndWaitUntilReady(exceptionInfo);

            int frTryCount = 0;
            GobexStatus frExpStatus = default(GobexStatus);
            // The expected status decides which failed Read still counts as done: null or true
            // accepts ReadingSimpleDone, and false accepts ReadingExtDone. With null, frExpStatus
            // keeps its default and appears only in the retry log.
            if (simpleRead == true)
                frExpStatus = GobexStatus.ReadingSimpleDone;
            else if (simpleRead == false)
                frExpStatus = GobexStatus.ReadingExtDone;

            // The loop runs while Read returns false. With retries = 3 the fourth failing Read
            // throws, so there are at most four Read calls, and each retry polls and waits again.
            while (!this.Gobex.Read())
            {
                if (!simpleRead.HasValue && this.Gobex.Status == GobexStatus.ReadingSimpleDone)
                    break;
                else if (simpleRead.HasValue && this.Gobex.Status == frExpStatus)
                    break;

                // For the active exception list, a Completed status also ends the loop without
                // error.
                if (guid == Guids.GUID_PROG_ACTIVE_EXCEPTION_LIST && this.Gobex.Status == GobexStatus.Completed)
                    break; // special exception: OK, not found

                if (++frTryCount > retries)
                {
                    throw new Exception("Couldn't read " + exceptionInfo + "! " + this.GobexInfo);
                }
                else
                {
                    // For the access status GUID the first retry is neither logged nor delayed.
                    // Later retries, and all retries for other GUIDs, log and sleep retrySleep
                    // milliseconds before polling again.
                    if (guid != Guids.GUID_PROG_ACCESS_STATUS || frTryCount != 1)
                    {
                        Console.WriteLine("Retry Gobex.Read: " + frTryCount
                            + ", Guid '" + guid.ToString()
                            + "' Expected GobexStatus: " + frExpStatus.ToString()
                            + " " + this.GobexInfoExt);
                        Thread.Sleep(retrySleep);
                    }
                    this.GobexPollAndWaitUntilReady(exceptionInfo);
                }
            }
        }

        public void WriteGobexData(Guids guid, string name, byte[] data)
        {
            string exceptionBase = "Couldn't write " + name + "! ";

            this.Gobex.Guid = (uint)guid;
            // DataSize is taken from data.Length, so data must not be null.
            this.Gobex.DataSize = (uint)data.Length;
            this.Gobex.ExtData = data;

            // Captures the Gobex state before any call, so the error text can show the state both
            // before and after.
            string EndInfo = "\n  Before Gobex call: " + this.GobexInfoExt;

            bool ret = Gobex.Poll();
            if (!ret)
            {
                throw new Exception(exceptionBase + "Error in poll! " + this.GobexInfoExt + EndInfo);
            }

            if (!GobexWaitWhileBusy())
            {
                throw new Exception(exceptionBase + "Error in 'CheckReachableAndReady' after poll! " + this.GobexInfoExt + EndInfo);
            }

            // Any exception from WriteExt is replaced by a new exception that carries the Gobex
            // state text but not the original as its inner exception.
            try
            {
                ret = Gobex.WriteExt();
            }
            catch (Exception)
            {
                throw new Exception(exceptionBase + "Error in write! " + this.GobexInfoExt + EndInfo);
            }

            if (!ret)
            {
                string endInfo = exceptionBase + "Error in write! " + this.GobexInfoExt + EndInfo;
                // A false result with DeviceBusy status waits for the device. If that wait
                // succeeds, the error text is only logged and the method returns without calling
                // WriteExt again; any other false result throws.
                if (Gobex.Status == GobexStatus.DeviceBusy)
                {
                    if (this.GobexWaitWhileBusy())
                        Console.WriteLine(endInfo);
                    else 
                        throw new Exception(endInfo);
                }
                else
                    throw new Exception(endInfo);
            }
        }

        /// <summary>
        /// File Open method
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="device"></param>
        /// <param name="mode"></param>
        public bool FileOpen(string filename, Device device, FiletransferArgument mode, out uint fileHandle)
        {
            byte[] filenameData = Encoding.UTF8.GetBytes(filename + "\0");
            // The command is kept in the shared field so that FileClose, FileTell and FileSeek can
            // use it with the returned handle.
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.ArgumentValue = (uint)mode;
            this.sdoFileTransfer.FilenameData = filenameData;
            bool result = this.sdoFileTransfer.OpenFile();
            // HandleValue is nullable, and a missing handle converts to 0 through
            // Convert.ToUInt32, so check the bool result before using the handle.
            fileHandle = Convert.ToUInt32(this.sdoFileTransfer.HandleValue);
            return result;
        }

        /// <summary>
        /// File close methode
        /// </summary>
        /// <param name="fileHandle"></param>
        /// <returns></returns>
        public bool FileClose(uint fileHandle)
        {
            // Reuses whatever command is in the shared field, so a file command must have run
            // first; WriteFile leaves the field null.
            this.sdoFileTransfer.HandleValue = fileHandle;
            return this.sdoFileTransfer.CloseFile();
        }

        /// <summary>
        /// File Tell method
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileHandle"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool FileTell(Device device, uint fileHandle, out uint position)
        {
            this.sdoFileTransfer.HandleValue = fileHandle;
            bool result = this.sdoFileTransfer.TellFile();
            // The position comes back in ArgumentValue.
            position = Convert.ToUInt32(this.sdoFileTransfer.ArgumentValue);
            return result;
        }

        /// <summary>
        /// File Seek Methode
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileHandle"></param>
        /// <param name="offset"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public bool FileSeek(Device device, uint fileHandle, uint offset, uint origin)
        {
            // The origin goes in the top two bits and the offset in the low 30. For example,
            // origin 1 with offset 0x100 gives 0x40000100; offset bits above bit 29 are masked
            // off, and origin bits above bit 1 fall outside the 32-bit value.
            this.sdoFileTransfer.ArgumentValue = ((origin << 30) | (offset & 0x3FFFFFFF));
            this.sdoFileTransfer.HandleValue = fileHandle;
            return sdoFileTransfer.SeekFile();
        }

        /// <summary>
        /// File read method
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileHandle"></param>
        /// <param name="requestedSize"></param>
        /// <param name="data"></param>
        /// <param name="bytesRead"></param>
        /// <returns></returns>
        public bool FileRead(Device device, uint fileHandle, uint requestedSize, out byte[] data, out uint bytesRead)
        {
            // A fresh command is built for the given handle and replaces the shared one, so a
            // later FileClose, FileTell or FileSeek goes through this command.
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.ArgumentValue = (uint)GalviTix.CanOpen.FiletransferArgument.ReadMode;
            this.sdoFileTransfer.HandleValue = fileHandle;
            this.sdoFileTransfer.SizeValue = requestedSize;
            this.sdoFileTransfer.FileContentData = new byte[requestedSize];
            this.sdoFileTransfer.SplitMode = GalviTix.CanOpen.DataTransferSplitMode.FullSplit;

            // A failure throws, so the method only ever returns true, and bytesRead is set to
            // requestedSize rather than to a count reported by the device.
            bool result = this.sdoFileTransfer.ReadFileOneBlock();
            if (!result)
            {
                data = this.sdoFileTransfer.FileContentData;
                bytesRead = 0;
                throw new Exception("ReadFile: Couldn't Read File One Block!");
            }
            else
            {
                data = this.sdoFileTransfer.FileContentData;
                bytesRead = requestedSize;
                return true;
            }
        }

        /// <summary>
        /// File wite method
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileHandle"></param>
        /// <param name="requestedSize"></param>
        /// <param name="data"></param>
        /// <param name="bytesWritten"></param>
        /// <returns></returns>
        public bool FileWrite(Device device, uint fileHandle, uint requestedSize, byte[] data, out uint bytesWritten)
        {
            // Same shape as FileRead: a fresh command on the handle, a one-block write, an
            // exception on failure, and bytesWritten set to requestedSize.
            this.sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            this.sdoFileTransfer.ArgumentValue = (uint)GalviTix.CanOpen.FiletransferArgument.WriteMode;
            this.sdoFileTransfer.HandleValue = fileHandle;
            this.sdoFileTransfer.SizeValue = requestedSize;
            this.sdoFileTransfer.FileContentData = data;
            this.sdoFileTransfer.SplitMode = GalviTix.CanOpen.DataTransferSplitMode.FullSplit;

            bool result = this.sdoFileTransfer.WriteFileOneBlock();
            if (!result)
            {
                bytesWritten = 0;
                throw new Exception("FileWrite: Couldn't Write File One Block!");
            }
            else
            {
                bytesWritten = requestedSize;
                return true;
            }
        }
        public int DetectBaudRate(CanDriverApi api, int channel)
        {
            // Configures node 0x31 as a non-NMT-master on the channel, then probes 1000 first and
            // 500 second. The first probe that returns 1 or more wins, and -1 means neither
            // matched.
            PortStack.ConfigureNode(0x31, false, api, channel);
            if (PortStack.DetectCanBaud(1000, 500) >= 1)
            {
                return 1000;
            }
            if (PortStack.DetectCanBaud(500, 500) >= 1)
            {
                return 500;
            }
            return -1;
        }
        public byte[] LoadEEMemory(SdoSession sdoSession)
        {
            uint memSize;
            uint memAddr;
            try
            {
                // Looks up memory type 7 in the table that FindMemoryType walks; its exceptions
                // are rethrown as new exceptions that carry the original text.
                FindMemoryType(sdoSession, /*EEPROM*/7, out memAddr, out memSize);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // Sizes from 1024 to 0x10000 bytes inclusive pass.
            if (memSize < 1024 || memSize > 0x10000)
            { 
                // 'dump' w/o size defaults 0x10000 = 64*1024. Also fundamentally strange to dump EEPROM size 0.
                throw new Exception("FindMemoryType size out of expected! (" + memSize + ")");
            }
            // The timeout grows with size: 1024 bytes give 15000 + 2048 = 17048 ms, and the
            // maximum 0x10000 gives 15000 + 131072 = 146072 ms.
            uint sdoDumpTimeout = 15 * 1000 + memSize * 2; // generous estimate, greater value means slower eeprom reads!
            byte[] eemDataArray = new byte[memSize];
            uint readBytes;
            try
            {
                // Size, then address, then the data read, in the dump object's order; the two
                // writes use a 3000 ms timeout.
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpSizeSubIndex, 3 * 1000, memSize);
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpAddressSubIndex, 3 * 1000, memAddr);
                readBytes = sdoSession.ReadBuffer(MemoryDumpSdoIndex, MemoryDumpDataSubIndex, sdoDumpTimeout, eemDataArray);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            
            // A short read throws instead of returning a partly filled array.
            if (readBytes != memSize)
            {
                throw new Exception("FindMemoryType final size mismatch! (" + readBytes + ", expected: " + memSize + ")");
            }
            return eemDataArray;
        }

        #region existing methods
        /// <summary>
        /// Filetransfer
        /// </summary>
        JalvetiaSdoFiletransferCommand sdoFileTransfer = null;

        /// <summary>
        /// FindFirst Method
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal EFindState FindFirst(string dirName, Device device, out JalvetiaSdoFiletransferCommand sdFtCmd, out byte[] data)
        {
            EFindState foundState = EFindState.E_FIND_STATE_ERROR;
            sdFtCmd = new JalvetiaSdoFiletransferCommand(device.Session, SdoIndexes.FileTransferSdoIndex);
            sdFtCmd.FilenameData = Encoding.UTF8.GetBytes(dirName + "\0");
            // The buffer holds one file-info item plus a full path. Each call allocates a new one,
            // so an array returned earlier is not overwritten by a later call.
            sdFtCmd.FindDataBuffer = new byte[V3Constants.CCU_FL_FILEINFO_ITEM_SIZE_V2 + V3Constants.CCU_FL_MAX_COMPLETE_PATH_SIZE];
            FindState findState = sdFtCmd.FindFirst();
            // Only FindOk returns data. NoMoreEntriesFound maps to NO_ENTRY_FOUND, and every other
            // state maps to ERROR with an empty array.
            if (FindState.FindOk == findState)
            {
                data = sdFtCmd.FindDataBuffer;
                foundState = EFindState.E_FIND_STATE_OK;
            }
            else
            {
                data = new byte[0];
                if (FindState.NoMoreEntriesFound == findState)
                    foundState = EFindState.E_FIND_STATE_NO_ENTRY_FOUND;
            }
            return foundState;
        }

        /// <summary>
        /// FindNext Method
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal EFindState FindNext(string dirName, JalvetiaSdoFiletransferCommand sdFtCmd, out byte[] data)
        {
            EFindState foundState = EFindState.E_FIND_STATE_ERROR;
            // The directory name and a new buffer are set again on every step, on the command that
            // FindFirst created.
            sdFtCmd.FilenameData = Encoding.UTF8.GetBytes(dirName + "\0");
            sdFtCmd.FindDataBuffer = new byte[V3Constants.CCU_FL_FILEINFO_ITEM_SIZE_V2 + V3Constants.CCU_FL_MAX_COMPLETE_PATH_SIZE];
            FindState findState = sdFtCmd.FindNext();
            if (FindState.FindOk == findState)
            {
                data = sdFtCmd.FindDataBuffer;
                foundState = EFindState.E_FIND_STATE_OK;
            }
            else
            {
                data = new byte[0];
                if (FindState.NoMoreEntriesFound == findState)
                    foundState = EFindState.E_FIND_STATE_NO_ENTRY_FOUND;
            }

            return foundState;
        }

        /// <summary>
        /// FindClose Methode
        /// </summary>
        /// <param name="dirName"></param>
        /// <returns></returns>
        internal bool FindClose(string dirName, JalvetiaSdoFiletransferCommand sdFtCmd)
        {
            sdFtCmd.FilenameData = Encoding.UTF8.GetBytes(dirName + "\0");
            sdFtCmd.FindDataBuffer = new byte[V3Constants.CCU_FL_FILEINFO_ITEM_SIZE_V2 + V3Constants.CCU_FL_MAX_COMPLETE_PATH_SIZE];
            // Uses the same command and name as FindFirst and returns the device's result.
            return sdFtCmd.FindClose();
        }

        private List<SdoSession> LoadNetTopo()
        {
            List<SdoSession> sessionList = new List<SdoSession>();

            // Cleared first, so a scan never keeps special nodes from an earlier scan.
            PowerBase = null;
            LogicalMaster = null;

            try
            {
                // Let the boot-up indications from power-up groups arrive
                Thread.Sleep(750);

                // PortStack fills one state byte per node; index nodeId - 1 holds the state of
                // node nodeId, for nodes 1 to 32.
                byte[] nodeStates = new byte[32];
                PortStack.ReadNodeStates(nodeStates);

                // For now assume up to 32 nodes
                for (int nodeId = 1; nodeId <= 32; ++nodeId)
                {
                    // Do not load self
                    if (nodeId == 0x31)
                        continue;

                    CanOpenNodeState state = (CanOpenNodeState)nodeStates[nodeId - 1];

                    if (
                        state == CanOpenNodeState.PreOperational
                        ||
                        state == CanOpenNodeState.Operational
                       )
                    {
                        // OpenSession throws if a session to this node already exists, and the
                        // catch below turns that into an empty result.
                        SdoSession session = OpenSession((uint)nodeId);

                        // The node must answer an SDO read of the identity object at sub-index 0;
                        // a node that fails this check has its session closed and is skipped.
                        if (!session.Ping(SdoIndexes.IdentitySdoIndex, 0))
                        {
                            CloseSession(session);
                            continue;
                        }
                        else
                        {
                            // Add session, create object and read FW info
                            sessionList.Add(session);

                            // Remember identified special nodes
                            if (nodeId == 1)
                                PowerBase = new Device(session);

                            // Node 1 becomes PowerBase and node 2 LogicalMaster, each a new Device
                            // on the session already added to the list.
                            if (nodeId == 2)
                            {
                                if ((state == CanOpenNodeState.Operational) || (state == CanOpenNodeState.PreOperational))
                                {
                                    LogicalMaster = new Device(session);
                                }
                            }
                        }
                    }
                }

                return sessionList;
            }
            catch (Exception)
            {
                // Close all sessions properly
                foreach (SdoSession sdoSession in sessionList)
                {
                    // On any exception, every session gathered so far is closed, with close errors
                    // ignored, and an empty list is returned, so callers never get a partial scan.
                    try
                    {
                        CloseSession(sdoSession);
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }

                sessionList.Clear();
                return sessionList;
            }
        }
        private void GobexPollAndWaitUntilReady(string exceptionInfo = "")
        {
            // Polls, then waits while the device is busy, and throws if either step fails. With
            // exceptionInfo "serial" the message starts "Couldn't read serial!Error in poll!"
            // followed by GobexInfo.
            if (!this.Gobex.Poll())
            {
                string endinfo = "Error in poll! " + this.GobexInfo;
                if (!string.IsNullOrEmpty(exceptionInfo))
                    endinfo = "Couldn't read " + exceptionInfo + "!" + endinfo;

                throw new Exception(endinfo);
            }

            if (!this.GobexWaitWhileBusy())
            {
                string endinfo = "Error in 'GobexWaitWhileBusy' after poll! " + this.GobexInfo;
                if (!string.IsNullOrEmpty(exceptionInfo))
                    endinfo = "Couldn't read " + exceptionInfo + "!" + endinfo;

                throw new Exception(endinfo);
            }
        }
        private bool GobexWaitWhileBusy(int timeout = 2000)
        {
            int wwbprgSleepTime = 0;
            // If the entry status shows a read that is in progress, or finished but not collected,
            // the pending transfer is cancelled and logged before waiting.
            GobexStatus? entryStatus = this.Gobex.EntryStatus;
            if ( entryStatus == GobexStatus.ReadingSimpleDone
              || entryStatus == GobexStatus.ReadingExtDone
              || entryStatus == GobexStatus.ReadingExtInProgress )
            {
                uint guid = this.Gobex.Guid;
                this.Gobex.DirectCancel();
                Console.WriteLine("!!! GobexWaitWhileBusy: DirectCancel (Guid="
                    + guid.ToString()
                    + ",EntryStatus="
                    + entryStatus + ")");
            }

            // Waits only while the device is not reachable and ready and its entry status is
            // DeviceBusy. Any other status ends the loop and returns true, so true does not by
            // itself mean ready.
            while (!this.Gobex.CheckReachableAndReady() 
                && this.Gobex.EntryStatus == GobexStatus.DeviceBusy)
            {
                // The counter rises by 10 for each 5 ms sleep, so with the default 2000 the method
                // returns false at the 201st busy check, after 200 sleeps (about one second of
                // sleeping).
                wwbprgSleepTime += 5;
                if (wwbprgSleepTime > timeout)
                {
                    return false;
                }
                else
                {
                    Thread.Sleep(5);
                    wwbprgSleepTime += 5;
                }
            }

            // The wait is logged only when at least one busy check failed.
            if (wwbprgSleepTime > 0)
                Console.WriteLine("GobexWaitWhileBusy: Status after " 
                    + wwbprgSleepTime
                    + "ms additional wait"
                    + this.GobexInfo);

            return true;
        }

        private void FindMemoryType(SdoSession sdoSession, uint findMemType, out uint outMemAddr, out uint outMemSize)
        {
            outMemAddr = 0;
            outMemSize = 0;

            // A 256-byte buffer, of which each read fills the first 12 bytes.
            SdoBuffer memoryInfoReadBuffer = new SdoBuffer(0x100);
            uint readBytes;

            const uint sdoReadTimeOut = 3000;                           // Reads are fast (<10 ms)
            uint currentReadAddress = 0xE1_00_00_00u;                   // Starting FMD memory address

            // Walks at most 64 records of 12 bytes from the starting address; the third record,
            // for example, is read from 0xE1000018.
            for (int l = 0; l < 64; l++)
            {
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpSizeSubIndex, sdoReadTimeOut, 12);
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpAddressSubIndex, sdoReadTimeOut, currentReadAddress);

                // Read info struct: type=4,addr=4,(end marker)size=4
                readBytes = sdoSession.ReadBuffer(MemoryDumpSdoIndex, MemoryDumpDataSubIndex, 6000, memoryInfoReadBuffer, (uint)12);

                // Any read length other than 12 throws ArgumentException.
                if (readBytes != 12)
                    throw new ArgumentException("size not valid: " + readBytes);

                // Fields are decoded with BitConverter in host byte order: type at offset 0,
                // address at 4, size at 8.
                uint memType = BitConverter.ToUInt32(memoryInfoReadBuffer.Buffer, 0);
                if (memType == findMemType)
                {
                    outMemAddr = BitConverter.ToUInt32(memoryInfoReadBuffer.Buffer, 4);
                    outMemSize = BitConverter.ToUInt32(memoryInfoReadBuffer.Buffer, 8);
                    return;
                }

                // A type of 0 ends the table; reaching it, or 64 records without a match, throws.
                if (memType == 0)
                {
                    break;
                }

                currentReadAddress += 0xC;              // Next FMD memory address
            }
            throw new Exception(findMemType + " not found!");
        }
        #endregion
    }
}
