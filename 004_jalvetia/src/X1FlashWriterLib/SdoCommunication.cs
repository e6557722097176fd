/*
 * Connects a PC-side CANopen stack through PortStack, finds the nodes on the bus and opens SDO
 * sessions to them. It then uses those sessions for remote file operations on object 0x2004, for
 * Gobex request/reply exchanges and for memory dumps through object 0x2019. Calls must come in
 * order: Connect first, then DoLoadNetTopo for sessions and GetDeviceList to wrap them in Device
 * objects, then OpenGobex before any Gobex method, and Disconnect last. Two fields hold shared
 * state: inputEventWait marks the connection, and sdoFileTransfer holds the latest file-transfer
 * command, which FileClose, FileTell and FileSeek reuse.
 */
using Jalvetia.Edes.Output;
using GalviTix.CanOpen;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using X1FileExplorerLib;
using X1FlashWriterLib.Core;
using static X1FlashWriterLib.SdoCommunication;

namespace X1FlashWriterLib
{
    public class SdoCommunication
    {
        /// <summary>
        /// Raw per-node state bytes from PortStack.ReadNodeStates are cast to this enum.
        /// LoadNetTopo opens sessions only to nodes reporting PreOperational or Operational.
        /// </summary>
        public enum CanOpenNodeState : byte
        {
            Unknown = 0,
            Initialising = 1,
            Stopped = 4,
            Operational = 5,
            PreOperational = 127,
            ResetApplication = 128,
            ResetComm = 129
        }

        /// <summary>
        /// Reading memory takes three steps on this object: write the length to the size subindex,
        /// write the start address to the address subindex, then read the bytes from the data
        /// subindex. FindMemoryType uses this to read table entries, and LoadEEMemory uses it to
        /// read a whole region.
        /// </summary>
        const uint MemoryDumpSdoIndex = 0x2019;  // 8201
        const uint MemoryDumpAddressSubIndex = 0x01;
        const uint MemoryDumpSizeSubIndex = 0x02;
        const uint MemoryDumpDataSubIndex = 0x03;

        /// <summary>
        /// Doubles as the connection flag, because IsConnected only tests it for null. Connect
        /// creates it and hands the same event to the stack thread and the job dispatcher.
        /// Disconnect, or a failed step in Connect, sets it back to null.
        /// </summary>
        private ManualResetEvent inputEventWait = null;
        /// <summary>
        /// Every file method except FileClose, FileTell and FileSeek replaces this with a fresh
        /// command on object 0x2004. Those three reuse whatever the last call left here, so a
        /// FileOpen, FileRead or FileWrite must come first. GetFileTransferProgress reads it and
        /// returns 0 while it is null.
        /// </summary>
        private JalvetiaSdoFiletransferCommand sdoFileTransfer;
        /// <summary>
        /// LoadNetTopo sets these when node 2 (LogicalMaster) and node 1 (PowerBase) answer a ping.
        /// They wrap the same SdoSession objects that go into the returned session list.
        /// </summary>
        public Device LogicalMaster { get; protected set; }
        public Device PowerBase { get; protected set; }
        /// <summary>
        /// Set by OpenGobex and cleared by CloseGobex. GobexInfo and every Gobex read or write
        /// method here dereference it, so OpenGobex has to be called first.
        /// </summary>
        public JalvetiaSdoGobex Gobex { get; private set; } = null;
        /// <summary>
        /// Returns Gobex Status for logging.
        /// Note: For debug and log usage only.
        /// </summary>
        public string GobexInfo
        {
            // Yields text such as "(Gobex: Status=Reply, EntryStatus=Busy)".
            get { return "(Gobex: Status=" + Gobex.Status.ToString() + ", EntryStatus=" + Gobex.EntryStatus.ToString() + ")"; }
        }
        /// <summary>
        /// Returns Gobex Status, DataSize and ExtData for logging.
        /// Note: FOR DEBUG and LOG USAGE only.
        /// </summary>
        public string GobexInfoExt
        {
            get
            {
                // Cuts the closing parenthesis off GobexInfo so more fields can be appended; the
                // return line puts it back.
                string extInfo = GobexInfo.Substring(0, GobexInfo.Length - 1) + ", Gobex.DataSize: " + Gobex.DataSize.ToString();
                if (Gobex.ExtData == null)
                {
                    extInfo += ", Gobex.ExtData = null";
                }
                else
                {
                    // The bytes are listed as decimal values joined by commas, for example
                    // [1,16,255].
                    extInfo = extInfo + "Gobex.ExtData: [" + String.Join<byte>(",", Gobex.ExtData) + "] , Gobex.ExtData.Length: " + Gobex.ExtData.Length.ToString();
                }

                return extInfo + ")";
            }
        }

