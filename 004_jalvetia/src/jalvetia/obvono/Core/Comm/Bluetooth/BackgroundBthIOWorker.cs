/*
 * Base worker for request-reply traffic with a Bluetooth device over an input and an output
 * stream. A subclass sends a protobuf payload with SendProtoCommand, which sets ResponseWait and
 * restarts a one-shot timeout. It then polls ReadBthMessages until a reply callback clears
 * ResponseWait or cancellation is pending. ReadBthMessages fills BthPacking's queue and hands one
 * command per call to DataFromBtDevice, which routes it by payload kind, and file replies by
 * command id, to the callback in the matching Action property, each guarded by its own lock. A
 * timeout cancels the work and clears the wait flag; disposal cancels and detaches the callbacks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Edes.Output;
using Timer = System.Timers.Timer;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthIOWorker : ObvonoBackgroundWorker
    {
        #region Fields

        private bool _disposed;
        /// <summary>
        /// Largest number of ids per bulk request; subclasses cap batch sizes with it.
        /// </summary>
        protected const int MaxBulkCount = 31;
        protected const int MaxFileAcceessBufferSize = 256;
        /// <summary>
        /// Milliseconds slept between polls of the input stream and between checks for a writable
        /// socket.
        /// </summary>
        protected const int ReadPeriod = 40;
        protected const int DelayBetweenBulk = 50;
        /// <summary>
        /// Incremented before each packet is serialized, so the first packet carries 1; it advances
        /// even when the write then fails.
        /// </summary>
        protected uint SequenzeNumber;

        /// <summary>
        /// One-shot timer; once it fires the field is set to null, after which the ?. calls on it
        /// do nothing.
        /// </summary>
        protected Timer TimeoutTimer;

        #endregion

        #region Properties

        /// <summary>
        /// Read by the base constructor, so an override runs before the subclass constructor body
        /// and cannot rely on fields set there.
        /// </summary>
        protected virtual int AccessoryTimeoutMS => 12000;

        /// <summary>
        /// Each lock guards one callback property, both while the callback runs and when it is
        /// cleared.
        /// </summary>
        protected readonly object ActionFileCloseResponseLock = new object();
        protected readonly object ActionFileIOResponseLock = new object();
        protected readonly object ActionFileOpenResponseLock = new object();
        protected readonly object ActionFileReadResponseLock = new object();
        protected readonly object ActionFileWriteResponseLock = new object();
        protected readonly object ActionGobexbinRecLock = new object();
        protected readonly object ActionGobexBulkRecLock = new object();
        protected readonly object ActionGobexRecLock = new object();

        /// <summary>
        /// Parses the input stream into commands queued in RxItems.
        /// </summary>
        protected BluetoothPacking BthPacking = new BluetoothPacking();
        /// <summary>
        /// Shared by the worker thread, the reply callbacks and the timer thread; true while a
        /// reply is awaited. Because it starts true, a wait loop entered before any reply blocks
        /// until a reply or the timeout.
        /// </summary>
        protected bool ResponseWait = true;

        protected BackgroundBthIOWorker(IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream)
        {
            RunWorkerCompleted += WeAreDoneInternal;
            WorkerSupportsCancellation = true;

            BthComInStream = bluetoothInStream;
            BthComOutStream = bluetoothOutStream;
            // AutoReset false makes the timer fire once; it starts here, so the timeout window
            // opens at construction, before the work body runs.
            TimeoutTimer = new Timer(AccessoryTimeoutMS) { AutoReset = false };
            TimeoutTimer.Start();
            TimeoutTimer.Elapsed += ResponseTimedOut;

            // Logs a warning when the _instance counter is already non-zero, then increments it.
            if (_instance != 0)
            {
                ObvonoLogger.Log.Warn($"Possible synchronization issue! Instance Nummer: {_instance}");
            }
            _instance++;
        }

        private void WeAreDoneInternal(object sender, RunWorkerCompletedEventArgs e) { }

        protected IObvonoStream BthComInStream { get; set; }
        protected IObvonoStream BthComOutStream { get; set; }

        protected Action<x1bthcommands.X1FileTrans> ActionFileReadResponse { get; set; }
        protected Action<x1bthcommands.X1FileTrans> ActionFileOpenResponse { get; set; }
        protected Action<x1bthcommands.X1FileTrans> ActionFileCloseResponse { get; set; }
        protected Action<x1bthcommands.X1FileTrans> ActionFileIOResponse { get; set; }
        protected Action<x1bthcommands.X1FileTrans> ActionFileWriteResponse { get; set; }
        protected Action<x1bthcommands.X1GobexBin> ActionGobexbinRec { get; set; }
        protected Action<x1bthcommands.X1GobexBulk> ActionGobexBulkRec { get; set; }
        protected Action<x1bthcommands.X1Gobex> ActionGobexRec { get; set; }

        #endregion

        #region Events

        public event EventHandler<string> FatalError;

        #endregion

        #region IDisposable Support

        ~BackgroundBthIOWorker()
        {
            // The finalizer path still cancels and detaches callbacks but leaves the timer and
            // packer alone.
            Dispose(false);
        }

        #endregion

        #region Multithreading Signals

        /// <summary>
        /// Stop then Start restarts the full interval, so each send or accepted message grants
        /// another AccessoryTimeoutMS.
        /// </summary>
        protected void ResetTimeoutTimer()
        {
            TimeoutTimer?.Stop();
            TimeoutTimer?.Start();
        }

        /// <summary>
        /// Runs on a timer thread; cancelling and clearing ResponseWait lets the wait loops on the
        /// worker thread exit.
        /// </summary>
        private void ResponseTimedOut(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                ObvonoLogger.Log.Warn("Response timed out of: " + GetType().FullName);
                CancelAsync();
                ResponseWait = false;
            }
            finally
            {
                if (!(sender is Timer)) ObvonoLogger.Log.Warn("Timer is null!");
                // The field is cleared only if it still holds the timer that fired, which is then
                // disposed; later resets find null and do nothing, so a timeout is final for this
                // worker.
                Interlocked.CompareExchange(ref TimeoutTimer, null, sender as Timer);
                (sender as Timer)?.Dispose();
            }
        }

        #endregion

        public override void Dispose()
        {
            base.Dispose();
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // A second call does nothing. The timer and packer are released only from Dispose(),
            // not from the finalizer.
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    TimeoutTimer?.Dispose();
                    TimeoutTimer = null;

                    BthPacking?.Dispose(true);
                    BthPacking = null;
                }

                CancelAsync();

                // Each callback is cleared under its lock, so a callback already running finishes
                // before it is detached.
                lock (ActionGobexRecLock) ActionGobexRec = null;
                lock (ActionGobexBulkRecLock) ActionGobexBulkRec = null;
                lock (ActionGobexbinRecLock) ActionGobexbinRec = null;
                lock (ActionFileWriteResponseLock) ActionFileWriteResponse = null;
                lock (ActionFileReadResponseLock) ActionFileReadResponse = null;
                lock (ActionFileOpenResponseLock) ActionFileOpenResponse = null;
                lock (ActionFileCloseResponseLock) ActionFileCloseResponse = null;
            }
        }

        public override void CancelAsync()
        {
            base.CancelAsync();
        }

        #region read messages

        /// <summary>
        /// Called repeatedly by wait loops; each call reads what is available and dispatches at
        /// most one queued command, leaving the rest for later calls. stateInfo, when given, must
        /// be an AutoResetEvent; it is reset on entry and set when the call finishes or the read
        /// fails.
        /// </summary>
        protected void ReadBthMessages(object stateInfo, [System.Runtime.CompilerServices.CallerMemberName] string caller = null)
        {
            AutoResetEvent readCanceled = (AutoResetEvent)stateInfo;
            readCanceled?.Reset();

            if (BthComInStream != null)
            {
                var comInStream = BthComInStream.GetClientStream();
                if (BthPacking != null && comInStream != null && comInStream.CanRead && !CancellationPending)
                {
                    try
                    {
                        // When the first read returns 0 and the stream is still readable, one more
                        // read is tried.
                        if (BthPacking.ReadFromStream(BthComInStream) == 0 && comInStream.CanRead)
                            BthPacking.ReadFromStream(BthComInStream);
                    }
                    catch (Exception e)
                    {
                        // A read failure cancels the work, signals the event and raises FatalError
                        // with the message; nothing is dispatched on this call.
                        ObvonoLogger.Log.Error(e);
                        CancelAsync();
                        readCanceled?.Set();

                        OnFatalError(e.Message);
                        return;
                    }
                }

                try
                {
                    if (BthPacking != null && BthPacking.RxItems.Count > 0)
                    {
                        var command = BthPacking.RxItems.Dequeue();
                        DataFromBtDevice(command);
                    }
                }
                catch (Exception exception)
                {
                    // Dispatch errors are logged and rethrown to the polling caller, and the event
                    // is not set.
                    ObvonoLogger.Log.Error<Exception>(exception);
                    throw;
                }
            }
            readCanceled?.Set();
        }
        #endregion

        private void DataFromBtDevice(BthProtobufCmdV0 command)
        {
            //Eingehende Daten müssen verarbeitet werden! Parameter aktienieren, etc.
            if (command == null || _disposed || CancellationPending) return;

            // Any accepted message restarts the timeout, whether or not a callback takes it.
            ResetTimeoutTimer();
            // Only the first non-null part is routed, in the order filetrans, gobexbulk, gobexbin,
            // gobex.
            if (command.PbCmd.filetrans != null)
            {
                DoFileAccessResponse(command.PbCmd.filetrans);
            }
            else if (command.PbCmd.gobexbulk != null)
            {
                // The bulk callback stays set after use because one bulk read gets several
                // replies; the gobexbin and gobex callbacks below are cleared after one reply.
                if (ActionGobexBulkRec != null)
                {
                    lock (ActionGobexBulkRecLock) ActionGobexBulkRec.Invoke(command.PbCmd.gobexbulk);
                }
            }
            else if (command.PbCmd.gobexbin != null)
            {
                if (ActionGobexbinRec != null)
                {
                    lock (ActionGobexbinRecLock)
                    {
                        ActionGobexbinRec.Invoke(command.PbCmd.gobexbin);
                        ActionGobexbinRec = null;
                    }
                }
            }
            else if (command.PbCmd.gobex != null)
            {
                if (ActionGobexRec != null)
                {
                    lock (ActionGobexRecLock)
                    {
                        ActionGobexRec.Invoke(command.PbCmd.gobex);
                        ActionGobexRec = null;
                    }
                }
            }
        }

        /// <summary>
        /// Routes a file reply by its command id to the matching one-shot callback. The delete,
        /// directory, sector and continue-path commands share the single IO callback.
        /// </summary>
        private void DoFileAccessResponse(x1bthcommands.X1FileTrans fileTrans)
        {
            switch ((EFiletransferCommand)fileTrans.ftcmd_guid)
            {
                case EFiletransferCommand.CLOSE:
                    if (ActionFileCloseResponse != null)
                    {
                        lock (ActionFileCloseResponseLock)
                        {
                            ActionFileCloseResponse.Invoke(fileTrans);
                            ActionFileCloseResponse = null;
                        }
                    }
                    break;

                case EFiletransferCommand.OPEN:
                    if (ActionFileOpenResponse != null)
                    {
                        lock (ActionFileOpenResponseLock)
                        {
                            ActionFileOpenResponse.Invoke(fileTrans);
                            ActionFileOpenResponse = null;
                        }
                    }
                    break;

                case EFiletransferCommand.READ:
                    if (ActionFileReadResponse != null)
                    {
                        lock (ActionFileReadResponseLock)
                        {
                            ActionFileReadResponse.Invoke(fileTrans);
                            ActionFileReadResponse = null;
                        }
                    }
                    break;

                case EFiletransferCommand.WRITE:
                    if (ActionFileWriteResponse != null)
                    {
                        lock (ActionFileWriteResponseLock)
                        {
                            ActionFileWriteResponse.Invoke(fileTrans);
                            ActionFileWriteResponse = null;
                        }
                    }
                    break;

                case EFiletransferCommand.EE_FILETRANSFER_COMMAND_FILE_DELETE:
                case EFiletransferCommand.EE_FILETRANSFER_COMMAND_MAKE_DIRECTORY:
                case EFiletransferCommand.EE_FILETRANSFER_COMMAND_REMOVE_DIRECTORY:
                case EFiletransferCommand.EE_FILETRANSFER_COMMAND_IS_EXISTING:
                case EFiletransferCommand.SECTOR_READ:
                case EFiletransferCommand.SECTOR_WRITE:
                case EFiletransferCommand.SECTOR_READ_CRC:
                case EFiletransferCommand.SECTOR_READ_RAW:
                case EFiletransferCommand.SECTOR_WRITE_RAW:
                case EFiletransferCommand.CONTINUE_PATH:
                    if (ActionFileIOResponse != null)
                    {
                        lock (ActionFileIOResponseLock)
                        {
                            ActionFileIOResponse.Invoke(fileTrans);
                            ActionFileIOResponse = null;
                        }
                    }
                    break;

                // Unknown ids are only logged, so a waiter keeps waiting for another reply or the
                // timeout.
                default:
                    ObvonoLogger.Log.Warn($"Command unsupported! Command Guid: {fileTrans.ftcmd_guid}");
                    break;
            }
        }

        /// <summary>
        /// Returns true only for code 0; other codes are logged as warnings with additionalInfo,
        /// and unknown ones also as an error with the Guids enum name for that number, if any.
        /// Example: 5 logs busy and returns false.
        /// </summary>
        protected bool FileAccessErrorCode(uint errorCode, string callerName = null, string additionalInfo = null)
        {
            bool result = false;

            switch (errorCode)
            {
                case 0:
                    result = true;
                    break;

                case 5:
                    ObvonoLogger.Log.Warn("FileAccess - Access busy! " + additionalInfo);
                    break;

                case 4:
                    ObvonoLogger.Log.Warn("FileAccess - Fatal Error! " + additionalInfo);
                    break;

                case 1:
                    ObvonoLogger.Log.Warn("FileAccess - File not found! " + additionalInfo);
                    break;

                case 2:
                    ObvonoLogger.Log.Warn("FileAccess - error file size! " + additionalInfo);
                    break;

                case 3:
                    ObvonoLogger.Log.Warn("FileAccess - Invalid handle! " + additionalInfo);
                    break;

                default:
                    ObvonoLogger.Log.Warn("FileAccess - Unknown Error! " + additionalInfo);
                    ObvonoLogger.Log.Error($"Error Code: {errorCode} - {System.Enum.GetName(typeof(Guids), errorCode)}");
                    break;
            }
            return result;
        }

        #region send messages

        /// <summary>
        /// ResponseWait is set and the timeout restarted before sending, so the caller waits for a
        /// reply or the timeout even when this returns false.
        /// </summary>
        protected bool SendProtoCommand(x1bthcommands.X1Payload protoCommand)
        {
            bool result = false;

            ResponseWait = true;
            ResetTimeoutTimer();
            try
            {
                byte[] package = BluetoothPacking.Serialize(protoCommand, SequenzeNumber += 1, 0);

                var socketWriteStream = BthComOutStream.GetClientStream();
                if (socketWriteStream == null) return false;

                try
                {
                    // Streams without write timeouts throw here; the send goes on without one.
                    socketWriteStream.WriteTimeout = 300;
                }
                catch (Exception)
                {
                    // ignored
                }

                // Waits in ReadPeriod steps, logging each time, until the stream can be written or
                // the work is cancelled.
                while (!socketWriteStream.CanWrite && !CancellationPending)
                {
                    Thread.Sleep(ReadPeriod);
                    ObvonoLogger.Log.Warn("Can not Send packet to device! Socket is not ready to write.");
                }

                if (!CancellationPending)
                {
                    socketWriteStream.Write(package, 0, package.Length);
                    socketWriteStream.Flush();
                    result = true;
                }
                else
                {
                    ObvonoLogger.Log.Trace($"Is cancellation pending: {CancellationPending}");
                }
            }
            catch (Exception ex)
            {
                // Serialization and write errors are logged and reported as false.
                ObvonoLogger.Log?.Error(ex, "Can not Send packet to device!");
            }
            return result;
        }
        #endregion

        #region FileAccess

        /// <summary>
        /// Sends a close request for handle and blocks until the reply callback clears
        /// ResponseWait, the timeout fires or the work is cancelled; it returns true in each case.
        /// </summary>
        protected bool CloseFile(uint handle)
        {
            x1bthcommands.X1Payload pulse = new x1bthcommands.X1Payload
            {
                filetrans = new x1bthcommands.X1FileTrans
                {
                    ftcmd_guid = (uint)EFiletransferCommand.CLOSE,
                    ftarg_guidSpecified = false,
                    filepathSpecified = false,
                    sector_dataSpecified = false,
                    handleSpecified = true,
                    handle = handle
                }
            };

            // Registered before sending so a fast reply finds its callback.
            ActionFileCloseResponse = OnCloseFileResponse;
            if (SendProtoCommand(pulse) && !CancellationPending)
            {
                ResponseWait = true;
                ResetTimeoutTimer();
            }
            // Polls every 25 ms, dispatching at most one message per pass.
            while (ResponseWait && !CancellationPending)
            {
                ObvonoLogger.Log.Trace($"Waiting {25}ms for respose close file");
                Thread.Sleep(25);
                // ReSharper disable once ExplicitCallerInfoArgument
                ReadBthMessages(null, "CloseFile");
            }
            // Clears the callback when no close reply came, so a late reply is not routed to it.
            lock (ActionFileCloseResponseLock)
            {
                if (ActionFileCloseResponse != null) ActionFileCloseResponse = null;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Virtual so subclasses can react before or instead of raising FatalError.
        /// </summary>
        protected virtual void OnFatalError(string e)
        {
            FatalError?.Invoke(this, e);
        }

        /// <summary>
        /// Runs inside the dispatch's lock on ActionFileCloseResponseLock; taking it again is
        /// allowed on the same thread. Every branch clears ResponseWait and stops the timer, so any
        /// reply ends CloseFile's wait; error codes are only logged.
        /// </summary>
        private void OnCloseFileResponse(x1bthcommands.X1FileTrans file)
        {
            ObvonoLogger.Log.Trace("Got callback close file.");
            lock (ActionFileCloseResponseLock)
            {
                if (file.ftcmd_guid == 2)
                {
                    if (file.error_codeSpecified
                        && FileAccessErrorCode(file.error_code, nameof(CloseFile)) == false)
                    {
                        ResponseWait = false;
                        TimeoutTimer?.Stop();
                        return;
                    }
                }
                else
                {
                    ObvonoLogger.Log.Warn($"Wrong command response! Command Guid: {file.ftcmd_guid}");
                }
                ResponseWait = false;
                TimeoutTimer?.Stop();
            }
        }
    }
}
