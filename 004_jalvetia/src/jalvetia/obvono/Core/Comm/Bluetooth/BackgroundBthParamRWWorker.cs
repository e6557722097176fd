/*
 * Reads or writes one parameter's value over Bluetooth as a single gobex message on a background
 * worker. The constructor stores the parameter and direction and registers SetGobexValueForGuid as
 * the gobex receive handler and ReadWriteFbParamValueRunner as the work method. The runner sends a
 * read or write request built by ReadSimpleValue or WriteSimpleValue, then polls incoming messages
 * every 40 ms until the handler clears ResponseWait or cancellation is requested. The runner and
 * the handler share ResponseWait and the handler reference, which is guarded by
 * ActionGobexRecLock, and the runner hands the parameter back as its result.
 */
using System;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthParamRWWorker : BackgroundBthIOWorker
    {
        #region Properties
        /// <summary>
        /// The parameter whose value is read or written; it is set by the constructor and nulled by
        /// Dispose, so the runner copies it into a local before use.
        /// </summary>
        private BaseParameter Parameter { get; set; }
        /// <summary>
        /// True sends PendingWriteValue to the device; false only requests the current value. Both
        /// constructors default to true.
        /// </summary>
        private bool Write { get; set; }
        #endregion

        #region Constructor
        public BackgroundBthParamRWWorker(IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream,
                                          BaseParameter baseParameter, bool write = true)
            : base(bluetoothInStream, bluetoothOutStream)
        {
            Parameter = baseParameter;
            Write = write;
            ActionGobexRec = SetGobexValueForGuid;
            DoWork = ReadWriteFbParamValueRunner;
        }

        /// <summary>
        /// Single-stream form: the same stream is passed to the base as both input and output.
        /// </summary>
        public BackgroundBthParamRWWorker(IObvonoStream bluetoothStream,
                                          BaseParameter baseParameter, bool write = true)
            : base(bluetoothStream, bluetoothStream)
        {
            Parameter = baseParameter;
            Write = write;
            ActionGobexRec = SetGobexValueForGuid;
            DoWork = ReadWriteFbParamValueRunner;
        }
        #endregion

        #region Destructor
        /// <summary>
        /// The finalizer also clears Parameter and DoWork through Dispose(false), because the
        /// private Dispose ignores its flag.
        /// </summary>
        ~BackgroundBthParamRWWorker()
        {
            Dispose(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Handles received gobex data, sets value to specified parameter
        /// </summary>
        /// <param name="x1Gobex">received gobex data</param>
        private void SetGobexValueForGuid(X1Gobex x1Gobex)
        {
            // Taken under ActionGobexRecLock so the runner cannot clear the handler while a
            // message is being applied.
            lock (ActionGobexRecLock)
            {
                if (x1Gobex != null)
                {
                    // A null message, or one without simple_val, skips the value update but still
                    // falls through to clear ResponseWait, which ends the runner's wait.
                    if (x1Gobex.simple_valSpecified && Parameter != null)
                    {
                        if (Parameter != null && Parameter.Guid == x1Gobex.guid)
                        {
                            // Monitor values go to MonitorRoot and all other parameters go to
                            // ModelRoot; both receive simple_val as four bytes in BitConverter's
                            // machine byte order.
                            if (Parameter is BaseMonitorValue)
                            {
                                MonitorRoot.SetMonitorValue(Parameter, BitConverter.GetBytes(x1Gobex.simple_val));
                            }
                            else
                            {
                                ModelRoot.SetGobexValue(Parameter, BitConverter.GetBytes(x1Gobex.simple_val));
                            }
                        }
                        else
                        {
                            ObvonoLogger.Log.Warn(
                                string.Format("Issue in DoSetGobexValueForGuid! myParam.Guid = {0}, obj.guid = {1}",
                                              Parameter.Guid, x1Gobex.guid));
                            // A reply for another guid leaves ResponseWait set and the timer
                            // running, so the runner keeps waiting for the matching reply.
                            return;
                        }
                    }
                }
                ResponseWait = false;
                TimeoutTimer?.Stop();
            }
        }

        /// <summary>
        /// Runner method, used to Read or Write parameter value with gobex message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadWriteFbParamValueRunner(object sender, DoWorkEventArgs e)
        {
            var success = false;
            // Local copy, so a concurrent Dispose that nulls Parameter does not change the value
            // mid-run.
            var param = Parameter;
            if (param != null)
            {
                // A write is sent only when the parameter is also of the class matching its data
                // type; otherwise success stays false and the worker cancels. Reads need only the
                // guid.
                switch (param.DataType)
                {
                    case ParameterDataType.Int32:
                        if (Write)
                        {
                            if (param is Int32Parameter i32Parameter)
                            {
                                // PendingWriteValue is cast to uint to fit the message's
                                // simple_val field.
                                success = WriteSimpleValue(i32Parameter.Guid, (uint)i32Parameter.PendingWriteValue);
                            }
                        }
                        else
                        {
                            success = ReadSimpleValue(param.Guid);
                        }
                        break;
                    case ParameterDataType.Enum:
                        if (Write)
                        {
                            if (param is EnumParameter enumParameter)
                            {
                                success = WriteSimpleValue(enumParameter.Guid, enumParameter.PendingWriteValue);
                            }
                        }
                        else
                        {
                            success = ReadSimpleValue(param.Guid);
                        }
                        break;
                    case ParameterDataType.Float:
                        if (Write)
                        {
                            if (param is Float32Parameter float32Parameter)
                            {
                                success = WriteSimpleValue(float32Parameter.Guid, float32Parameter.PendingWriteValue);
                            }
                        }
                        else
                        {
                            success = ReadSimpleValue(param.Guid);
                        }
                        break;
                    // For any other data type nothing is sent, so success stays false and the
                    // worker cancels below.
                    default:
                        ObvonoLogger.Log.Warn("Unknown Data Type!");
                        break;
                }
                if (success)
                {
                    // Set only after a successful send; the handler clears it when the matching
                    // reply arrives.
                    ResponseWait = true;
                    ResetTimeoutTimer();

                    // The loop ends when SetGobexValueForGuid clears ResponseWait or cancellation
                    // is requested; ReadBthMessages is called on each pass to process incoming
                    // data.
                    while (ResponseWait && !CancellationPending)
                    {
                        Thread.Sleep(40);
                        ReadBthMessages(null, "ReadWriteFbParamValueRunner");
                    }
                }
                else
                {
                    ObvonoLogger.Log.Trace("Can not Send R/W command over Bluetooth!");
                    // A failed send cancels the worker, so the cancel state reported below is
                    // true.
                    CancelAsync();
                }

                e.Cancel = CancellationPending;
                // Cleared under the handler's lock, so it waits for any handler call in progress
                // to finish.
                if (ActionGobexRec != null)
                {
                    lock (ActionGobexRecLock)
                    {
                        ActionGobexRec = null;
                    }
                }
            }
            else
            {
                // With no parameter nothing is sent, and the run is reported as cancelled.
                e.Cancel = true;
                CancelAsync();
            }
            // Parameter is checked again because Dispose may have nulled it during the run.
            if (CancellationPending && Parameter != null)
            {
                ObvonoLogger.Log.Trace($"Cancelled Guid: {Parameter.Guid}");
            }
            //-> necessary for extended worker usability, adding event composition to main calling method. (promise response model)
            e.Result = Parameter;
        }

        #region Dispose
        /// <summary>
        /// Releases resources by the object.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Clears the parameter and the work method whatever the disposing flag is; the
            // runner's local copy keeps its own reference.
            Parameter = null;
            DoWork = null;
        }

        /// <summary>
        /// Releases resources by the object.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Dispose(true);
        }

        #endregion

        #region Proto editor alternative

        /// <summary>
        /// Writes specific value to device. 
        /// </summary>
        /// <param name="guid">parameter code</param>
        /// <param name="value">value to write</param>
        /// <returns>returns succесs of operation. True for all complete, False for operation fail</returns>
        private bool WriteSimpleValue(uint guid, uint value)
        {
            var protoCommand = new X1Payload();
            var success = false;
            // Returns false without sending if there is no output stream or cancellation is
            // pending. Only IOException is caught and logged; other exceptions from
            // SendProtoCommand reach the runner.
            if (BthComOutStream != null && !CancellationPending)
            {
                // Unlike the read request, simple_val is marked specified and carries the value.
                protoCommand.gobex = new X1Gobex {guid = guid, simple_valSpecified = true, simple_val = value, error_codeSpecified = false};

                try
                {
                    success = SendProtoCommand(protoCommand);
                }
                catch (IOException ex)
                {
                    ObvonoLogger.Log.Error(ex, $"Can not send WRITE command to device! Guid: {guid} Value: {value}");
                }
            }
            return success;
        }

        /// <summary>
        /// Reads value from device. 
        /// </summary>
        /// <param name="guid">parameter code</param>
        /// <returns>returns succесs of operation. True for all complete, False for operation fail</returns>
        private bool ReadSimpleValue(uint guid)
        {
            var protoCommand = new X1Payload();
            var success = false;
            if (CancellationPending) ObvonoLogger.Log.Trace($"Is canvelation panding: {CancellationPending}");
            if (BthComOutStream == null) ObvonoLogger.Log.Trace($"Is bluetooth stream NULL: {BthComOutStream == null}");
            
            // Uses the same guards as WriteSimpleValue; the two trace lines above only record
            // which guard blocked the send.
            if (BthComOutStream != null && !CancellationPending)
            {
                // A read request is the guid with simple_val left unspecified.
                protoCommand.gobex = new X1Gobex {guid = guid, simple_valSpecified = false, error_codeSpecified = false};

                try
                {
                    success = SendProtoCommand(protoCommand);
                }
                catch (IOException ex)
                {
                    ObvonoLogger.Log.Error(ex, $"Can not send READ command to device! Guid: {guid}");
                }
            }
            return success;
        }
        #endregion

        #endregion
    }
}
