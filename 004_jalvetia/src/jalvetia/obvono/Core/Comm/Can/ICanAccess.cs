/*
 * Declares the CAN access contract by combining the monitor, bulk and general communication
 * interfaces with CAN-specific members. These members include a shared semaphore, SDO indices for
 * file transfer and Gobex, message and progress events, and operations for loading files, seat
 * configuration, I/O mapping and battery statistics. The file-loading, programmer-state, seat,
 * mapping and battery operations report through RunWorkerCompletedEventHandler and progress
 * callbacks, not return values. The Gobex string helpers and the file and directory queries return
 * their results directly. Implementations must also be disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Logic;
using Core.Logic.XPAHandler.Data;
using GalviTix.CanOpen;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Comm.Can
{
    /// <summary>
    ///     Defines the methods that can be used via the can interface.
    /// </summary>
    public interface ICanAccess : IDisposable, IMonitorInterface, IBulkInterface, ICommunication
    {
        /// <summary>
        /// Settable, so one SemaphoreSlim instance can be shared between this access object and
        /// other code.
        /// </summary>
        SemaphoreSlim CanMutex { get; set; }

        uint FileTransferSdoIndex { get; set; }

        uint GobexSdoIndex { get; set; }

        event EventHandler<string> CodeErrorMessage;

        event EventHandler<string> ErrorMessage;

        event EventHandler<string> WarningMessage;

        event EventHandler<string> InfoMessage;

        event EventHandler<string> FileInfoMessage;

        event EventHandler<string> TraceMessage;

        event EventHandler Disconnected;

        /// <summary>
        /// Reports progress as an int, unlike the ProgressChangedEventHandler callbacks that the
        /// operations take.
        /// </summary>
        event EventHandler<int> TransferProgress;

        event ParameterValuesEvent OnParameterValues;

        /// <summary>
        /// Uses the CanAccessStatusErrorEvent delegate, whose handler receives only a message
        /// string.
        /// </summary>
        event CanAccessStatusErrorEvent OnStatusEror;

        X1NetTopoDevice LogicalMasterDev { get; set; }
        /// <summary>
        /// Has no setter in the interface, unlike LogicalMasterDev, so callers can use the session
        /// but not replace it through this contract.
        /// </summary>
        SdoSession SdoSession { get; }
        void ConnectionCleanup();
        void DoPreloadGobexInfos(RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress);
        void DoLoadFiles(RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress);
        /// <summary>
        /// This overload reports through ErrorFilesLoadingEvent instead of
        /// RunWorkerCompletedEventHandler. Its progress handler and FilePreloadContent list are
        /// optional and default to null.
        /// </summary>
        void DoLoadFiles(ErrorFilesLoadingEvent completed, ProgressChangedEventHandler progress = null, List<FilePreloadContent> errorContent = null);
        void DoGetProgrammerAccessSmStatus(RunWorkerCompletedEventHandler completed);
        /// <summary>
        /// The command is passed as a raw uint.
        /// </summary>
        void DoSendProgrammerAccessSmCommand(RunWorkerCompletedEventHandler completed, uint command);
        void DoReadSeatConfiguraition(RunWorkerCompletedEventHandler onReadSeatConfiguraitionCompleted, ProgressChangedEventHandler seatLoadProgressCallback);
        void MioMappingRead(RunWorkerCompletedEventHandler readMioMappingCompleted, ProgressChangedEventHandler mioMappingReadProgressCallback);

        /// <summary>
        /// The data to write is passed as a MemoryStream, as it is for the MIO mapping write and
        /// the battery statistics reset.
        /// </summary>
        void DoWriteSeatConfiguraition(RunWorkerCompletedEventHandler onWriteSeatConfiguraitionCompleted, ProgressChangedEventHandler seatWriteProgressCallback, MemoryStream data);

        void DoWriteMioMapping(RunWorkerCompletedEventHandler writeMioMappingCompleted, ProgressChangedEventHandler mioWriteProgressCallback, MemoryStream data);

        /// <summary>
        /// Resetting battery statistics on devices with seperate battery electronic device.
        /// </summary>
        /// <param name="onResetBatteryStatisticsCompleted">Completition callback.</param>
        /// <param name="resetBatteryStatisticsProgressCallback">Progress callback.</param>
        /// <param name="data">Reste command data.</param>
        void ResetBatteryStatistics(RunWorkerCompletedEventHandler onResetBatteryStatisticsCompleted, ProgressChangedEventHandler resetBatteryStatisticsProgressCallback, MemoryStream data);

        void BatteryStatisticsRead(RunWorkerCompletedEventHandler batteryStatisticsCompleted, ProgressChangedEventHandler batteryStatisticsReadProgressCallback);

        /// <summary>
        /// Gobex strings are addressed by a uint guid; the matching write returns bool.
        /// </summary>
        string DoReadGobexString(uint stringGuid);
        bool DoWriteGobexString(uint guid, string dataString);
        /// <summary>
        /// Returns Task&lt;byte[]&gt;, the only asynchronous member in this interface.
        /// </summary>
        Task<byte[]> DoReadFile(string listPath, bool useCaching);
        /// <summary>
        /// The write, existence and make-directory helpers take an X1NetTopoDevice for the target
        /// device, while DoReadFile does not.
        /// </summary>
        bool DoWriteFile(string listPath, byte[] xfwListData, X1NetTopoDevice device);
        void DoCancelFileTransfer(X1NetTopoDevice device);
        bool DoDirectoryExist(string listPath, X1NetTopoDevice device);
        bool DoFileExist(string filePath, X1NetTopoDevice device);
        bool DoMakeDirectory(string filePath, X1NetTopoDevice device);
        void GobexCancel();
    }
}