        /// <summary>
        /// Does nothing if already connected. Otherwise it sets up tracing, configures the local
        /// node (default ID 49), opens the driver, starts the stack, runs the stack thread and
        /// starts the job dispatcher. Each failure throws with the numeric result code. A failed
        /// driver open throws without stopping anything, while later failures stop the stack first.
        /// </summary>
        public void Connect(CanDriverApi api, int channel, int baudRate, bool isNmtMaster, int nodeId = 49)
        {
            if (!IsConnected())
            {
                PortStack.SetTraceTarget(StackTraceTarget.CONSOLE);
                PortStack.SetTraceFlags(StackTraceFlag.NONE);
                // 0xFFFF_FFFF minus 12 is 0xFFFF_FFF3, so every bit of the filter is set except
                // bits 2 and 3.
                PortStack.SetTimerTraceFilter(0xffff_ffffu - 12u);
                PortStack.ConfigureNode(nodeId, isNmtMaster, api, channel);
                int res = PortStack.OpenCanDriver(baudRate);
                if (res != 0)
                    throw new Exception("Failed to open CAN driver! (OpenCanDriver code:" + Convert.ToString(res, 10) + ")");

                res = PortStack.StartCanOpenStack();
                if (res != 0)
                {
                    PortStack.StopCanOpenStack();
                    throw new Exception("Failed to start CAN stack! (StartCanOpenStack code:" + Convert.ToString(res, 10) + ")");
                }

                // The event must exist before RunCanOpenStack because the stack thread and
                // CanJobDispatcher share it. Each failure path below resets it to null so
                // IsConnected keeps reporting false.
                inputEventWait = new ManualResetEvent(false); // enable events
                res = PortStack.RunCanOpenStack(inputEventWait);
                if (res != 0)
                {
                    PortStack.StopCanOpenStack();
                    inputEventWait = null;
                    throw new Exception("Failed to run CAN stack thread! (RunCanOpenStack code:" + Convert.ToString(res, 10) + ")");
                }

                if (!CanJobDispatcher.Start(inputEventWait))
                {
                    PortStack.StopCanOpenStack();
                    inputEventWait = null;
                    throw new Exception("Failed to start CAN job dispatcher thread! (CanJobDispatcher.Start)");
                }
            }
        }

        /// <summary>
        /// Only node IDs 1 to 127 are accepted. A result of -1 means a session to that node already
        /// exists, and -2 means none are free. Any other nonzero code is turned into text by the
        /// port stack. A new session is registered with the dispatcher before it is returned.
        /// </summary>
        public SdoSession OpenSession(uint nodeId)
        {
            if ((nodeId < 1) || (nodeId > 127))
            {
                throw new Exception("Invalid node ID input!");
            }

            int session = PortStack.OpenSdoSession(nodeId, out SdoSession sdoSession);
            if (session != 0)
            {
                string msg;

                if (session == -1)
                {
                    msg = "There already exists a session to this node ID!";
                }
                else if (session == -2)
                {
                    msg = "No free SDO sessions!";
                }
                else
                {
                    msg = "Port stack failure: " + PortStack.GetPortSdoErrorText((uint)session);
                }

                throw new Exception(msg);
            }

            CanJobDispatcher.AddSession(sdoSession);
            sdoSession.CallOnUpQueueAtEmptyOnly = true;

            return sdoSession;
        }

        /// <summary>
        /// The session is removed from the dispatcher before its connection closes, so even when
        /// the close fails and throws, the dispatcher no longer holds it.
        /// </summary>
        public virtual void CloseSession(SdoSession session)
        {
            CanJobDispatcher.RemoveSession(session);
            int res = PortStack.CloseSdoConnection(session.ConnId);
            if (res != 0)
            {
                throw new Exception("Failed to close session: " + res);
            }
        }

        /// <summary>
        /// Any earlier Gobex instance is replaced as it stands. CloseGobex is the only method here
        /// that calls Close on it.
        /// </summary>
        public void OpenGobex(SdoSession session, uint gobexSdoIndex, bool enableLog = false)
        {
            Gobex = new JalvetiaSdoGobex(session, gobexSdoIndex, enableLog);
        }

        public void CloseGobex()
        {
            if (Gobex != null)
            {
                Gobex.Close();
                Gobex = null;
            }
        }

        /// <summary>
        /// LogicalMaster and PowerBase are cleared even when not connected. The dispatcher stops
        /// before the stack. The flag is cleared before StopCanOpenStack, so IsConnected already
        /// reports false if stopping the stack then throws.
        /// </summary>
        public void Disconnect()
        {
            LogicalMaster = null;
            PowerBase = null;
            if (inputEventWait != null)
            {
                inputEventWait = null;
                CanJobDispatcher.Stop();
                int res = PortStack.StopCanOpenStack();
                if (res != 0)
                    throw new Exception("Failed to stop CAN stack! (StopCanOpenStack code:" + Convert.ToString(res, 10) + ")");
            }
        }

        /// <summary>
        /// Closes the session of each device, empties the caller's list and then disconnects. If
        /// one CloseSession throws, the remaining sessions stay open and the list is left as it
        /// was.
        /// </summary>
        public void Disconnect(List<Device> deviceList)
        {
            foreach (Device device in deviceList)
                CloseSession(device.Session);
            deviceList.Clear();
            Disconnect();
        }

