/*
 * Declares the Gobex access used by the remote-access server. It covers reading and writing
 * parameter values, strings, bulk values, files, directories, byte arrays, seat and I/O mapping
 * configuration, battery statistics and monitor values. Many operations come as a synchronous and
 * asynchronous pair. The write, delete and reset operations take a logText string along with their
 * data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using prineNia;
using belviVel;
using jalvetia_ex1_bbc_battery_statistic;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public interface IGobexHandlerRemote
    {
        /// <summary>
        /// Synchronous read whose timeout defaults to 3200, in units set by the implementation.
        /// </summary>
        BaseParameter DoReadGobexValue(BaseParameter baseParameter, int timeout = 3200);

        void DoWriteGobexValue(BaseParameter baseParameter, string logText);

        Task<BaseParameter> DoReadGobexValueAsync(BaseParameter baseParameter);

        Task DoWriteGobexValueAsync(BaseParameter baseParameter, string logText);

        string ReadGobexString(uint guid);

        Task<string> ReadGobexStringAsync(uint guid);

        Dictionary<uint, byte[]> DoReadGobexBulkValues(List<BaseParameter> parameters, ProgressChangedEventHandler progress);

        /// <summary>
        /// Each parameter is paired with its own log string in a Tuple, unlike the single-value
        /// writes, which take one logText.
        /// </summary>
        Task DoWriteGobexBulkValuesAsync(List<System.Tuple<BaseParameter,string>> parameters, ProgressChangedEventHandler progress);

        /// <summary>
        /// Takes the whole ModelRoot instead of a parameter list and returns nothing.
        /// </summary>
        void DoLoadAllGobexValues(ModelRoot dataModel, ProgressChangedEventHandler progress);

        Task<BaseParameter> DoReadParameterValueAsync(BaseParameter baseParameter);

        Task<bool> WriteFileAsync(string filePath, byte[] fileData, ProgressChangedEventHandler progress, string logText);

        Task<byte[]> ReadFileAsync(string filePath, ProgressChangedEventHandler progress, bool useCaching);

        /// <summary>
        /// Takes the same arguments as ReadFileAsync, including useCaching; only the return type
        /// differs.
        /// </summary>
        byte[] ReadFile(string filePath, ProgressChangedEventHandler progress, bool useCaching);

        Task<bool> DeleteFileAsync(string filePath, string logText);

        /// <summary>
        /// Although they lack an Async suffix, RemoveDirectory, IsDirectoryExisting, IsFileExisting
        /// and MakeDirectory all return Task&lt;bool&gt; and must be awaited.
        /// </summary>
        Task<bool> RemoveDirectory(string directory, string logText);

        Task<bool> IsDirectoryExisting(string directoryPath);

        Task<bool> IsFileExisting(string filePath);

        Task<bool> MakeDirectory(string directoryPath);

        Task<bool> DoWriteMioConfigAsync(MappedIoConfig mappedIoList, string logText);

        Task<bool> DoWriteSeatConfigValueAsync(SeatConfig seatConfig, string logText);

        Task<bool> DoResetBatteryStatisticConfigAsync(BatteryStatisticData batteryStatisticData, string logText);

        bool DoResetBatteryStatisticConfig(BatteryStatisticData batteryStatisticData, string logText);

        Task<byte[]> ReadByteArrayFromSystemAsync(uint guid);

        byte[] ReadByteArrayFromSystem(uint guid);

        /// <summary>
        /// WriteByteArrayToSystem and the two monitor reads below also return Tasks without an
        /// Async suffix.
        /// </summary>
        Task<bool> WriteByteArrayToSystem(uint guid, byte[] data, string logText);

        Task<bool> GetMonitorValues(List<KeyValueObject> monitors);

        Task<bool> GetMonitorValue(uint monitorGuid, byte[] value);
    }
}
