/*
 * Reads device values for a list of parameters over Bluetooth as a background worker. The runner,
 * set as DoWork, sends the parameters' guids in chunks of 31, each followed by one fixed extra
 * guid, and after each send polls the stream until the reply handler clears ResponseWait or a
 * cancellation is pending. Replies reach DoSetGobexValuesBulk through ActionGobexBulkRec, which
 * matches each returned guid to a parameter, stores its value in the monitor or data model and
 * reports progress. Both the handler and the runner's final detach take ActionGobexBulkRecLock,
 * and the worker's result is its copy of the parameter list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthBulkRead : BackgroundBthIOWorker
    {
        /// <summary>
        /// Copy of the caller's list, so later changes to that list don't change which parameters
        /// are filled or returned.
        /// </summary>
        private readonly List<BaseParameter> _parameters;
        /// <summary>
        /// Guid count used as the denominator when progress is turned into a percentage.
        /// </summary>
        private int _parametersTotal;
        /// <summary>
        /// Running total of guids in the replies handled so far.
        /// </summary>
        private int _progress;

        public BackgroundBthBulkRead(List<BaseParameter> parameters, IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream)
            : base(bluetoothInStream, bluetoothOutStream)
        {
            // Both stream constructors copy the list and wire the same runner and reply handler.
            _parameters = new List<BaseParameter>();
            _parameters.AddRange(parameters);
            _progress = 0;

            DoWork = DoReadAllParamValues_RunnerAsync;
            ActionGobexBulkRec = DoSetGobexValuesBulk;
        }

        public BackgroundBthBulkRead(List<BaseParameter> parameters, ObvonoStream<Stream> bluetoothStream)
            : base(bluetoothStream, bluetoothStream)
        {
            _parameters = new List<BaseParameter>();
            _parameters.AddRange(parameters);
            _progress = 0;

            DoWork = DoReadAllParamValues_RunnerAsync;
            ActionGobexBulkRec = DoSetGobexValuesBulk;
        }

        /// <summary>
        /// Uses one stream for both input and output.
        /// </summary>
        public BackgroundBthBulkRead(List<BaseParameter> parameters, IObvonoStream bluetoothStream)
            : this(parameters, bluetoothStream, bluetoothStream)
        {
        }

        ~BackgroundBthBulkRead()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {}

        public override void Dispose()
        {
            base.Dispose();
            Dispose(true);
        }

        private void DoReadAllParamValues_RunnerAsync(object sender, DoWorkEventArgs e)
        {
            // Starts cleared, so with an empty parameter list no chunk is sent and nothing waits.
            ResponseWait = false;

            var protoCommand = new X1Payload {gobexbulk = new X1GobexBulk {error_codeSpecified = false}};
            protoCommand.gobexbulk.guidlist.AddRange(_parameters.Select(parameter => parameter.Guid));
            _parametersTotal = protoCommand.gobexbulk.guidlist.Count;

            // Chunks of 31: for 70 guids the loop sends 31 (index 0), 31 (index 31) and 8 (index
            // 62).
            for (int index = 0; index < protoCommand.gobexbulk.guidlist.Count; index += 31)
            {
                if (CancellationPending)
                {
                    break;
                }

                X1Payload protoCommand2 = new X1Payload {gobexbulk = new X1GobexBulk {error_code = protoCommand.gobexbulk.error_code, error_codeSpecified = protoCommand.gobexbulk.error_codeSpecified }};
                int count = protoCommand.gobexbulk.guidlist.Count > index+31 ? 31 : protoCommand.gobexbulk.guidlist.Count - index;
                protoCommand2.gobexbulk.guidlist.AddRange(protoCommand.gobexbulk.guidlist.GetRange(index, count));
                // Every chunk ends with this fixed guid after the parameter guids, so a full chunk
                // carries 32 entries.
                protoCommand2.gobexbulk.guidlist.Add(2179006470u);
                
                SendProtoCommand(protoCommand2);

                // The flag and the timeout timer are armed only after the send; the loop then
                // polls every 50 ms until the handler clears the flag.
                ResponseWait = true;
                ResetTimeoutTimer();

                while (ResponseWait && !CancellationPending)
                {
                    Thread.Sleep(50);
                    ReadBthMessages(null, "DoReadAllParamValues_RunnerAsync");
                }

                if (CancellationPending)
                {
                    break;
                }
            }

            while (ResponseWait && !CancellationPending)
            {
                Thread.Sleep(50);
                ReadBthMessages(null, "DoReadAllParamValues_RunnerAsync");
            }

            // Detached under the same lock the handler holds, so the handler can't be cleared
            // while a reply is being applied.
            if (ActionGobexBulkRec != null)
            {
                lock (ActionGobexBulkRecLock)
                {
                    ActionGobexBulkRec = null;
                }
            }

            e.Result = _parameters;
        }

        /// <summary>
        /// For each guid in the reply, the first parameter with that guid gets the value at the
        /// same position in simple_vals, turned into bytes by BitConverter; guids with no matching
        /// parameter are skipped. Progress example: 62 total, a reply with 31 guids gives 31 / 0.62
        /// = 50 percent.
        /// </summary>
        private void DoSetGobexValuesBulk(X1GobexBulk gobexBulk)
        {
            lock (ActionGobexBulkRecLock)
            {
                if (_parameters != null && _parameters.Count > 0)
                {
                    foreach ( var guid in gobexBulk.guidlist)
                    {
                        var parameter = _parameters.FirstOrDefault(p => p.Guid == guid);

                        if (parameter != null)
                        {
                            // IndexOf returns the first position, so a guid listed twice in a
                            // reply always takes the value at its first position.
                            SetGobexValue(parameter, BitConverter.GetBytes(gobexBulk.simple_vals[gobexBulk.guidlist.IndexOf(guid)]));
                        }
                    }
                    if (WorkerReportsProgress)
                    {
                        _progress += gobexBulk.guidlist.Count;
                        ReportProgress((int) (_progress/(_parametersTotal/100.0)));
                    }
                }

                // Cleared even when the parameter list is empty, so the runner stops waiting for
                // this chunk.
                ResponseWait = false;
                TimeoutTimer?.Stop();
            }
        }

        /// <summary>
        /// Monitor values go to MonitorRoot; every other parameter goes to ModelRoot.
        /// </summary>
        private void SetGobexValue(BaseParameter baseParameter, byte[] value)
        {
            if (baseParameter is BaseMonitorValue)
            {
                MonitorRoot.SetMonitorValue(baseParameter, value);
            }
            else
            {
                ModelRoot.SetGobexValue(baseParameter, value);
            }
        }
    }
}
