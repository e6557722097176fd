/*
 * Writes a map of guid to value to the device over Bluetooth as a background worker. The runner
 * flattens the map into parallel guid and value lists, then for each chunk of 31 waits until the
 * previous reply has been handled, sends the chunk, arms the timeout timer and waits again.
 * SetGobexValuesBulk, registered as ActionGobexBulkRec, counts the acknowledged guids for
 * progress, stops the timer and clears ResponseWait 50 ms later through a delayed task. The
 * worker's result is the map that was passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthBulkWrite : BackgroundBthIOWorker
    {
        /// <summary>
        /// Held by reference rather than copied; Dispose sets it to null.
        /// </summary>
        private Dictionary<uint, uint> _values;
        private int _parametersTotal;
        private int _writtenParameters;

        public BackgroundBthBulkWrite(Dictionary<uint, uint> values, IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream)
            :base(bluetoothInStream, bluetoothOutStream)
        {
            _writtenParameters = 0;
            _values = values;

            DoWork = WriteAllParamValuesRunner;
            ActionGobexBulkRec = SetGobexValuesBulk;
        }

        /// <summary>
        /// Uses one stream for both input and output.
        /// </summary>
        public BackgroundBthBulkWrite(Dictionary<uint, uint> values, IObvonoStream bluetoothStream)
            : base(bluetoothStream, bluetoothStream)
        {
            _writtenParameters = 0;
            _values = values;

            DoWork = WriteAllParamValuesRunner;
            ActionGobexBulkRec = SetGobexValuesBulk;
        }

        protected void Dispose(bool disposing)
        {
           _values = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            Dispose(true);
        }

        private void WriteAllParamValuesRunner(object sender, DoWorkEventArgs e)
        {
            // Starts cleared, so the wait before the first chunk doesn't block.
            ResponseWait = false;

            var protoCommand = new X1Payload { gobexbulk = new X1GobexBulk {error_codeSpecified = false} };

            // An empty map skips all sending, and the result is the empty map itself.
            if (_values.Count > 0)
            {
                protoCommand.gobexbulk.simple_vals.Clear();
                // Guid and value are appended together, so position i in both lists belongs to the
                // same map entry.
                foreach (var value in _values)
                {
                    protoCommand.gobexbulk.guidlist.Add(value.Key);
                    protoCommand.gobexbulk.simple_vals.Add(value.Value);
                }

                _parametersTotal = protoCommand.gobexbulk.guidlist.Count;

                for (int index = 0; index < _parametersTotal; index += 31)
                {
                    if (CancellationPending)
                    {
                        break;
                    }

                    // Waits for the previous chunk's reply, including the handler's delayed
                    // clearing of the flag.
                    while (ResponseWait && !CancellationPending)
                    {
                        Thread.Sleep(40);
                        ReadBthMessages(null, "WriteAllParamValuesRunner");
                    }

                    if (CancellationPending)
                    {
                        break;
                    }

                    X1Payload protoCommand2 = new X1Payload { gobexbulk = new X1GobexBulk { error_code = protoCommand.gobexbulk.error_code, error_codeSpecified = protoCommand.gobexbulk.error_codeSpecified } };
                    // For 40 values this gives a chunk of 31 at index 0 and one of 9 at index 31.
                    int count = protoCommand.gobexbulk.guidlist.Count > index + 31 ? 31 : protoCommand.gobexbulk.guidlist.Count - index;
                    protoCommand2.gobexbulk.guidlist.AddRange(protoCommand.gobexbulk.guidlist.GetRange(index, count));
                    protoCommand2.gobexbulk.simple_vals.AddRange(protoCommand.gobexbulk.simple_vals.GetRange(index, count));

                    SendProtoCommand(protoCommand2);

                    ResponseWait = true;
                    ResetTimeoutTimer();

                    while (ResponseWait && !CancellationPending)
                    {
                        Thread.Sleep(40);
                        ReadBthMessages(null, "WriteAllParamValuesRunner");
                    }

                }

                while (ResponseWait && !CancellationPending)
                {
                    Thread.Sleep(40);
                    ReadBthMessages(null, "WriteAllParamValuesRunner");
                }

            }

            if (ActionGobexBulkRec != null)
            {
                lock (ActionGobexBulkRecLock)
                {
                    ActionGobexBulkRec = null;
                }
            }

            e.Result = _values;
        }

        private void SetGobexValuesBulk(X1GobexBulk gobexBulk)
        {
            lock (ActionGobexBulkRecLock)
            {
                try
                {
                    if (WorkerReportsProgress)
                    {
                        _writtenParameters += gobexBulk.guidlist.Count;
                        // Example: 40 total and a reply with 31 guids gives 31 / 0.4 = 77 percent
                        // after truncation.
                        ReportProgress((int)(_writtenParameters / (_parametersTotal / 100.0)));
                    }

                    // ResponseWait is cleared 50 ms later on a task, so the runner keeps polling
                    // for at least that long before sending the next chunk, while the timeout
                    // timer is stopped at once.
                    Task.Delay(50).ContinueWith(task => ResponseWait = false);

                    TimeoutTimer?.Stop();
                }
                catch (Exception e)
                {
                    // Exceptions are logged and not rethrown, so the runner keeps waiting on
                    // ResponseWait as it stands.
                    ObvonoLogger.Log.Error(e, "exception writing values bulk");
                }
            }
        }
    }
}
