/*
 * Each instance fills Values and Files by calling SampleSeatSystem when it is constructed. Reads
 * answer from these dictionaries, and writes replace entries and record the guid in Written, so a
 * test can inspect both the stored bytes and the order of writes. Typed parameter writes keep four
 * bytes of the pending value. Protobuf messages go through WriteMessage and then the same
 * byte-array path as raw writes. Members the tested commands do not use throw
 * NotSupportedException, so a command that reaches one fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Logic;
using Obvono.SampleSystemBuilder;
using ProtoBuf;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The logical master's values and files as the seat, export, error and function commands reach
    /// them through IGobexHandler, held in dictionaries (the device side's handler is not in this
    /// branch). Writes are kept and listed in order.
    /// </summary>
    public sealed class TestGobexHandler : IGobexHandler
    {
        /// <summary>
        /// Keyed by parameter guid. Tests replace entries directly to change what the program reads
        /// next.
        /// </summary>
        public Dictionary<uint, byte[]> Values { get; } = SampleSeatSystem.GobexValues();
        public Dictionary<string, byte[]> Files { get; } = SampleSeatSystem.Files();
        /// <summary>
        /// Guids in write order; a guid written twice appears twice.
        /// </summary>
        public List<uint> Written { get; } = new List<uint>();

        /// <summary>
        /// Reads the first four bytes as a uint, and throws KeyNotFoundException for a guid that is
        /// not present.
        /// </summary>
        public uint Value(uint guid) => BitConverter.ToUInt32(Values[guid], 0);

        public Task<BaseParameter> DoReadGobexValueAsync(BaseParameter baseParameter)
        {
            // An unknown guid returns the parameter unchanged instead of failing.
            if (Values.TryGetValue(baseParameter.Guid, out byte[] value))
            {
                // Only Int32 and enum parameters are filled from the bytes; any other parameter
                // type comes back as passed in.
                if (baseParameter is Int32Parameter int32) int32.ActualValue = BitConverter.ToInt32(value, 0);
                else if (baseParameter is EnumParameter enumeration) enumeration.ActualValue = BitConverter.ToUInt32(value, 0);
            }
            return Task.FromResult(baseParameter);
        }

        public Task DoWriteGobexValueAsync(BaseParameter baseParameter)
        {
            // The lock keeps the stored value and its Written entry together for concurrent
            // callers of this method.
            lock (Written)
            {
                // The pending value is stored as four bytes, so Value reads it back as a uint.
                Values[baseParameter.Guid] = BitConverter.GetBytes(baseParameter.PendingWriteValueAsUInt());
                Written.Add(baseParameter.Guid);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Trailing zero terminators are removed, so a stored "x\0" reads as "x".
        /// </summary>
        public string ReadGobexString(uint guid) => Encoding.UTF8.GetString(Values[guid]).TrimEnd('\0');

        /// <summary>
        /// A missing guid gives null here, unlike ReadGobexString and Value, which throw.
        /// </summary>
        public byte[] ReadByteArrayFromSystem(uint guid) => Values.TryGetValue(guid, out byte[] value) ? value : null;

        public Task<bool> WriteByteArrayToSystem(uint guid, byte[] data)
        {
            Values[guid] = data;
            Written.Add(guid);
            return Task.FromResult(true);
        }

        public Task<SystemWritingResponse> DoWriteMioConfigAsync(belviVel.MappedIoConfig mappedIoList) => WriteMessage(Guids.GUID_PS_MIO_MAPPING, mappedIoList);
        public Task<SystemWritingResponse> DoWriteSeatConfigValueAsync(prineNia.SeatConfig seatConfig) => WriteMessage(Guids.GUID_PS_SEAT_CONFIGURATION, seatConfig);
        public Task<SystemWritingResponse> DoResetBatteryStatisticConfigAsync(jalvetia_ex1_bbc_battery_statistic.BatteryStatisticData batteryStatisticData) => WriteMessage(Guids.GUID_PS_BATTERY_STATISTIC, batteryStatisticData);

        private Task<SystemWritingResponse> WriteMessage<T>(Guids guid, T message)
        {
            var data = new MemoryStream();
            Serializer.Serialize(data, message);
            // Going through WriteByteArrayToSystem makes message writes appear in Values and
            // Written like any raw write.
            WriteByteArrayToSystem((uint)guid, data.ToArray());
            // Always reports success.
            return Task.FromResult(SystemWritingResponse.Successful);
        }

        /// <summary>
        /// The progress and caching arguments are ignored. The content is returned in one step, and
        /// a path absent from Files throws from the indexer.
        /// </summary>
        public Task<byte[]> ReadFileAsync(string filePath, EventHandler<int> progress, bool useCaching) => Task.FromResult(Files[filePath]);

        public Task<bool> GetMonitorValues(List<KeyValueObject> monitors)
        {
            // Monitors whose key is not in Values keep their value, and the call still reports
            // true.
            foreach (KeyValueObject monitor in monitors.Where(item => Values.ContainsKey(item.Key)))
            {
                monitor.Value = Values[monitor.Key];
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// These members are not reached by the tested commands and throw at once.
        /// </summary>
        public BaseParameter DoReadGobexValue(BaseParameter baseParameter, int timeout = 350) => throw new NotSupportedException();
        public void DoWriteGobexValue(BaseParameter baseParameter, EventHandler<bool> completed) => throw new NotSupportedException();
        public Task<string> ReadGobexStringAsync(uint guid) => throw new NotSupportedException();
        public void DoReadGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, EventHandler<Dictionary<uint, byte[]>> completed) => throw new NotSupportedException();
        public Task DoWriteGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed) => throw new NotSupportedException();
        public void DoLoadAllGobexValues(ModelRoot dataModel, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed) => throw new NotSupportedException();
        public Task<bool> WriteFileAsync(string filePath, byte[] fileData, EventHandler<int> progress) => throw new NotSupportedException();
        public Task<bool> DeleteFileAsync(string filePath) => throw new NotSupportedException();
        public Task<bool> RemoveDirectory(string directory) => throw new NotSupportedException();
        public Task<bool> IsDirectoryExisting(string directoryPath) => throw new NotSupportedException();
        /// <summary>
        /// Answered from Files, the same dictionary ReadFileAsync reads.
        /// </summary>
        public Task<bool> IsFileExisting(string filePath) => Task.FromResult(Files.ContainsKey(filePath));
        public Task<bool> MakeDirectory(string directoryPath) => throw new NotSupportedException();
        public Task<byte[]> ReadByteArrayFromSystemAsync(uint guid) => throw new NotSupportedException();
        public Task<bool> GetMonitorValue(uint monitorGuid, byte[] value) => throw new NotSupportedException();
    }
}