        /// <summary>
        /// Scans the bus once. If node 1 answered but node 2 did not, it writes 7 to 0x2012
        /// subindex 1 on node 1 (timeout 1000), closes every session while ignoring close errors,
        /// and scans a second time. The second result is returned even if node 2 is still missing.
        /// </summary>
        public List<SdoSession> DoLoadNetTopo()
        {
            List<SdoSession> sessionList = LoadNetTopo();

            //If No NMT Master is present, but a powersupply (non ghost one)
            if (PowerBase != null && LogicalMaster == null)
            {
                //..we reset the power base
                PowerBase.Session.WriteUInt32(0x2012, 1, 1000, 7);
                // Together with the 750 ms wait inside LoadNetTopo, this gives about 2.25 s
                // between the write and the second read of node states.
                Thread.Sleep(1500);

                //close sessions
                foreach (SdoSession session in sessionList)
                {
                    try
                    {
                        CloseSession(session);
                    }
                    catch (Exception) { }
                }

                sessionList = LoadNetTopo();
            }

            return sessionList;
        }

        /// <summary>
        /// Each session gets a new Device whose software info is read over SDO. PowerBase and
        /// LogicalMaster are separate Device objects on the same sessions, so their info is read a
        /// second time. An exception from any ReadSwInfo reaches the caller and no list is
        /// returned.
        /// </summary>
        public List<Device> GetDeviceList(List<SdoSession> sessionList)
        {
            List<Device> deviceList = new List<Device>();

            foreach (SdoSession session in sessionList)
            {
                Device device = new Device(session);
                device.ReadSwInfo();
                deviceList.Add(device);
            }

            if (PowerBase != null)
                PowerBase.ReadSwInfo();

            if (LogicalMaster != null)
                LogicalMaster.ReadSwInfo();

            return deviceList;
        }

        public bool IsConnected()
        {
            return inputEventWait != null;
        }

