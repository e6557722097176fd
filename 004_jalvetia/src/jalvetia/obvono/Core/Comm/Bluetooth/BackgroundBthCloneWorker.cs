/*
 * Sends the data model's current values for a chosen set of guids to the device and checks the
 * echoed replies. The runner walks every functional block, including each block held in a block
 * array, and collects non-string parameters whose guid is in Guids, then sends them in chunks of
 * 31. It doesn't wait right after each send; it waits for the previous reply at the start of the
 * next chunk and once more after the loop. WriteGobexValuesBulkDone, registered as
 * ActionGobexBulkRec, reports progress and cancels the worker when a reply holds a guid outside
 * Guids or a value that differs from the data model. The result is the data model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthCloneWorker : BackgroundBthIOWorker
    {
        private int _parametersTotal;
        private int _progress;

        /// <summary>
        /// Guids allowed for cloning; while null nothing is collected, and the single-stream
        /// constructor leaves it null.
        /// </summary>
        public List<uint> Guids { get; set; }
        private ModelRoot DataModel { get; set; }

        public BackgroundBthCloneWorker(ModelRoot dataModel, List<uint> guids, IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream)
            : base(bluetoothInStream, bluetoothOutStream)
        {
            _progress = 0;
            DataModel = dataModel;
            Guids = guids;

            DoWork = WriteAllParamValuesRunner;
            ActionGobexBulkRec = WriteGobexValuesBulkDone;
        }

        public BackgroundBthCloneWorker(ModelRoot dataModel, IObvonoStream bluetoothStream)
            : base(bluetoothStream, bluetoothStream)
        {
            _progress = 0;
            DataModel = dataModel;

            DoWork = WriteAllParamValuesRunner;
            ActionGobexBulkRec = WriteGobexValuesBulkDone;
        }

        ~BackgroundBthCloneWorker()
        {
            Dispose(false);
        }

        protected void Dispose(bool disposing)
        {
            Guids?.Clear();
            Guids = null;
            DataModel = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            Dispose(true);
        }

        /// <summary>
        /// Progress is counted before validation, so a reply that triggers cancellation still
        /// advances it. Example: 62 total and a reply with 31 guids gives 50 percent.
        /// </summary>
        private void WriteGobexValuesBulkDone(X1GobexBulk gobexBulk)
        {
            if (WorkerReportsProgress)
            {
                _progress += gobexBulk.guidlist.Count;
                ReportProgress((int)(_progress / (_parametersTotal / 100.0)));
            }

            //validate guids and return values
            foreach (var guid in gobexBulk.guidlist)
            {
                // The first unknown guid requests cancellation and ends the check; the runner's
                // loops then stop at their next cancellation check.
                if (!Guids.Contains(guid))
                {
                    ObvonoLogger.Log.Debug($"Cloning Response - Unknown GUID {guid}");
                    CancelAsync();
                    break;
                }

                // IndexOf gives the first position, so a repeated guid is always compared against
                // its first value.
                var index = gobexBulk.guidlist.IndexOf(guid);
                if (gobexBulk.simple_vals[index] != DataModel.GetSimpleParametersValue(guid))
                {
                    ObvonoLogger.Log.Debug($"Cloning Response - Guid Different {guid}");
                    CancelAsync();
                    break;
                }
            }
            // Cleared after validation, so the runner either moves to the next chunk or sees the
            // cancellation.
            ResponseWait = false;

            TimeoutTimer?.Stop();
        }

        private void WriteAllParamValuesRunner(object sender, DoWorkEventArgs e)
        {
            ResponseWait = false;

            var protoCommand = new X1Payload { gobexbulk = new X1GobexBulk { error_codeSpecified = false } };

            if (DataModel != null)
            {
                // Replaced before sending by the number of guids actually collected, so progress
                // counts only what is sent.
                _parametersTotal = DataModel.CountOfParams;
                //Collect Values
                foreach (var funcBlock in DataModel.FuncBlocksAndArraysByGuid)
                {
                    if (CancellationPending)
                    {
                        break;
                    }

                    // A block array holds several functional blocks by guid; each one's parameters
                    // are collected in turn.
                    if (funcBlock.Value is FunctionalBlockArray)
                    {
                        foreach (var x in ((FunctionalBlockArray)funcBlock.Value).FnBlocksByGuid)
                        {
                            if (CancellationPending)
                            {
                                break;
                            }

                            CollectToBulkFbParamValues(x.Value.ParamsByGuid, protoCommand);
                        }
                    }
                    else
                    {
                        // Entries that are not arrays are cast to FunctionalBlock; the cast throws
                        // for any other type.
                        var fblock = (FunctionalBlock)funcBlock.Value;
                        CollectToBulkFbParamValues(fblock.ParamsByGuid, protoCommand);
                    }
                }
            }

            //Send Bulk Values
            _parametersTotal = protoCommand.gobexbulk.guidlist.Count;
            for (int index = 0; index < protoCommand.gobexbulk.guidlist.Count; index += 31)
            {
                if (CancellationPending)
                {
                    break;
                }

                // Waits for the previous chunk's reply before building the next one.
                while (ResponseWait && !CancellationPending)
                {
                    Thread.Sleep(40);
                    ReadBthMessages(null, "WriteAllParamValuesRunner");
                }

                if (CancellationPending)
                {
                    break;
                }

                X1Payload protoCommand2 = new X1Payload { gobexbulk = new X1GobexBulk() };
                protoCommand2.gobexbulk.error_code = protoCommand.gobexbulk.error_code;
                protoCommand2.gobexbulk.error_codeSpecified = protoCommand.gobexbulk.error_codeSpecified;
                int count = protoCommand.gobexbulk.guidlist.Count > index + 31 ? 31 : protoCommand.gobexbulk.guidlist.Count - index;
                protoCommand2.gobexbulk.guidlist.AddRange(protoCommand.gobexbulk.guidlist.GetRange(index, count));
                protoCommand2.gobexbulk.simple_vals.AddRange(protoCommand.gobexbulk.simple_vals.GetRange(index, count));

                // The flag is set before sending and the timer is reset after it.
                ResponseWait = true;
                SendProtoCommand(protoCommand2);
                ResetTimeoutTimer();
            }

            // Waits for the reply to the last chunk sent.
            while (ResponseWait && !CancellationPending)
            {
                Thread.Sleep(40);
                ReadBthMessages(null, "WriteAllParamValuesRunner");
            }

            if (ActionGobexBulkRec != null)
            {
                lock (ActionGobexBulkRecLock)
                {
                    ActionGobexBulkRec = null;
                }
            }

            e.Result = DataModel;
        }

        /// <summary>
        /// Appends the guid and value of each non-string parameter whose guid is in Guids, keeping
        /// both lists aligned; returns false only for a null dictionary and true even if a
        /// cancellation stops it early.
        /// </summary>
        private bool CollectToBulkFbParamValues(Dictionary<uint, BaseParameter> padic, X1Payload protoCommand)
        {
            if (padic == null)
            {
                return false;
            }

            foreach (var p in padic)
            {
                if (CancellationPending)
                {
                    break;
                }

                var param = p.Value;

                if (Guids != null && Guids.Contains(param.Guid) && param.DataType != ParameterDataType.String)
                {
                    protoCommand.gobexbulk.guidlist.Add(param.Guid);
                    protoCommand.gobexbulk.simple_vals.Add((uint)param.GetValue());
                }
            }

            return true;
        }
    }
}
