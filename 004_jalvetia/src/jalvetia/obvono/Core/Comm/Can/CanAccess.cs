/*
 * Gives the program value and file access to a system over CAN through SDO sessions. Each value
 * exchange builds a fresh JalvetiaSdoGobex on the logical master's session and runs Poll and the
 * read or write inside CanMutex, so exchanges from workers, tasks and callers never overlap. Calls
 * come in three shapes: synchronous, wrapped in Task.Run, or started as a BackgroundWorker whose
 * completed and progress handlers receive the outcome. File calls go to SdoCommunication with the
 * device picked by node id, a null device meaning the logical master. Topology devices are built
 * by reading each device's version records over SDO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GalviTix.CanOpen;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities.Caching;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers;
using X1FlashWriterLib;
using X1FlashWriterLib.Core;

namespace Jalvetia.Obvono.Core.Comm.Can
{
    /// <summary>
    /// The system over CAN: values by GUID (Gobex) and files (file transfer) on the logical master,
    /// programmer access and files of any device, run by the CAN workers; the program's value and
    /// file access (IGobexHandler) when connected over CAN.
    /// </summary>
    public class CanAccess : ICanAccess, IGobexHandler, IPhotoDownloadDeviceAccess
    {
        /// <summary>
        /// Timeout passed to every version-record read in ToTopoDevice.
        /// </summary>
        private const uint SdoTimeout = 1000;
        private readonly SdoCommunication _sdoCommunication;
        private readonly List<Device> _devices;
        private readonly IObvonoCaching _caching;
        /// <summary>
        /// The worker of the most recent handler-based DoReadGobexValue. Each call replaces it, so
        /// CancelLastParamRead reaches only that one.
        /// </summary>
        private BackgroundWorker _lastParamRead;

        public CanAccess(SdoCommunication sdoCommunication, List<Device> devices, IObvonoCaching caching)
        {
            _sdoCommunication = sdoCommunication;
            _devices = devices;
            _caching = caching;
            // One slot: only one Gobex exchange holds it at a time (see Exclusive).
            CanMutex = new SemaphoreSlim(1, 1);
            FileTransferSdoIndex = SdoIndexes.FileTransferSdoIndex;
            GobexSdoIndex = SdoIndexes.GobexSdoIndex;
            SeatConfigurationGuid = (uint)Guids.GUID_PS_SEAT_CONFIGURATION;
            MioMappingGuid = (uint)Guids.GUID_PS_MIO_MAPPING;
            BatteryStatisticsGuid = (uint)Guids.GUID_PS_BATTERY_STATISTIC;
            // Without a logical master, LogicalMasterDev stays null and SdoSession is null, and
            // DeviceOf falls back to node id 0.
            if (sdoCommunication.LogicalMaster != null)
            {
                // Reads the master's version records over SDO during construction.
                LogicalMasterDev = ToTopoDevice(sdoCommunication.LogicalMaster);
            }
        }

        public SemaphoreSlim CanMutex { get; set; }
        public uint FileTransferSdoIndex { get; set; }
        public uint GobexSdoIndex { get; set; }

        public event EventHandler<string> CodeErrorMessage;
        public event EventHandler<string> ErrorMessage;
        public event EventHandler<string> WarningMessage;
        public event EventHandler<string> InfoMessage;
        public event EventHandler<string> FileInfoMessage;
        public event EventHandler<string> TraceMessage;
        public event EventHandler Disconnected;
        public event EventHandler<int> TransferProgress;
        public event ParameterValuesEvent OnParameterValues;
        public event CanAccessStatusErrorEvent OnStatusEror;

        public X1NetTopoDevice LogicalMasterDev { get; set; }

        /// <summary>
        /// Null when there is no logical master; NewGobex then receives a null session.
        /// </summary>
        public SdoSession SdoSession => _sdoCommunication.LogicalMaster?.Session;

        /// <summary>
        /// The devices of the system as topology devices: node id, hardware record and the
        /// software records of the start manager and application.
        /// </summary>
        public List<X1NetTopoDevice> TopoDevices => _devices.Select(ToTopoDevice).ToList();

        /// <summary>
        /// Builds the raw record X1NetTopoDevice is made from: 4 bytes of node id (BitConverter,
        /// machine byte order), then the hardware record, then the start manager and the
        /// application software records, in that order. The total is 4 + X1HwVersionInfo.Size + 2 ×
        /// X1SwVersionInfo.Size bytes. Every TopoDevices access repeats these reads for every
        /// device.
        /// </summary>
        private static X1NetTopoDevice ToTopoDevice(Device device)
        {
            var raw = new MemoryStream();
            raw.Write(BitConverter.GetBytes(device.Session.NodeId), 0, 4);
            var hardware = new byte[X1HwVersionInfo.Size];
            device.Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.HardwareVersion, SdoTimeout, hardware);
            raw.Write(hardware, 0, hardware.Length);
            foreach (uint sub in new uint[] { SdoIndexes.MainStartManagerSoftwareVersion, SdoIndexes.MainApplicationSoftwareVersion })
            {
                var software = new byte[X1SwVersionInfo.Size];
                device.Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, sub, SdoTimeout, software);
                raw.Write(software, 0, software.Length);
            }
            return new X1NetTopoDevice(raw.ToArray());
        }

        private Device DeviceOf(X1NetTopoDevice device)
        {
            // A null device means the logical master; with neither, node id 0 is looked up. For
            // example, null with the master at node 2 picks the device whose session has node id
            // 2. No match throws ArgumentException.
            uint nodeId = (device ?? LogicalMasterDev)?.NodeId ?? 0;
            return _devices.FirstOrDefault(d => d.Session.NodeId == nodeId) ?? throw new ArgumentException("No device with node id " + nodeId);
        }

        /// <summary>
        /// A new exchange object per call, so no Guid, data or status carries over between
        /// operations.
        /// </summary>
        private JalvetiaSdoGobex NewGobex() => new JalvetiaSdoGobex(SdoSession, GobexSdoIndex, false);

        private static BackgroundWorker Run(BackgroundWorker worker, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            // Handlers are attached before RunWorkerAsync so they are in place when the worker
            // finishes. Handlers a caller attached earlier run before completed.
            if (completed != null) worker.RunWorkerCompleted += completed;
            if (progress != null)
            {
                // BackgroundWorker.ReportProgress throws unless WorkerReportsProgress is set, so
                // it is switched on only when someone listens.
                worker.WorkerReportsProgress = true;
                worker.ProgressChanged += progress;
            }
            worker.RunWorkerAsync();
            // Returned so a caller can keep it for cancellation (see _lastParamRead).
            return worker;
        }

        /// <summary>
        /// A worker that runs one action and hands its result to completed.
        /// </summary>
        private static BackgroundWorker Run(Func<object> action, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            // An exception from action lands in the completion's Error. Reading Result then
            // throws, so handlers check Error first.
            worker.DoWork += (sender, args) => args.Result = action();
            return Run(worker, completed, progress);
        }

        public void ConnectionCleanup()
        {
            // Cancels any running Gobex exchange before listeners hear of the disconnect.
            GobexCancel();
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            CanMutex.Dispose();
        }

        public void DoPreloadGobexInfos(RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            Run(new BackgroundGobexWorker(NewGobex(), GobexOperation.PreloadInfos) { WorkerSupportsCancellation = true }, completed, progress);
        }

        public void DoLoadFiles(RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            var worker = new BackgroundFileWorker(new JalvetiaSdoFiletransferCommand(SdoSession, FileTransferSdoIndex),
                BackgroundFileOperation.UploadListOfFiles, ErrorMessage, _caching)
            {
                PreloadingFiles = FilePreloadContentProvider.GetPreloadContents
            };
            // Attached before Run adds completed, so error and warning messages are raised before
            // the caller's handler runs.
            worker.RunWorkerCompleted += (sender, args) =>
            {
                if (args.Error != null) ErrorMessage?.Invoke(this, args.Error.Message);
                // Warns for each named file left without content, except those marked
                // SkipErrorMessage.
                foreach (FilePreloadContent file in worker.PreloadingFiles.Where(file => file.Filename != null && file.Content == null && !file.SkipErrorMessage))
                {
                    WarningMessage?.Invoke(this, "Can not read file: " + file.Filename);
                }
            };
            Run(worker, completed, progress);
        }

        public void DoLoadFiles(ErrorFilesLoadingEvent completed, ProgressChangedEventHandler progress = null, List<FilePreloadContent> errorContent = null)
        {
            DoLoadFiles((sender, args) =>
            {
                // Appends to errorContent when one is given, so the caller's list is changed.
                // Unlike the warnings, files marked SkipErrorMessage are included here.
                List<FilePreloadContent> errors = errorContent ?? new List<FilePreloadContent>();
                errors.AddRange(FilePreloadContentProvider.GetPreloadContents.Where(file => file.Filename != null && file.Content == null));
                completed?.Invoke(errors);
            }, progress);
        }

        public void DoGetProgrammerAccessSmStatus(RunWorkerCompletedEventHandler completed)
        {
            Run(new BackgroundSdoWorker(SdoSession, SdoOperation.GetProgrammerAccessSmStatus), completed, null);
        }

        public void DoSendProgrammerAccessSmCommand(RunWorkerCompletedEventHandler completed, uint command)
        {
            Run(new BackgroundSdoWorker(SdoSession, SdoOperation.SendProgrammerAccessSmCommand, command), completed, null);
        }

        /// <summary>
        /// GUIDs of the byte arrays that hold the seat configuration, the MIO mapping and the
        /// battery statistics on the system.
        /// </summary>
        public uint SeatConfigurationGuid { get; set; }
        public uint MioMappingGuid { get; set; }
        public uint BatteryStatisticsGuid { get; set; }

        /// <summary>
        /// Reads a byte array by GUID; the bytes are the completed handler's Result.
        /// </summary>
        private void ReadByteArray(uint guid, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            JalvetiaSdoGobex gobex = NewGobex();
            gobex.Guid = guid;
            Run(new BackgroundGobexWorker(gobex, GobexOperation.ReadByteArrayValue), completed, progress);
        }

        private void WriteByteArray(uint guid, MemoryStream data, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            // The bytes are copied from the stream (ToArray, the whole content whatever its
            // Position) when the worker runs, not when this is called. Result is WriteGobex's
            // bool.
            Run(() => WriteGobex(guid, data.ToArray()), completed, progress);
        }

        public void DoReadSeatConfiguraition(RunWorkerCompletedEventHandler onReadSeatConfiguraitionCompleted, ProgressChangedEventHandler seatLoadProgressCallback)
        {
            ReadByteArray(SeatConfigurationGuid, onReadSeatConfiguraitionCompleted, seatLoadProgressCallback);
        }

        public void MioMappingRead(RunWorkerCompletedEventHandler readMioMappingCompleted, ProgressChangedEventHandler mioMappingReadProgressCallback)
        {
            ReadByteArray(MioMappingGuid, readMioMappingCompleted, mioMappingReadProgressCallback);
        }

        public void DoWriteSeatConfiguraition(RunWorkerCompletedEventHandler onWriteSeatConfiguraitionCompleted, ProgressChangedEventHandler seatWriteProgressCallback, MemoryStream data)
        {
            WriteByteArray(SeatConfigurationGuid, data, onWriteSeatConfiguraitionCompleted, seatWriteProgressCallback);
        }

        public void DoWriteMioMapping(RunWorkerCompletedEventHandler writeMioMappingCompleted, ProgressChangedEventHandler mioWriteProgressCallback, MemoryStream data)
        {
            WriteByteArray(MioMappingGuid, data, writeMioMappingCompleted, mioWriteProgressCallback);
        }

        public void ResetBatteryStatistics(RunWorkerCompletedEventHandler onResetBatteryStatisticsCompleted, ProgressChangedEventHandler resetBatteryStatisticsProgressCallback, MemoryStream data)
        {
            WriteByteArray(BatteryStatisticsGuid, data, onResetBatteryStatisticsCompleted, resetBatteryStatisticsProgressCallback);
        }

        public void BatteryStatisticsRead(RunWorkerCompletedEventHandler batteryStatisticsCompleted, ProgressChangedEventHandler batteryStatisticsReadProgressCallback)
        {
            ReadByteArray(BatteryStatisticsGuid, batteryStatisticsCompleted, batteryStatisticsReadProgressCallback);
        }

        public string DoReadGobexString(uint stringGuid)
        {
            JalvetiaSdoGobex gobex = NewGobex();
            gobex.Guid = stringGuid;
            // A failed read, no data, an empty block, or more than 2048 bytes gives null instead
            // of an exception.
            if (!gobex.Read() || gobex.ExtData == null || gobex.ExtData.Length < 1 || gobex.ExtData.Length > 2048)
            {
                return null;
            }
            // Trailing zeros are trimmed: bytes 41 42 00 00 give "AB".
            return Encoding.UTF8.GetString(gobex.ExtData).TrimEnd('\0');
        }

        public bool DoWriteGobexString(uint guid, string dataString)
        {
            // The closing zero is appended, so "AB" becomes the 3 bytes 41 42 00. A null string
            // concatenates to "\0" and writes one zero byte.
            return WriteGobex(guid, Encoding.UTF8.GetBytes(dataString + "\0"));
        }

        /// <summary>
        /// Writes a value by its GUID as extended data; a busy device is waited for.
        /// </summary>
        private bool WriteGobex(uint guid, byte[] data)
        {
            JalvetiaSdoGobex gobex = NewGobex();
            gobex.Guid = guid;
            // DataSize is the array length, e.g. 3 for the bytes of "AB" and its zero.
            gobex.DataSize = (uint)data.Length;
            gobex.ExtData = data;
            // Poll runs first and short-circuits: if it fails, nothing is written and false comes
            // back.
            return Exclusive(() => gobex.Poll() && gobex.WriteExt());
        }

        private byte[] ReadGobex(uint guid)
        {
            JalvetiaSdoGobex gobex = NewGobex();
            gobex.Guid = guid;
            // Cleared so the check below sees only what this Read returns.
            gobex.ExtData = null;
            if (!Exclusive(() => gobex.Poll() && gobex.Read()))
            {
                throw new IOException(string.Format("Couldn't read 0x{0:X8} (Gobex: {1})", guid, gobex.Status));
            }
            // A reply with extended data is returned as it is. Otherwise the result is the simple
            // value's bytes in machine byte order; for example, a uint 5 gives 05 00 00 00 on a
            // little-endian machine.
            return gobex.ExtData != null && gobex.ExtData.Length > 0 ? gobex.ExtData : BitConverter.GetBytes(gobex.SimpleValue);
        }

        /// <summary>
        /// Runs one Gobex exchange holding CanMutex, so the exchanges of other threads wait for its end.
        /// </summary>
        private T Exclusive<T>(Func<T> exchange)
        {
            // Waits without a timeout, and SemaphoreSlim is not reentrant: an exchange that calls
            // Exclusive again blocks for good.
            CanMutex.Wait();
            try
            {
                return exchange();
            }
            finally
            {
                // Released in finally so a throwing exchange does not keep others waiting.
                CanMutex.Release();
            }
        }

        public Task<byte[]> DoReadFile(string listPath, bool useCaching)
        {
            // Always reads from the logical master, on a pool thread.
            return Task.Run(() => _sdoCommunication.ReadFile(listPath, DeviceOf(null)));
        }

        public bool DoWriteFile(string listPath, byte[] xfwListData, X1NetTopoDevice device)
        {
            // True means WriteFile returned; its failures propagate as exceptions.
            _sdoCommunication.WriteFile(listPath, xfwListData, DeviceOf(device));
            return true;
        }

        public void DoCancelFileTransfer(X1NetTopoDevice device)
        {
            // Sends on the chosen device's own session, not the logical master's.
            JalvetiaSdoFiletransferCommand.SendCancelBlocking(DeviceOf(device).Session, FileTransferSdoIndex);
        }

        public bool DoDirectoryExist(string listPath, X1NetTopoDevice device)
        {
            return _sdoCommunication.IsDirectoryExisting(listPath, DeviceOf(device));
        }

        public bool DoFileExist(string filePath, X1NetTopoDevice device)
        {
            return _sdoCommunication.IsFileExisting(filePath, DeviceOf(device));
        }

        public bool DoMakeDirectory(string filePath, X1NetTopoDevice device)
        {
            _sdoCommunication.MakeDirectory(filePath, DeviceOf(device));
            return true;
        }

        /// <summary>
        /// False when the system refuses (no such directory); the reason is logged.
        /// </summary>
        public bool RemoveDirectory(string directory)
        {
            try
            {
                // An ArgumentException from DeviceOf is caught here too and also gives false.
                _sdoCommunication.RemoveDirectory(directory, DeviceOf(null));
                return true;
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                return false;
            }
        }

        /// <summary>
        /// False when the system refuses (no such file); the reason is logged.
        /// </summary>
        public bool DeleteFile(string listPath)
        {
            try
            {
                // As in RemoveDirectory, a missing logical master device also ends here as false.
                _sdoCommunication.DeleteFile(listPath, DeviceOf(null));
                return true;
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                return false;
            }
        }

        public void GobexCancel()
        {
            // Skipped without a session. The cancel does not go through Exclusive, so it can be
            // sent while another exchange holds CanMutex.
            if (SdoSession != null) NewGobex().DirectCancel();
        }

        public void CancelLastParamRead()
        {
            // Does nothing when no read has been started.
            _lastParamRead?.CancelAsync();
        }

        public byte[] DoReadGobexBinary(uint guid, ProgressChangedEventHandler progress)
        {
            return ReadGobex(guid);
        }

        public bool DoWriteGobexBinary(uint guid, byte[] data, ProgressChangedEventHandler progress)
        {
            return WriteGobex(guid, data);
        }

        public void DoWriteGobexValue(BaseParameter baseParameter, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            // A false write becomes an IOException, so the completion's Error is set; Result holds
            // the parameter only on success.
            Run(() => WriteValue(baseParameter, baseParameter.GetValueBytes()) ? (object)baseParameter : throw new IOException(
                string.Format("Couldn't write 0x{0:X8}", baseParameter.Guid)), completed, progress);
        }

        public void DoReadGobexValue(BaseParameter baseParameter, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress)
        {
            _lastParamRead = Run(() =>
            {
                // The connect fields are set only after the read succeeds; a failed read throws
                // and leaves them as they were.
                ModelRoot.SetGobexValue(baseParameter, ReadGobex(baseParameter.Guid));
                baseParameter.ConnectValue = baseParameter.ActualValue;
                baseParameter.ConnectValid = true;
                return baseParameter;
            }, completed, progress);
        }

        /// <summary>
        /// Reads all values of the model in bulk; the values collected reach OnParameterValues.
        /// </summary>
        public void DoLoadGobexValues(RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress, ModelRoot dataModelLoaded)
        {
            var worker = new BackgroundGobexWorker(NewGobex(), GobexOperation.InitAllParamValues) { DataModel = dataModelLoaded, WorkerSupportsCancellation = true };
            // Raised whenever the worker ends, even after an error or cancel, and before the
            // caller's completed handler.
            worker.RunWorkerCompleted += (sender, args) => OnParameterValues?.Invoke(BackgroundGobexWorker.GetParameterValueDataBlock);
            Run(worker, completed, progress);
        }

        public Dictionary<uint, byte[]> GetGobexValues(List<uint> values, ProgressChangedEventHandler progress)
        {
            var result = new Dictionary<uint, byte[]>();
            JalvetiaSdoGobex gobex = NewGobex();
            gobex.BulkGuids = values.ToArray();
            // A failed Poll or read, or a reply without data, yields an empty dictionary rather
            // than an exception.
            if (!Exclusive(() => gobex.Poll() && gobex.ReadBulk()) || gobex.ExtData == null)
            {
                return result;
            }
            // The reply is read as 8-byte records: the GUID, then the value, 4 bytes each. A
            // 16-byte reply gives two entries; a 20-byte reply also gives two and drops the last 4
            // bytes. A repeated GUID keeps its last value.
            for (int offset = 0; offset + 8 <= gobex.ExtData.Length; offset += 8)
            {
                result[BitConverter.ToUInt32(gobex.ExtData, offset)] = gobex.ExtData.Skip(offset + 4).Take(4).ToArray();
            }
            return result;
        }

        public void WriteGobexValues(Dictionary<uint, uint> values, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed)
        {
            // All stops at the first failed write, so later entries are not sent. Result is
            // whether every write succeeded.
            Run(() => values.All(value => WriteGobex(value.Key, BitConverter.GetBytes(value.Value))), completed, progress);
        }

        public void SetMonitorValuePdos(uint[] pdos)
        {
        }

        public void GetMonitorValue(uint monitorGuid, byte[] value, out uint timeVal)
        {
            byte[] data = ReadGobex(monitorGuid);
            // Copies as many bytes as both arrays hold; the rest of value keeps its old content.
            Buffer.BlockCopy(data, 0, value, 0, Math.Min(data.Length, value.Length));
            // The time of the read, taken locally: Environment.TickCount in milliseconds, cast to
            // uint.
            timeVal = (uint)Environment.TickCount;
        }

        public void GetMonitorValues(List<KeyValueObject> monitors, int maxPacketSize)
        {
            Dictionary<uint, byte[]> values = GetGobexValues(monitors.Select(monitor => monitor.Key).ToList(), null);
            // Monitors missing from the reply keep their previous Value.
            foreach (KeyValueObject monitor in monitors.Where(monitor => values.ContainsKey(monitor.Key)))
            {
                monitor.Value = values[monitor.Key];
            }
        }

        public int GetObjectEntry(BaseMonitorValue baseMonitorValue, byte[] data, out uint size)
        {
            byte[] value = ReadGobex(baseMonitorValue.Guid);
            // size is the count copied, at most data.Length. A failed read throws rather than
            // giving a nonzero return.
            size = (uint)Math.Min(value.Length, data.Length);
            Buffer.BlockCopy(value, 0, data, 0, (int)size);
            return 0;
        }

        public int GetObjectEntries(List<BaseMonitorValue> baseMonitors, List<KeyValueObject> data)
        {
            Dictionary<uint, byte[]> values = GetGobexValues(baseMonitors.Select(monitor => monitor.Guid).ToList(), null);
            data.AddRange(values.Select(value => new KeyValueObject { Key = value.Key, Value = value.Value }));
            // Returns 0 only when each monitor got a value. For example, 3 monitors with 2
            // answered GUIDs give -1. Repeated GUIDs collapse in the dictionary, so a list with
            // duplicates also gives -1.
            return values.Count == baseMonitors.Count ? 0 : -1;
        }

        public int OpenRtPdoConnection(int pdoId, uint cobId, int mapCount, uint[] mappingSets)
        {
            // Only the first mapping set is passed on; with no mapping sets, 0 is passed.
            return PortStack.OpenPdoConnection(pdoId, cobId, mapCount > 0 ? mappingSets[0] : 0);
        }

        public int CloseRtPdoConnection(int pdoNumber)
        {
            return PortStack.CloseRtPdoConnection(pdoNumber);
        }

        /// <summary>
        /// A text is read as a string (SetGobexValue sets numbers only); a failed read throws.
        /// </summary>
        public BaseParameter DoReadGobexValue(BaseParameter baseParameter, int timeout = 350)
        {
            if (baseParameter is StringParameter text)
            {
                text.ActualValue = DoReadGobexString(text.Guid) ?? throw new IOException(string.Format("Couldn't read 0x{0:X8}", text.Guid));
            }
            else
            {
                ModelRoot.SetGobexValue(baseParameter, ReadGobex(baseParameter.Guid));
            }
            // Reached only when the read above did not throw.
            baseParameter.ConnectValue = baseParameter.ActualValue;
            baseParameter.ConnectValid = true;
            return baseParameter;
        }

        public void DoWriteGobexValue(BaseParameter baseParameter, EventHandler<bool> completed)
        {
            // Runs on the caller's thread; completed gets whether the write succeeded.
            bool written = WriteValue(baseParameter, baseParameter.GetValueBytes());
            completed?.Invoke(this, written);
        }

        /// <summary>
        /// Writes a value's bytes by its GUID; a text goes with its closing zero (DoWriteGobexString).
        /// </summary>
        private bool WriteValue(BaseParameter baseParameter, byte[] data)
        {
            // For a text, data is ignored and ActualValue is written instead.
            return baseParameter is StringParameter text ? DoWriteGobexString(text.Guid, text.ActualValue) : WriteGobex(baseParameter.Guid, data);
        }

        public Task<BaseParameter> DoReadGobexValueAsync(BaseParameter baseParameter) => Task.Run(() => DoReadGobexValue(baseParameter));

        /// <summary>
        /// Writes the pending write value of a number, as the Bluetooth worker does; a text goes with its
        /// closing zero, a byte array as its bytes.
        /// </summary>
        public Task DoWriteGobexValueAsync(BaseParameter baseParameter) => Task.Run(() =>
        {
            // Numbers are sent as the 4 bytes of the pending write value; strings and byte arrays
            // are sent as their value bytes.
            byte[] data = baseParameter.DataType == ParameterDataType.String || baseParameter.DataType == ParameterDataType.ByteArray
                ? baseParameter.GetValueBytes() : BitConverter.GetBytes(baseParameter.PendingWriteValueAsUInt());
            // A failed write faults the returned task with an IOException.
            if (!WriteValue(baseParameter, data)) throw new IOException(string.Format("Couldn't write 0x{0:X8}", baseParameter.Guid));
        });

        public string ReadGobexString(uint guid) => DoReadGobexString(guid);

        public Task<string> ReadGobexStringAsync(uint guid) => Task.Run(() => DoReadGobexString(guid));

        public void DoReadGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, EventHandler<Dictionary<uint, byte[]>> completed)
        {
            // The task is not returned, so completed is the only way the values come back. An
            // empty dictionary means the read failed or found nothing.
            Task.Run(() => completed?.Invoke(this, GetGobexValues(baseParameters.Select(parameter => parameter.Guid).ToList(), progress)));
        }

        /// <summary>
        /// Writes the 4-byte values; a text goes with its closing zero.
        /// </summary>
        public Task DoWriteGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed)
        {
            // For numbers, only the first 4 value bytes are kept: 01 00 00 00 02 00 00 00 writes
            // 01 00 00 00, and fewer than 4 bytes throw into the completion's Error. All stops at
            // the first failure. The returned task ends once the worker starts, not when writing
            // ends.
            return Task.Run(() => Run(() => baseParameters.All(parameter => WriteValue(parameter, parameter is StringParameter ? null : BitConverter.GetBytes(BitConverter.ToUInt32(parameter.GetValueBytes(), 0)))), completed, progress));
        }

        public void DoLoadAllGobexValues(ModelRoot dataModel, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed)
        {
            DoLoadGobexValues(completed, progress, dataModel);
        }

        Task<bool> IGobexHandler.RemoveDirectory(string directory) => Task.Run(() => RemoveDirectory(directory));

        /// <summary>
        /// Same check as DirectoryExist, on the logical master.
        /// </summary>
        public Task<bool> IsDirectoryExisting(string directoryPath) => DirectoryExist(directoryPath);

        public Task<bool> IsFileExisting(string filePath) => Task.Run(() => DoFileExist(filePath, null));

        /// <summary>
        /// Writes a message through the CAN access member that writes it; completes with whether
        /// the system took it.
        /// </summary>
        private static Task<SystemWritingResponse> WriteMessage<T>(T message, Action<RunWorkerCompletedEventHandler, ProgressChangedEventHandler, MemoryStream> write)
        {
            var data = new MemoryStream();
            // The message's protobuf bytes are what the write member sends.
            ProtoBuf.Serializer.Serialize(data, message);
            var written = new TaskCompletionSource<SystemWritingResponse>();
            // Error and Cancelled are checked before Result, since Result throws once either is
            // set. Success needs no error, no cancel and a true Result. The task completes when
            // the worker finishes.
            write((sender, args) => written.SetResult(args.Error == null && !args.Cancelled && (bool)args.Result ? SystemWritingResponse.Successful : SystemWritingResponse.WritingFailure), null, data);
            return written.Task;
        }

        public Task<SystemWritingResponse> DoWriteMioConfigAsync(belviVel.MappedIoConfig mappedIoList) => WriteMessage(mappedIoList, DoWriteMioMapping);

        public Task<SystemWritingResponse> DoWriteSeatConfigValueAsync(prineNia.SeatConfig seatConfig) => WriteMessage(seatConfig, DoWriteSeatConfiguraition);

        public Task<SystemWritingResponse> DoResetBatteryStatisticConfigAsync(jalvetia_ex1_bbc_battery_statistic.BatteryStatisticData batteryStatisticData) => WriteMessage(batteryStatisticData, ResetBatteryStatistics);

        public Task<byte[]> ReadByteArrayFromSystemAsync(uint guid) => Task.Run(() => ReadGobex(guid));

        public byte[] ReadByteArrayFromSystem(uint guid) => ReadGobex(guid);

        public Task<bool> WriteByteArrayToSystem(uint guid, byte[] data) => Task.Run(() => WriteGobex(guid, data));

        public Task<bool> GetMonitorValues(List<KeyValueObject> monitors) => Task.Run(() =>
        {
            GetMonitorValues(monitors, 0);
            // True only when every monitor has a Value, including values set before this call.
            return monitors.All(monitor => monitor.Value != null);
        });

        public Task<bool> GetMonitorValue(uint monitorGuid, byte[] value) => Task.Run(() =>
        {
            GetMonitorValue(monitorGuid, value, out _);
            // A failed read faults the task instead of returning false.
            return true;
        });

        public Task<bool> DeleteFileAsync(string listPath) => Task.Run(() => DeleteFile(listPath));

        Task<bool> IPhotoDownloadDeviceAccess.RemoveDirectory(string filePath) => Task.Run(() => RemoveDirectory(filePath));

        public Task<byte[]> ReadFileAsync(string listPath, EventHandler<int> progress, bool useCaching) => DoReadFile(listPath, useCaching);

        public Task<bool> DirectoryExist(string filePath) => Task.Run(() => DoDirectoryExist(filePath, null));

        public Task<bool> MakeDirectory(string filePath) => Task.Run(() => DoMakeDirectory(filePath, null));

        public Task<bool> WriteFileAsync(string listPath, byte[] data, EventHandler<int> progress) => Task.Run(() => DoWriteFile(listPath, data, null));
    }
}