        /// <summary>
        /// Opens the file with argument 2, the same value FileWrite uses for writing, sends all
        /// data in one SDO_ONESHOT block, and closes it in the finally block. The finally block
        /// runs whenever an exception follows the creation of the command. If the close there
        /// fails, its exception replaces any earlier one.
        /// </summary>
        public void WriteFile(string filename, byte[] data, Device device)
        {
            try
            {
                // The name is sent as UTF-8 with a terminating NUL, so "a.txt" becomes 6 bytes.
                byte[] filenameData = Encoding.UTF8.GetBytes(filename + '\0');

                sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

                sdoFileTransfer.ArgumentValue = 2u;
                sdoFileTransfer.FilenameData = filenameData;
                if (!sdoFileTransfer.OpenFile())
                {
                    throw new Exception("WriteFile: filename=" + filename + " Couldn't open file!");
                }

                // With empty data the file is only opened and closed, and no write is sent.
                if (data.Length != 0)
                {
                    sdoFileTransfer.SizeValue = (uint)data.Length;
                    sdoFileTransfer.FileContentData = data;
                    sdoFileTransfer.SplitMode = DataTransferSplitMode.SDO_ONESHOT;
                    if (!sdoFileTransfer.WriteFileOneBlock())
                    {
                        sdoFileTransfer.CloseFile();
                        throw new Exception("WriteFile: filename=" + filename + " Couldn't Write File One Block!");
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception catched: " + e);
                throw;
            }
            finally
            {
                if (!sdoFileTransfer.CloseFile())
                {
                    throw new Exception("WriteFile: filename=" + filename + " Couldn't close file!");
                }

                // Setting the field back to null makes GetFileTransferProgress report 0 once the
                // transfer is done. This line is not reached if the close throws.
                sdoFileTransfer = null;
            }
        }

        /// <summary>
        /// Returns the progress of the command held in sdoFileTransfer, or 0 when the field is
        /// null.
        /// </summary>
        public int GetFileTransferProgress()
        {
            if (sdoFileTransfer == null)
                return 0;

            return sdoFileTransfer.TransferProgress;
        }

        /// <summary>
        /// Opens the file with argument 1 for reading and takes the file size from the reply to the
        /// open. A null size throws. After closing in finally, it returns the filled buffer.
        /// sdoFileTransfer stays set afterwards, so progress keeps showing the last read.
        /// </summary>
        public byte[] ReadFile(string filename, Device device)
        {
            try
            {
                byte[] filenameData = Encoding.UTF8.GetBytes(filename + '\0');

                sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

                sdoFileTransfer.ArgumentValue = 1u;
                sdoFileTransfer.FilenameData = filenameData;
                if (!sdoFileTransfer.OpenFile())
                {
                    throw new Exception("ReadFile: filename=" + filename + " Couldn't open file!");
                }

                if (sdoFileTransfer.SizeValue == null)
                {
                    throw new Exception("ReadFile: filename=" + filename + " File size is null!");
                }

                // For example, a reported size of 300 allocates a 300-byte buffer that a single
                // SDO_ONESHOT read fills. A size of 0 returns an empty array and sends no read.
                uint fileSize = (uint)sdoFileTransfer.SizeValue;
                sdoFileTransfer.FileContentData = new byte[fileSize];

                if (fileSize > 0)
                {
                    sdoFileTransfer.SplitMode = DataTransferSplitMode.SDO_ONESHOT;
                    if (!sdoFileTransfer.ReadFileOneBlock())
                    {
                        sdoFileTransfer.CloseFile();
                        throw new Exception("ReadFile: filename=" + filename + " Couldn't Read File One Block!");
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception catched: " + e);
                throw;
            }
            finally
            {
                if (!sdoFileTransfer.CloseFile())
                {
                    throw new Exception("ReadFile: filename=" + filename + " Couldn't close file!");
                }
            }

            return sdoFileTransfer.FileContentData;
        }

        /// <summary>
        /// This method and the directory and rename methods below share one pattern: a fresh
        /// command on 0x2004, a NUL-terminated UTF-8 name, and an exception whenever the command
        /// returns false.
        /// </summary>
        public void DeleteFile(string fileName, Device device)
        {
            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(fileName + '\0');
            if (!sdoFileTransfer.DeleteFile())
            {
                throw new Exception("DeleteFile: directoryName=" + fileName + " Couldn't delete file!");
            }
        }

        public void MakeDirectory(string directoryName, Device device)
        {
            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(directoryName + '\0');
            if (!sdoFileTransfer.MakeDirectory())
            {
                throw new Exception("MakeDirectory: directoryName=" + directoryName + " Couldn't make directory!");
            }
        }

        public void RemoveDirectory(string directoryName, Device device)
        {
            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(directoryName + '\0');
            if (!sdoFileTransfer.RemoveDirectory())
            {
                throw new Exception("RemoveDirectory: directoryName=" + directoryName + " Couldn't remove directory!");
            }
        }

        /// <summary>
        /// A true result from the command only means the query went through. Existence is taken
        /// from StatusValue: the method returns true only when it equals 14, and a null StatusValue
        /// counts as not existing.
        /// </summary>
        public bool IsDirectoryExisting(string directoryName, Device device)
        {
            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(directoryName + '\0');
            if (!sdoFileTransfer.IsDirectoryExisting())
            {
                throw new Exception("IsDirectoryExisting: directoryName=" + directoryName + " Couldn't check directory!");
            }

           if (sdoFileTransfer.StatusValue == null)
           {
              return false;
           }
           else
           {
              return ((uint)(sdoFileTransfer.StatusValue)) == 14;
           }
        }

        /// <summary>
        /// Works like IsDirectoryExisting: the answer comes from StatusValue equal to 14, and null
        /// means false.
        /// </summary>
        public bool IsFileExisting(string fileName, Device device)
        {
            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(fileName + '\0');
            if (!sdoFileTransfer.IsFileExisting())
            {
                throw new Exception("IsFileExisting: directoryName=" + fileName + " Couldn't check file!");
            }
            if (sdoFileTransfer.StatusValue == null)
            {
                return false;
            }
            else
            {
               return ((uint)(sdoFileTransfer.StatusValue)) == 14;
            }            
        }

        /// <summary>
        /// Both the old and the new name are sent UTF-8 encoded with a terminating NUL.
        /// </summary>
        public void RenameFile(string fileName, Device device, string newFileName)
        {
            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdoFileTransfer.FilenameData = Encoding.UTF8.GetBytes(fileName + '\0');
            sdoFileTransfer.NewFilenameData = Encoding.UTF8.GetBytes(newFileName + '\0');
            if (!sdoFileTransfer.RenameFile())
            {
                throw new Exception("RenameFile: directoryName=" + fileName + " Couldn't rename file!");
            }
        }

        /// <summary>
        /// Calls FindFirst, then FindNext while the result is OK, and parses each 167-byte entry
        /// buffer into a FileInfoObject, leaving out "." and "..". Only an error from FindFirst
        /// throws. An error from a later FindNext ends the loop as if the entries had run out. An
        /// empty directory yields an empty list, and FindClose still runs in that case.
        /// </summary>
        public List<FileInfoObject> GetFileListing(string dirName, Device device)
        {
            List<FileInfoObject> res = new List<FileInfoObject>();

            byte[] dataBuffer;
            JalvetiaSdoFiletransferCommand sdFtCmd;
            EFindState rs = FindFirst(dirName, device, out sdFtCmd, out dataBuffer);

            if (EFindState.E_FIND_STATE_ERROR == rs)
            {
                throw new Exception("GetFileListing: dirName='" + dirName + "'. 'FindFirst' returned error!");
            }

            while (EFindState.E_FIND_STATE_OK == rs)
            {
                FileInfoObject fileInfo = new FileInfoObject(dataBuffer);

                if (fileInfo.Name != "." && fileInfo.Name != "..")
                    res.Add(fileInfo);

                rs = FindNext(dirName, sdFtCmd, out dataBuffer);
            }
            FindClose(dirName, sdFtCmd);

            return res;
        }

        /// <summary>
        /// Sends a single Read for the given guid, with no Poll or busy wait before it. Returns
        /// null if the read fails, if ExtData is missing or empty, or if it is longer than 2048
        /// bytes. Otherwise the bytes are decoded as UTF-8 and trailing NULs removed, so "AB\0\0"
        /// becomes "AB". A result that is only whitespace also gives null.
        /// </summary>
        public string ReadGobexString(uint guid)
        {
            string vehicleInfo;

            Gobex.Guid = guid;

            bool readRes = Gobex.Read();
            if (!readRes)
            {
                return null;
            }

            byte[] tmpData = Gobex.ExtData;

            if (tmpData == null || tmpData.Length < 1 || tmpData.Length > (2 * 1024))
            {
                return null;
            }
            vehicleInfo = Encoding.UTF8.GetString(tmpData);

            if (vehicleInfo.Length > 0)
            {
                vehicleInfo = vehicleInfo.TrimEnd('\0');
            }

            if (string.IsNullOrWhiteSpace(vehicleInfo))
            {
                return null;
            }

            return vehicleInfo;
        }

        /// <summary>
        /// Clears the request fields, polls and waits, then calls Read until it succeeds or the
        /// status is acceptable. With simpleRead null either Reply or ReplyExtended is accepted;
        /// true demands Reply and false demands ReplyExtended. The results stay in Gobex for the
        /// caller to read, and nothing is returned.
        /// </summary>
        public void ReadGobexData(Jalvetia.Edes.Output.Guids guid, string exceptionInfo, bool? simpleRead, int retries = 3, int retrySleep = 500)
        {
            Gobex.Guid = (uint)guid;
            Gobex.DataSize = 0;
            Gobex.SimpleValue = 0;
            Gobex.ExtData = new byte[] { };

            GobexPollAndWaitUntilReady(exceptionInfo);

            int i = 0;
            // expectedGobexStatus stays Initial when simpleRead is null. It is then used only in
            // the retry log text.
            GobexStatus expectedGobexStatus = GobexStatus.Initial;
            if (simpleRead == true)
            {
                expectedGobexStatus = GobexStatus.Reply;
            }
            else if (simpleRead == false)
            {
                expectedGobexStatus = GobexStatus.ReplyExtended;
            }

            while (!Gobex.Read())
            {
                if (simpleRead == null && (Gobex.Status == GobexStatus.Reply || Gobex.Status == GobexStatus.ReplyExtended))
                {
                    break;
                }
                else if (simpleRead != null && Gobex.Status == expectedGobexStatus)
                {
                    break;
                }
                else
                {
                    // Returning here leaves Gobex in its ReplyOnError state and throws nothing, so
                    // the caller has to check Gobex.Status to tell this case from real data.
                    if (guid == Guids.CHARGER_ERRORS_HISTORY_DATA && Gobex.Status == GobexStatus.ReplyOnError)
                    {
                        //Do not retry in case of 0x8083_8042 'Error Data unavailable'
                        return;
                    }

                    // With retries = 3, the loop throws after the fourth failed Read: the first
                    // try plus three retries, each followed by a new poll and wait.
                    i++;
                    if (i > retries)
                    {
                        throw new Exception("Couldn't read " + exceptionInfo + "! " + GobexInfo);
                    }


                    // For PULSE_XL_DETECTION the first retry runs at once, without a log line or
                    // sleep. Every other retry logs and sleeps retrySleep ms (500 by default).
                    if ((guid != Guids.PULSE_XL_DETECTION) || i > 1)
                    {
                        Console.WriteLine("Retry Gobex.Read: " + i + ", Guid '" + guid.ToString() + "' Expected GobexStatus: " + expectedGobexStatus + " " + GobexInfoExt);
                        Thread.Sleep(retrySleep);
                    }

                    GobexPollAndWaitUntilReady(exceptionInfo);
                }
            }
        }

        /// <summary>
        /// Sets guid, size and data, polls, and waits up to 2000 ms for the device to be ready
        /// before calling WriteExt. Any exception from WriteExt is rethrown as a new exception
        /// without the original one. If WriteExt returns false while the status is Busy, it waits
        /// again, and if that wait succeeds it only logs the error and returns normally.
        /// </summary>
        public void WriteGobexData(Jalvetia.Edes.Output.Guids guid, string name, byte[] data)
        {
            string exceptionInfo = "Couldn't write " + name + "! ";
            Gobex.Guid = (uint)guid;
            Gobex.DataSize = (uint)data.Length;
            Gobex.ExtData = data;
            // Taken before Poll, so each error message shows the Gobex state both before and after
            // the exchange.
            string additionalInfo = "\n  Before Gobex call: " + GobexInfoExt;
            bool writeRes = Gobex.Poll();
            if (!writeRes)
            {
                throw new Exception(exceptionInfo + "Error in poll! " + GobexInfoExt + additionalInfo);
            }

            if (!GobexWaitWhileBusy(2000))
            {
                throw new Exception(exceptionInfo + "Error in 'CheckReachableAndReady' after poll! " + GobexInfoExt + additionalInfo);
            }

            try
            {
                writeRes = Gobex.WriteExt();
            }
            catch (System.Exception)
            {
                throw new Exception(exceptionInfo + "Error in write! " + GobexInfoExt + additionalInfo);
            }

            if (!writeRes)
            {
                string errorInfo = exceptionInfo + "Error in write! " + GobexInfoExt + additionalInfo;
                if (Gobex.Status == GobexStatus.Busy)
                {
                    bool waitWhileBusyOk = GobexWaitWhileBusy();
                    if (waitWhileBusyOk)
                    {
                        System.Console.WriteLine(errorInfo);
                        return;
                    }
                    else
                    {
                        // polling until 'Reachable' was not successful
                        throw new Exception(errorInfo);
                    }
                }
                throw new Exception(errorInfo);
            }
        }

        
        /// <summary>
        /// Unlike the methods above, this does not throw when the open fails; it returns the result
        /// of OpenFile. The handle is converted from HandleValue whether or not the open succeeded.
        /// The command stays in sdoFileTransfer for the FileClose, FileTell and FileSeek calls that
        /// follow.
        /// </summary>
        public bool FileOpen(string filename, Device device, GalviTix.CanOpen.FiletransferArgument mode, out uint fileHandle)
        {
            byte[] filenameData = Encoding.UTF8.GetBytes(filename + '\0');

            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdoFileTransfer.ArgumentValue = (uint)mode;
            sdoFileTransfer.FilenameData = filenameData;
            bool sdoRetCode = sdoFileTransfer.OpenFile();

            fileHandle = Convert.ToUInt32(sdoFileTransfer.HandleValue);

            return sdoRetCode;
        }

        /// <summary>
        /// Uses the command left by the last file call and points it at the given handle before
        /// closing.
        /// </summary>
        public bool FileClose(uint fileHandle)
        {
            sdoFileTransfer.HandleValue = fileHandle;
            return sdoFileTransfer.CloseFile();
        }

        /// <summary>
        /// After TellFile, the current position is read back from ArgumentValue.
        /// </summary>
        public bool FileTell(Device device, uint fileHandle, out uint position)
        {
            sdoFileTransfer.HandleValue = fileHandle;
            bool sdoRetCode = sdoFileTransfer.TellFile();
            position = Convert.ToUInt32(sdoFileTransfer.ArgumentValue);
            return sdoRetCode;
        }

        public bool FileSeek(Device device, uint fileHandle, uint offset, uint origin)
        {
            // The origin goes into the top 2 bits and the offset into the low 30. For example,
            // origin 1 and offset 0x100 give 0x4000_0100. Offset bits above bit 29 are masked off,
            // and origin bits above bit 1 are shifted out.
            sdoFileTransfer.ArgumentValue = (uint)((origin << 30) | (offset & 0x3fff_ffff));
            sdoFileTransfer.HandleValue = fileHandle;
            return sdoFileTransfer.SeekFile();
        }

        /// <summary>
        /// Each call creates a new command with read argument 1 and the given handle, which
        /// replaces the one FileOpen left. Failure throws instead of returning false, so the return
        /// value is always true. On success bytesRead is set to requestedSize.
        /// </summary>
        public bool FileRead(Device device, uint fileHandle, uint requestedSize, out byte[] data, out uint bytesRead)
        {
            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);
            sdoFileTransfer.ArgumentValue = 1u;
            sdoFileTransfer.HandleValue = fileHandle;
            sdoFileTransfer.SizeValue = requestedSize;
            sdoFileTransfer.FileContentData = new byte[requestedSize];
            sdoFileTransfer.SplitMode = DataTransferSplitMode.SDO_ONESHOT;
            if (!sdoFileTransfer.ReadFileOneBlock())
            {
                data = sdoFileTransfer.FileContentData;
                bytesRead = 0;
                throw new Exception("ReadFile: Couldn't Read File One Block!");
            }
            data = sdoFileTransfer.FileContentData;
            bytesRead = requestedSize;

            return true;
        }

        /// <summary>
        /// Sends data as given, while SizeValue comes from requestedSize. As with FileRead, failure
        /// throws and success reports bytesWritten as requestedSize.
        /// </summary>
        public bool FileWrite(Device device, uint fileHandle, uint requestedSize, byte[] data, out uint bytesWritten)
        {

            sdoFileTransfer = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);
            sdoFileTransfer.ArgumentValue = 2u;
            sdoFileTransfer.HandleValue = fileHandle;
            sdoFileTransfer.SizeValue = requestedSize;
            sdoFileTransfer.FileContentData = data;
            sdoFileTransfer.SplitMode = DataTransferSplitMode.SDO_ONESHOT;
            if (!sdoFileTransfer.WriteFileOneBlock())
            {
                bytesWritten = 0;
                throw new Exception("FileWrite: Couldn't Write File One Block!");
            }
            bytesWritten = requestedSize;

            return true;
        }

        /// <summary>
        /// Sets up node 49 as a non-master on the given channel and probes 1000 first, then 500,
        /// each with 500 as the second argument. The first rate whose result is at least 1 is
        /// returned, or -1 if neither matches. It does not open the driver or start the stack.
        /// </summary>
        public int DetectBaudRate(CanDriverApi api, int channel)
        {
            int baudRate;

            PortStack.ConfigureNode(49, false, api, channel);
            if (PortStack.DetectCanBaud(1000, 500) >= 1)
            {
                baudRate = 1000;
            }
            else if (PortStack.DetectCanBaud(500, 500) >= 1)
            {
                baudRate = 500;
            }
            else
            {
                baudRate = -1;
            }

            return baudRate;
        }

        /// <summary>
        /// Looks up the memory table entry of type 0x07 to get an address and size, and refuses
        /// sizes outside 1024 to 65536. It then dumps that region through object 0x2019. Exceptions
        /// from both steps are rethrown with the full text of the original as the message. A short
        /// read throws.
        /// </summary>
        public byte[] LoadEEMemory(SdoSession sdoSession)
        {
            uint memAddr, memSize;
            try
            {
                FindMemoryType(sdoSession, 0x07, out memAddr, out memSize); //EE in X1R-Serie
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

            if ((memSize < 1024) || (memSize > 65536))
            {
                throw new Exception("FindMemoryType size out of expected! (" + memSize + ")");
            }

            // The timeout allows 15 s plus 2 ms per byte, so 4096 bytes give 15000 + 8192 = 23192
            // ms.
            uint expectedTimeMs = 15000 + (memSize * 2);
            uint readDataLen;

            byte[] eeData = new byte[memSize];

            try
            {
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpSizeSubIndex, 3000, memSize);
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpAddressSubIndex, 3000, memAddr);
                readDataLen = sdoSession.ReadBuffer(MemoryDumpSdoIndex, MemoryDumpDataSubIndex, expectedTimeMs, eeData);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

            if (readDataLen != memSize)
            {
                throw new Exception("FindMemoryType final size mismatch! (" + readDataLen + ", expected: " + memSize + ")");
            }

            return eeData;
        }

        /// <summary>
        /// Makes the command that FindNext and FindClose must receive later and runs the first
        /// search with a new 167-byte buffer. OK returns that buffer. No entry returns an empty
        /// array and E_FIND_STATE_NO_ENTRY_FOUND. Any other result returns an empty array and
        /// E_FIND_STATE_ERROR.
        /// </summary>
        internal EFindState FindFirst(string dirName, Device device, out JalvetiaSdoFiletransferCommand sdFtCmd, out byte[] data)
        {
            EFindState retValue = EFindState.E_FIND_STATE_ERROR;
            sdFtCmd = new JalvetiaSdoFiletransferCommand(device.Session, 0x2004);

            sdFtCmd.FilenameData = Encoding.UTF8.GetBytes(dirName + '\0');
            sdFtCmd.FindDataBuffer = new byte[167];
            FindState fsRetValue = sdFtCmd.FindFirst();
            if (fsRetValue == FindState.FIND_STATE_OK)
            {
                data = sdFtCmd.FindDataBuffer;
                retValue = EFindState.E_FIND_STATE_OK;
            }
            else
            {
                data = new byte[0];

                if (FindState.FIND_STATE_NO_ENTRY_FOUND == fsRetValue)
                {
                    retValue = EFindState.E_FIND_STATE_NO_ENTRY_FOUND;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Each call sends the directory name again and gives a new 167-byte buffer, so an array
        /// returned earlier is not overwritten by the next entry.
        /// </summary>
        internal EFindState FindNext(string dirName, JalvetiaSdoFiletransferCommand sdFtCmd, out byte[] data)
        {
            EFindState retValue = EFindState.E_FIND_STATE_ERROR;

            sdFtCmd.FilenameData = Encoding.UTF8.GetBytes(dirName + '\0');
            sdFtCmd.FindDataBuffer = new byte[167];
            FindState fsRetValue = sdFtCmd.FindNext();

            if (fsRetValue == FindState.FIND_STATE_OK)
            {
                data = sdFtCmd.FindDataBuffer;
                retValue = EFindState.E_FIND_STATE_OK;
            }
            else
            {
                data = new byte[0];

                if (FindState.FIND_STATE_NO_ENTRY_FOUND == fsRetValue)
                {
                    retValue = EFindState.E_FIND_STATE_NO_ENTRY_FOUND;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Sends the directory name and a new buffer with the close request, and returns the
        /// command's result. GetFileListing ignores that result.
        /// </summary>
        internal bool FindClose(string dirName, JalvetiaSdoFiletransferCommand sdFtCmd)
        {
            sdFtCmd.FilenameData = Encoding.UTF8.GetBytes(dirName + '\0');
            sdFtCmd.FindDataBuffer = new byte[167];
            return sdFtCmd.FindClose();
        }

        /// <summary>
        /// Clears both roles, waits 750 ms, then reads one state byte per node for nodes 1 to 32,
        /// where byte i-1 belongs to node i. It skips our own ID and opens a session to every node
        /// that is PreOperational or Operational. A node that fails the ping on 0x1018 subindex 0
        /// has its session closed. Node 1 becomes PowerBase and node 2 LogicalMaster.
        /// </summary>
        private List<SdoSession> LoadNetTopo()
        {
            List<SdoSession> sessionList = new List<SdoSession>();
            const byte LogicalMasterNodeId = 2;
            const byte PowerBaseNodeId = 1;
            const byte OurNodeId = 49;

            PowerBase = null;
            LogicalMaster = null;

            try
            {
                Thread.Sleep(750); // give NMT state machine optionally some time to switch to pre-operational

                byte[] nodeState = new byte[32];
                PortStack.ReadNodeStates(nodeState);

                for (int i = 1; i <= 32; i++)
                {
                    if (i != OurNodeId)
                    {
                        CanOpenNodeState stat = (CanOpenNodeState)nodeState[i - 1];
                        if ((stat == CanOpenNodeState.PreOperational) || (stat == CanOpenNodeState.Operational))
                        {
                            SdoSession newSession = OpenSession((uint)i);
                            if (newSession.Ping(0x1018, 0) == false)
                            {
                                CloseSession(newSession);
                            }
                            else
                            {
                                sessionList.Add(newSession);

                                if (i == PowerBaseNodeId)
                                {
                                    PowerBase = new Device(newSession);
                                }
                                if (i == LogicalMasterNodeId)
                                {
                                    if (stat == CanOpenNodeState.Operational || stat == CanOpenNodeState.PreOperational)
                                    {
                                        LogicalMaster = new Device(newSession);
                                    }
                                }
                            }
                        }
                    }
                }

                // Only sessions that answered the ping are returned, and the caller owns them.
                return sessionList;
            }
            catch (Exception)
            {
                //exception -> close sessions and clear list
                foreach (SdoSession session in sessionList)
                {
                    try
                    {
                        CloseSession(session);
                    }
                    catch (Exception) { }
                }
                sessionList.Clear();

                return sessionList;
            }
        }

        /// <summary>
        /// Polls and then waits while busy with the default 2000 ms limit. When exceptionInfo is
        /// not empty, each error message gets the prefix "Couldn't read &lt;exceptionInfo&gt;!".
        /// </summary>
        private void GobexPollAndWaitUntilReady(string exceptionInfo = "")
        {
            bool writeRes = Gobex.Poll();
            if (!writeRes)
            {
                string errorInfo = "Error in poll! " + GobexInfo;

                if (!string.IsNullOrEmpty(exceptionInfo))
                {
                    errorInfo = "Couldn't read " + exceptionInfo + "!" + errorInfo;
                }
                throw new Exception(errorInfo);
            }

            if (!GobexWaitWhileBusy())
            {
                string errorInfo = "Error in 'GobexWaitWhileBusy' after poll! " + GobexInfo;

                if (!string.IsNullOrEmpty(exceptionInfo))
                {
                    errorInfo = "Couldn't read " + exceptionInfo + "!" + errorInfo;
                }
                throw new Exception(errorInfo);
            }
        }

        /// <summary>
        /// If the entry still holds a Reply, ReplyExtended or Pending status, that entry is
        /// cancelled and logged first. The method then sleeps in 5 ms steps while the device is not
        /// reachable and ready and the entry status is Busy. It returns false once the counter
        /// passes the timeout. It returns true when the device becomes ready or the status leaves
        /// Busy, even if the device is not ready.
        /// </summary>
        private bool GobexWaitWhileBusy(int timeout = 2000)
        {
            int timeWaited = 0;
            GobexStatus? entryStatus = Gobex.EntryStatus;

            if (entryStatus == GobexStatus.Reply || entryStatus == GobexStatus.ReplyExtended || entryStatus == GobexStatus.Pending)
            {
                uint guid = Gobex.Guid;
                Gobex.DirectCancel();
                System.Console.WriteLine("!!! GobexWaitWhileBusy: DirectCancel (Guid=" + guid + ",EntryStatus=" + entryStatus + ")");
            }

            while (!Gobex.CheckReachableAndReady() && Gobex.EntryStatus == GobexStatus.Busy)
            {
                timeWaited += 5;
                if (timeWaited > timeout)
                {
                    return false;
                }

                Thread.Sleep(5);
                timeWaited += 5;
            }
            if (timeWaited > 0)
            {
                System.Console.WriteLine("GobexWaitWhileBusy: Status after " + timeWaited + "ms additional wait" + GobexInfo);
            }

            return true;
        }

        /// <summary>
        /// Reads up to 64 table entries of 12 bytes each, starting at 0xE100_0000, through the
        /// memory dump object. Each entry holds three 32-bit values: type at offset 0, address at
        /// offset 4 and size at offset 8. Entry i sits at 0xE100_0000 + 12*i, so the third entry is
        /// at 0xE100_0018. A matching type returns its address and size, and a type of 0 ends the
        /// search.
        /// </summary>
        private void FindMemoryType(SdoSession sdoSession, uint findMemType, out uint outMemAddr, out uint outMemSize)
        {
            outMemAddr = 0;
            outMemSize = 0;
            SdoBuffer dataBuffer = new SdoBuffer(256);
            uint readDataLen = 0;

            uint sizeMemAddr = 0xE100_0000;
            const uint SIZE_MEM_ADDR_INCREMENT = 12;

            for (int i = 0; i < 64; i++)
            {
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpSizeSubIndex, 3000, SIZE_MEM_ADDR_INCREMENT);
                sdoSession.WriteUInt32(MemoryDumpSdoIndex, MemoryDumpAddressSubIndex, 3000, sizeMemAddr);
                readDataLen = sdoSession.ReadBuffer(MemoryDumpSdoIndex, MemoryDumpDataSubIndex, 6000, dataBuffer, SIZE_MEM_ADDR_INCREMENT);
                // Any read other than exactly 12 bytes throws an ArgumentException and ends the
                // search.
                if (readDataLen != 12)
                {
                    throw new System.ArgumentException("size not valid: " + readDataLen);
                }

                uint memType = BitConverter.ToUInt32(dataBuffer.Buffer, 0);
                if (memType == findMemType)
                {
                    outMemAddr = BitConverter.ToUInt32(dataBuffer.Buffer, 4);
                    outMemSize = BitConverter.ToUInt32(dataBuffer.Buffer, 8);
                    return;
                }
                else if (memType == 0x00)
                {
                    break;
                }

                sizeMemAddr += SIZE_MEM_ADDR_INCREMENT;
            }

            // Reached when a type-0 entry appears before a match, or when all 64 entries were read
            // without a match.
            throw new Exception(findMemType + " not found!");
        }
    }
}
