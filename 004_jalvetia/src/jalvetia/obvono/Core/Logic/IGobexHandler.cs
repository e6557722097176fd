/*
 * Declares device access for Gobex parameters. Single values can be read or written in blocking,
 * callback or Task form. Bulk reads and writes report progress, and all values of a ModelRoot can
 * be loaded. It also covers files and directories, MIO, seat and battery statistic configuration
 * writes, raw byte arrays by GUID, and monitor values. Two delegates carry image deletion and
 * image list notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Comm;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Logic
{
    public delegate void DeleteImageEvent(String aImage);

    public delegate void GetImageDataEvent(List<ImageData> aImageList);

    public interface IGobexHandler
    {
        /// <summary>
        /// When the caller passes no timeout, 350 is used.
        /// </summary>
        BaseParameter DoReadGobexValue(BaseParameter baseParameter, int timeout = 350);

        /// <summary>
        /// Reports completion through the callback with a Boolean instead of returning a Task.
        /// </summary>
        void DoWriteGobexValue(BaseParameter baseParameter, EventHandler<Boolean> completed);

        Task<BaseParameter> DoReadGobexValueAsync(BaseParameter baseParameter);

        Task DoWriteGobexValueAsync(BaseParameter baseParameter);

        string ReadGobexString(uint guid);

        Task<string> ReadGobexStringAsync(uint guid);

        /// <summary>
        /// Delivers bulk results to the completed handler as a dictionary from uint keys to byte[]
        /// values, and reports progress through the progress handler.
        /// </summary>
        void DoReadGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, EventHandler<Dictionary<uint, byte[]>> completed);

        Task DoWriteGobexBulkValuesAsync(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed);

        void DoLoadAllGobexValues(ModelRoot dataModel, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed);

        Task<bool> WriteFileAsync(string filePath, byte[] fileData, EventHandler<int> progress);

        /// <summary>
        /// The progress handler receives int updates, and useCaching is a flag passed in by the
        /// caller.
        /// </summary>
        Task<byte[]> ReadFileAsync(string filePath, EventHandler<int> progress, bool useCaching);

        Task<bool> DeleteFileAsync(string filePath);

        Task<bool> RemoveDirectory(string directory);

        Task<bool> IsDirectoryExisting(string directoryPath);

        Task<bool> IsFileExisting(string filePath);

        Task<bool> MakeDirectory(string directoryPath);

        /// <summary>
        /// The three configuration writes return a SystemWritingResponse rather than a bool.
        /// </summary>
        Task<SystemWritingResponse> DoWriteMioConfigAsync(belviVel.MappedIoConfig mappedIoList);

        Task<SystemWritingResponse> DoWriteSeatConfigValueAsync(prineNia.SeatConfig seatConfig);

        Task<SystemWritingResponse> DoResetBatteryStatisticConfigAsync(jalvetia_ex1_bbc_battery_statistic.BatteryStatisticData batteryStatisticData);

        Task<byte[]> ReadByteArrayFromSystemAsync(uint guid);

        byte[] ReadByteArrayFromSystem(uint guid);

        Task<bool> WriteByteArrayToSystem(uint guid, byte[] data);

        /// <summary>
        /// Reports the overall outcome for the whole monitor list as a single bool.
        /// </summary>
        Task<bool> GetMonitorValues(List<KeyValueObject> monitors);

        Task<bool> GetMonitorValue(uint monitorGuid, byte[] value);
    }
}
