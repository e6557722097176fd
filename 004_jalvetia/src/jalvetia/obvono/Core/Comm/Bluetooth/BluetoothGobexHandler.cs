using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// Parameters, files and monitors of a system connected over Bluetooth, through the jobs of its
    /// ISystemCommunicationInterface. The Async members run the job on a pool thread; the others
    /// run it on the calling thread.
    /// </summary>
    public class BluetoothGobexHandler : IGobexHandler
    {
        private readonly ISystemCommunicationInterface _communication;

        public BluetoothGobexHandler(ISystemCommunicationInterface communication)
        {
            _communication = communication;
        }

        #region Parameters

        /// <summary>
        /// The Bluetooth workers keep their own reply timeout, so timeout is not used. Null when the
        /// system did not answer. The single-value worker carries numbers; a text is read as a byte block.
        /// </summary>
        public BaseParameter DoReadGobexValue(BaseParameter baseParameter, int timeout = 350)
        {
            if (baseParameter is StringParameter text)
            {
                string value = ReadGobexString(text.Guid);
                if (value == null) return null;
                text.ActualValue = value;
                return text;
            }
            return _communication.ReadParam(baseParameter, null);
        }

        public void DoWriteGobexValue(BaseParameter baseParameter, EventHandler<bool> completed)
        {
            bool written = Write(baseParameter);
            completed?.Invoke(this, written);
        }

        public Task<BaseParameter> DoReadGobexValueAsync(BaseParameter baseParameter)
        {
            return Task.Run(() => DoReadGobexValue(baseParameter));
        }

        public Task DoWriteGobexValueAsync(BaseParameter baseParameter)
        {
            return Task.Run(() =>
            {
                if (!Write(baseParameter))
                {
                    throw new IOException($"The system did not take the value of 0x{baseParameter.Guid:X8}.");
                }
            });
        }

        /// <summary>
        /// The single-value worker carries numbers; texts (with their closing zero) and byte arrays go
        /// as byte blocks.
        /// </summary>
        private bool Write(BaseParameter baseParameter)
        {
            if (baseParameter.DataType == ParameterDataType.String || baseParameter.DataType == ParameterDataType.ByteArray)
            {
                byte[] data = baseParameter is StringParameter text ? Encoding.UTF8.GetBytes(text.ActualValue + "\0") : baseParameter.GetValueBytes();
                return _communication.SendByteArray(baseParameter.Guid, data, null) != null;
            }
            return _communication.SendParam(baseParameter, null);
        }

        /// <summary>
        /// The text of a byte block, up to its closing NULs; null when the system sent no block
        /// (an empty one is what the worker gives when it failed).
        /// </summary>
        public string ReadGobexString(uint guid)
        {
            byte[] bytes = _communication.ReadByteArray(guid, null);
            return bytes == null || bytes.Length == 0 ? null : Encoding.UTF8.GetString(bytes).TrimEnd((char)0);
        }

        public Task<string> ReadGobexStringAsync(uint guid)
        {
            return Task.Run(() => ReadGobexString(guid));
        }

        /// <summary>
        /// completed gets the raw value of each GUID, or null when the read failed.
        /// </summary>
        public void DoReadGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, EventHandler<Dictionary<uint, byte[]>> completed)
        {
            List<uint> guids = baseParameters.Select(parameter => parameter.Guid).ToList();
            Task.Run(() => _communication.GetGobexValues(guids, progress)).ContinueWith(task =>
            {
                if (task.IsFaulted) ObvonoLogger.Log.Error(task.Exception);
                completed?.Invoke(this, task.IsFaulted ? null : task.Result);
            });
        }

        /// <summary>
        /// Writes the pending values of the parameters; a text goes on its own, with its closing zero.
        /// </summary>
        public Task DoWriteGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed)
        {
            Dictionary<uint, uint> values = baseParameters.Where(parameter => !(parameter is StringParameter)).ToDictionary(parameter => parameter.Guid, parameter => parameter.PendingWriteValueAsUInt());
            return Task.Run(() =>
            {
                if (baseParameters.OfType<StringParameter>().All(Write)) _communication.WriteGobexValues(values, progress, completed);
                else completed?.Invoke(this, new RunWorkerCompletedEventArgs(false, null, false));
            });
        }

        /// <summary>
        /// completed gets the model, or is cancelled when the system did not answer.
        /// </summary>
        public void DoLoadAllGobexValues(ModelRoot dataModel, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed)
        {
            ModelRoot model = _communication.SyncAccessory(dataModel, progress);
            completed?.Invoke(this, new RunWorkerCompletedEventArgs(model, null, model == null));
        }

        public Task<byte[]> ReadByteArrayFromSystemAsync(uint guid)
        {
            return Task.Run(() => ReadByteArrayFromSystem(guid));
        }

        public byte[] ReadByteArrayFromSystem(uint guid)
        {
            return _communication.ReadByteArray(guid, null);
        }

        public Task<bool> WriteByteArrayToSystem(uint guid, byte[] data)
        {
            return Task.Run(() => _communication.SendByteArray(guid, data, null) != null);
        }

        /// <summary>
        /// The devices of the system as topology devices, from the byte array GUID_PS_NET_TOPOLOGY:
        /// per device the node id, the hardware record and the software records of the start
        /// manager and application, as CanAccess.TopoDevices reads them over CAN.
        /// </summary>
        public List<X1NetTopoDevice> ReadTopoDevices()
        {
            byte[] data = ReadByteArrayFromSystem((uint)Guids.GUID_PS_NET_TOPOLOGY) ?? throw new IOException("The system did not answer with its devices.");
            const int size = 4 + X1HwVersionInfo.Size + 2 * X1SwVersionInfo.Size;
            return Enumerable.Range(0, data.Length / size).Select(device => new X1NetTopoDevice(data.Skip(device * size).Take(size).ToArray())).ToList();
        }

        #endregion

        #region Files

        public Task<bool> WriteFileAsync(string filePath, byte[] fileData, EventHandler<int> progress)
        {
            return Task.Run(() => _communication.WriteFile(new MemoryStream(fileData), filePath, Progress(progress)));
        }

        /// <summary>
        /// No cache location is known here, so every file is read from the system. Null when it
        /// could not be read.
        /// </summary>
        public Task<byte[]> ReadFileAsync(string filePath, EventHandler<int> progress, bool useCaching)
        {
            return Task.Run(() =>
            {
                using (Stream content = _communication.ReadFile(filePath, Progress(progress), !useCaching))
                {
                    return (content as MemoryStream)?.ToArray();
                }
            });
        }

        public Task<bool> DeleteFileAsync(string filePath)
        {
            return Task.Run(() => _communication.DeleteFile(filePath));
        }

        public Task<bool> RemoveDirectory(string directory)
        {
            return Task.Run(() => _communication.FileIoCommand(directory, EFiletransferCommand.EE_FILETRANSFER_COMMAND_REMOVE_DIRECTORY));
        }

        /// <summary>
        /// The Bluetooth existence check names no kind, so a file of that name counts too.
        /// </summary>
        public Task<bool> IsDirectoryExisting(string directoryPath)
        {
            return Task.Run(() => _communication.FileIoCommand(directoryPath, EFiletransferCommand.EE_FILETRANSFER_COMMAND_IS_EXISTING));
        }

        /// <summary>
        /// The Bluetooth existence check names no kind, so a directory of that name counts too.
        /// </summary>
        public Task<bool> IsFileExisting(string filePath)
        {
            return Task.Run(() => _communication.FileIoCommand(filePath, EFiletransferCommand.EE_FILETRANSFER_COMMAND_IS_EXISTING));
        }

        public Task<bool> MakeDirectory(string directoryPath)
        {
            return Task.Run(() => _communication.FileIoCommand(directoryPath, EFiletransferCommand.EE_FILETRANSFER_COMMAND_MAKE_DIRECTORY));
        }

        private static ProgressChangedEventHandler Progress(EventHandler<int> progress)
        {
            if (progress == null) return null;
            return (sender, e) => progress(sender, e.ProgressPercentage);
        }

        #endregion

        #region Configurations

        /// <summary>
        /// Sends a message as the byte array the system keeps under its GUID.
        /// </summary>
        private async Task<SystemWritingResponse> WriteMessage<T>(Jalvetia.Edes.Output.Guids guid, T message)
        {
            var data = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize(data, message);
            return await WriteByteArrayToSystem((uint)guid, data.ToArray()) ? SystemWritingResponse.Successful : SystemWritingResponse.WritingFailure;
        }

        public Task<SystemWritingResponse> DoWriteMioConfigAsync(belviVel.MappedIoConfig mappedIoList)
        {
            return WriteMessage(Jalvetia.Edes.Output.Guids.GUID_PS_MIO_MAPPING, mappedIoList);
        }

        public Task<SystemWritingResponse> DoWriteSeatConfigValueAsync(prineNia.SeatConfig seatConfig)
        {
            return WriteMessage(Jalvetia.Edes.Output.Guids.GUID_PS_SEAT_CONFIGURATION, seatConfig);
        }

        public Task<SystemWritingResponse> DoResetBatteryStatisticConfigAsync(jalvetia_ex1_bbc_battery_statistic.BatteryStatisticData batteryStatisticData)
        {
            return WriteMessage(Jalvetia.Edes.Output.Guids.GUID_PS_BATTERY_STATISTIC, batteryStatisticData);
        }

        #endregion

        #region Monitors

        public Task<bool> GetMonitorValues(List<KeyValueObject> monitors)
        {
            return Task.Run(() => _communication.ReadMonitorParamsBulk(monitors));
        }

        /// <summary>
        /// Copies the value read into value, as far as it fits.
        /// </summary>
        public Task<bool> GetMonitorValue(uint monitorGuid, byte[] value)
        {
            return Task.Run(() =>
            {
                var monitors = new List<KeyValueObject> { new KeyValueObject { Key = monitorGuid } };
                byte[] read = _communication.ReadMonitorParamsBulk(monitors) ? monitors.Single(monitor => monitor.Key == monitorGuid).Value : null;
                if (read == null) return false;
                Array.Copy(read, value, Math.Min(read.Length, value.Length));
                return true;
            });
        }

        #endregion
    }
}
