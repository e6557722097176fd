/*
 * Exposes the connected system's values, files, directories, configurations and monitors to the
 * remote server by passing each call to the wrapped IGobexHandler. Reads pass straight through.
 * Writes await the handler and then write one "Remote change" info line, in most cases only when
 * the handler reports success. Synchronous members block on their async counterparts. The
 * handler's callback-based bulk read, bulk write and load-all calls are turned into tasks with
 * TaskCompletionSource, and Complete turns a failed callback into an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using belviVel;
using jalvetia_ex1_bbc_battery_statistic;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities.Logging;
using prineNia;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    /// <summary>
    /// The connected system's values, files and monitors for the remote server, through the
    /// program's <see cref="IGobexHandler"/>. Every change a remote client makes is logged with its
    /// action and log text.
    /// </summary>
    public class GobexHandlerRemote : IGobexHandlerRemote
    {
        private readonly IGobexHandler _gobexHandler;

        public GobexHandlerRemote(IGobexHandler gobexHandler)
        {
            _gobexHandler = gobexHandler;
        }

        public BaseParameter DoReadGobexValue(BaseParameter baseParameter, int timeout = 3200)
        {
            return _gobexHandler.DoReadGobexValue(baseParameter, timeout);
        }

        public void DoWriteGobexValue(BaseParameter baseParameter, string logText)
        {
            // Blocks on the async write so both paths log the same way; GetAwaiter().GetResult()
            // rethrows the original exception, not an AggregateException.
            DoWriteGobexValueAsync(baseParameter, logText).GetAwaiter().GetResult();
        }

        public Task<BaseParameter> DoReadGobexValueAsync(BaseParameter baseParameter)
        {
            return _gobexHandler.DoReadGobexValueAsync(baseParameter);
        }

        public async Task DoWriteGobexValueAsync(BaseParameter baseParameter, string logText)
        {
            await _gobexHandler.DoWriteGobexValueAsync(baseParameter);
            // The inner write returns no result, so the change is logged whenever the await
            // returns; a write that throws is never logged.
            LogChange(ActionType.paramChanged, logText);
        }

        public string ReadGobexString(uint guid)
        {
            return _gobexHandler.ReadGobexString(guid);
        }

        public Task<string> ReadGobexStringAsync(uint guid)
        {
            return _gobexHandler.ReadGobexStringAsync(guid);
        }

        public Dictionary<uint, byte[]> DoReadGobexBulkValues(List<BaseParameter> parameters, ProgressChangedEventHandler progress)
        {
            // The inner bulk read reports its values through a completion callback. TrySetResult
            // lets that callback finish the task, and a second callback is ignored. The method
            // then blocks until the callback has fired.
            var values = new TaskCompletionSource<Dictionary<uint, byte[]>>();
            _gobexHandler.DoReadGobexBulkValuesAsync(parameters, progress, (sender, result) => values.TrySetResult(result));
            return values.Task.GetAwaiter().GetResult();
        }

        public async Task DoWriteGobexBulkValuesAsync(List<Tuple<BaseParameter, string>> parameters, ProgressChangedEventHandler progress)
        {
            var written = new TaskCompletionSource<bool>();
            // The device gets only the parameters (Item1). The log texts (Item2) are kept for the
            // loop below.
            await _gobexHandler.DoWriteGobexBulkValuesAsync(parameters.Select(parameter => parameter.Item1).ToList(), progress,
                (sender, args) => Complete(written, args));
            // Complete faults this task on an error or a false result, so this await throws and
            // the loop below runs only when the system took every value.
            await written.Task;
            foreach (Tuple<BaseParameter, string> parameter in parameters)
            {
                // One log line per parameter, so three written parameters give three
                // bulkParamChanged lines, each with its own text.
                LogChange(ActionType.bulkParamChanged, parameter.Item2);
            }
        }

        public void DoLoadAllGobexValues(ModelRoot dataModel, ProgressChangedEventHandler progress)
        {
            var loaded = new TaskCompletionSource<bool>();
            // Same callback-to-task bridge as the bulk write. GetResult rethrows the error or the
            // IOException that Complete sets.
            _gobexHandler.DoLoadAllGobexValues(dataModel, progress, (sender, args) => Complete(loaded, args));
            loaded.Task.GetAwaiter().GetResult();
        }

        public Task<BaseParameter> DoReadParameterValueAsync(BaseParameter baseParameter)
        {
            return _gobexHandler.DoReadGobexValueAsync(baseParameter);
        }

        public async Task<bool> WriteFileAsync(string filePath, byte[] fileData, ProgressChangedEventHandler progress, string logText)
        {
            // The handler reports file progress as a plain percent; Progress adapts it to the
            // caller's ProgressChangedEventHandler.
            bool written = await _gobexHandler.WriteFileAsync(filePath, fileData, Progress(progress));
            LogChange(written, ActionType.fileWritten, logText);
            return written;
        }

        public Task<byte[]> ReadFileAsync(string filePath, ProgressChangedEventHandler progress, bool useCaching)
        {
            return _gobexHandler.ReadFileAsync(filePath, Progress(progress), useCaching);
        }

        public byte[] ReadFile(string filePath, ProgressChangedEventHandler progress, bool useCaching)
        {
            return ReadFileAsync(filePath, progress, useCaching).GetAwaiter().GetResult();
        }

        public async Task<bool> DeleteFileAsync(string filePath, string logText)
        {
            bool deleted = await _gobexHandler.DeleteFileAsync(filePath);
            LogChange(deleted, ActionType.fileDeleted, logText);
            return deleted;
        }

        public async Task<bool> RemoveDirectory(string directory, string logText)
        {
            bool removed = await _gobexHandler.RemoveDirectory(directory);
            LogChange(removed, ActionType.DirDeleted, logText);
            return removed;
        }

        public Task<bool> IsDirectoryExisting(string directoryPath)
        {
            return _gobexHandler.IsDirectoryExisting(directoryPath);
        }

        public Task<bool> IsFileExisting(string filePath)
        {
            return _gobexHandler.IsFileExisting(filePath);
        }

        public async Task<bool> MakeDirectory(string directoryPath)
        {
            bool made = await _gobexHandler.MakeDirectory(directoryPath);
            // This method has no log text parameter, so the directory path itself is logged as the
            // change's text.
            LogChange(made, ActionType.DirectoryMake, directoryPath);
            return made;
        }

        public async Task<bool> DoWriteMioConfigAsync(MappedIoConfig mappedIoList, string logText)
        {
            // Only SystemWritingResponse.Successful counts as written. Any other response returns
            // false and is not logged.
            bool written = await _gobexHandler.DoWriteMioConfigAsync(mappedIoList) == SystemWritingResponse.Successful;
            LogChange(written, ActionType.mioWritten, logText);
            return written;
        }

        public async Task<bool> DoWriteSeatConfigValueAsync(SeatConfig seatConfig, string logText)
        {
            bool written = await _gobexHandler.DoWriteSeatConfigValueAsync(seatConfig) == SystemWritingResponse.Successful;
            LogChange(written, ActionType.seatChanged, logText);
            return written;
        }

        public async Task<bool> DoResetBatteryStatisticConfigAsync(BatteryStatisticData batteryStatisticData, string logText)
        {
            bool written = await _gobexHandler.DoResetBatteryStatisticConfigAsync(batteryStatisticData) == SystemWritingResponse.Successful;
            LogChange(written, ActionType.binDataWritten, logText);
            return written;
        }

        public bool DoResetBatteryStatisticConfig(BatteryStatisticData batteryStatisticData, string logText)
        {
            return DoResetBatteryStatisticConfigAsync(batteryStatisticData, logText).GetAwaiter().GetResult();
        }

        public Task<byte[]> ReadByteArrayFromSystemAsync(uint guid)
        {
            return _gobexHandler.ReadByteArrayFromSystemAsync(guid);
        }

        public byte[] ReadByteArrayFromSystem(uint guid)
        {
            return _gobexHandler.ReadByteArrayFromSystem(guid);
        }

        public async Task<bool> WriteByteArrayToSystem(uint guid, byte[] data, string logText)
        {
            bool written = await _gobexHandler.WriteByteArrayToSystem(guid, data);
            LogChange(written, ActionType.byteArrayWritten, logText);
            return written;
        }

        public Task<bool> GetMonitorValues(List<KeyValueObject> monitors)
        {
            return _gobexHandler.GetMonitorValues(monitors);
        }

        public Task<bool> GetMonitorValue(uint monitorGuid, byte[] value)
        {
            return _gobexHandler.GetMonitorValue(monitorGuid, value);
        }

        private EventHandler<int> Progress(ProgressChangedEventHandler progress)
        {
            // Sends the percent as ProgressChangedEventArgs with this wrapper as sender and no
            // user state. When no handler was given, the ?. skips the call.
            return (sender, percent) => progress?.Invoke(this, new ProgressChangedEventArgs(percent, null));
        }

        private static void Complete(TaskCompletionSource<bool> completion, RunWorkerCompletedEventArgs args)
        {
            // An error takes precedence over the result and is passed to the waiting task
            // unchanged.
            if (args.Error != null)
            {
                completion.TrySetException(args.Error);
            }
            else if (args.Result is false)
            {
                // The pattern matches only a boxed bool false, so a result of true, null or any
                // other type counts as success.
                completion.TrySetException(new IOException("The system did not take every value."));
            }
            else
            {
                completion.TrySetResult(true);
            }
        }

        private static void LogChange(bool done, ActionType action, string logText)
        {
            // Unsuccessful operations leave no trace in the log.
            if (done)
            {
                LogChange(action, logText);
            }
        }

        private static void LogChange(ActionType action, string logText)
        {
            // For an empty or null logText the interpolation ends in a space, and TrimEnd removes
            // it, so only "Remote change: " and the action name are logged.
            ObvonoLogger.Log.Info($"Remote change: {ChangeLogHelper.GetActionName(action)} {logText}".TrimEnd());
        }
    }
}
