/*
 * Reads the current values of a list of parameter ids from a Bluetooth device in bulk and returns
 * them as an id-to-bytes dictionary. The work body splits the ids into requests of at most
 * min(maxPacketSize, 31) ids. After each send it polls the input stream until the reply handler
 * clears ResponseWait or cancellation is pending. Replies reach DoSetGobexValuesBulk through the
 * base class dispatch; it overwrites entries in the shared _monitors list and reports progress.
 * When the batches are done or cancelled, the handler is detached under its lock, and the list
 * without dev_t and dev_id entries becomes the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthBulkReadWorker : BackgroundBthIOWorker
    {
        /// <summary>
        /// Shared between the worker thread and the reply handler: it holds the requested ids on
        /// entry and receives values as replies arrive. Both constructors keep the caller's list
        /// reference.
        /// </summary>
        private List<KeyValueObject> _monitors;
        private readonly int _maxPacketSize;
        /// <summary>
        /// Copied into the MonitorBulk field of each bulk request.
        /// </summary>
        private readonly bool _isMonitor;

        /// <summary>
        /// Number of ids requested in this run, the denominator for the progress percentage.
        /// </summary>
        private int _parametersTotal;
        /// <summary>
        /// Running count of ids received over all replies.
        /// </summary>
        private int _progress;
        #region Constructor
        /// <summary>
        /// Sets the bulk read as the work body and the bulk reply handler as the callback the base
        /// class invokes for incoming bulk replies.
        /// </summary>
        public BackgroundBthBulkReadWorker(List<KeyValueObject> objects, IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream, int maxPacketSize, bool isMonitor)
        : base(bluetoothInStream, bluetoothOutStream)
        {
            _progress = 0;
            _monitors = objects;
            _maxPacketSize = maxPacketSize;
            _isMonitor = isMonitor;

            DoWork = DoReadAllParamValues_Runner;
            ActionGobexBulkRec = DoSetGobexValuesBulk;
        }

        /// <summary>
        /// Same as the other constructor, but one stream carries both directions.
        /// </summary>
        public BackgroundBthBulkReadWorker(List<KeyValueObject> objects, IObvonoStream bluetoothStream, int maxPacketSize, bool isMonitor)
            : base(bluetoothStream, bluetoothStream)
        {
            _progress = 0;
            _monitors = objects;
            _maxPacketSize = maxPacketSize;
            _isMonitor = isMonitor;

            DoWork = DoReadAllParamValues_Runner;
            ActionGobexBulkRec = DoSetGobexValuesBulk;
        }
        #endregion

        #region IDisposable Support

        /// <summary>
        /// Dropping the list makes a reply handled after disposal skip the merge on its null check.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            _monitors = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Base disposal runs first; it cancels the work and clears the reply callback before
            // the list reference is dropped.
            Dispose(true);
        }

        #endregion

        #region Polling

        private void DoReadAllParamValues_Runner(object sender, DoWorkEventArgs e)
        {         
            // Stays the result when the list is null.
            e.Result = new Dictionary<uint, byte[]>();
            // The base class starts with ResponseWait true; clearing it lets the first pass of the
            // batch loop send without waiting.
            ResponseWait = false;
            // Template request holding every id; each batch copies its header fields and a slice
            // of its id list.
            x1bthcommands.X1Payload pulse = new x1bthcommands.X1Payload
            {
                gobexbulk = new x1bthcommands.X1GobexBulk
                {
                    error_codeSpecified = false,
                    MonitorBulk = _isMonitor,
                    MonitorBulkSpecified = true
                }
            };

            if (_monitors != null && _monitors.Count > 0)
            {
                foreach (var keyValue in _monitors)
                {
                    pulse.gobexbulk.guidlist.Add(keyValue.Key);
                }
                pulse.gobexbulk.simple_vals.Clear();
                _parametersTotal = pulse.gobexbulk.guidlist.Count;

                //START Send 31 parameter requests in a packet (protobuf-limit)
                int maxPacket = (int)Math.Min(_maxPacketSize, MaxBulkCount);

                // req is the size of the batch just sent, so i advances to the first unsent id.
                int req = 0;
                for (int i = 0; i < _parametersTotal; i += req)
                {
                    // Wait for the response to the previous request
                    while (ResponseWait && !CancellationPending)
                    {
                        Thread.Sleep(ReadPeriod);
                        ReadBthMessages(null);
                    }

                    // Remaining batches are not sent; the result below still holds whatever values
                    // arrived.
                    if (CancellationPending)
                        break;

                    x1bthcommands.X1Payload subReq = new x1bthcommands.X1Payload
                    {
                        gobexbulk = new x1bthcommands.X1GobexBulk
                        {
                            error_code = pulse.gobexbulk.error_code,
                            error_codeSpecified = pulse.gobexbulk.error_codeSpecified,
                            MonitorBulk = pulse.gobexbulk.MonitorBulk,
                            MonitorBulkSpecified = pulse.gobexbulk.MonitorBulk
                        }
                    };
                    // Example: 70 ids with maxPacket 31 give batches of 31, 31 and 8, unless the
                    // held-back rule below shortens one.
                    req = pulse.gobexbulk.guidlist.Count > i + maxPacket
                        ? maxPacket
                        : pulse.gobexbulk.guidlist.Count - i;

                    // When the last id of a batch is dev_t or dev_id, it is held back to start the
                    // next batch, so such an id ends a request only when it is alone in it. A batch
                    // holding only that id is sent as it is, so the loop always advances.
                    if (req > 1 && MonitorUtilities.GuidInMonitorValueStreamIsDevtOrDevId(pulse.gobexbulk.guidlist[i + req - 1]))
                        --req;

                    // Example: with maxPacket 31 and dev_t at index 30, this batch sends indexes 0
                    // to 29 and the next starts at 30.
                    subReq.gobexbulk.guidlist.AddRange(pulse.gobexbulk.guidlist.GetRange(i, req));
                    // SendProtoCommand already sets ResponseWait and restarts the timeout, even
                    // when the send fails, so a failed send keeps the next wait loop running until
                    // a reply or the timeout.
                    SendProtoCommand(subReq);
                    ResponseWait = true;
                    ResetTimeoutTimer();
                }

                // Wait for the response to the last request
                while (ResponseWait && !CancellationPending)
                {
                    Thread.Sleep(ReadPeriod);
                    ReadBthMessages(null);
                }
            }
            //END send  31 parameter requests in a packet

            if (ActionGobexBulkRec != null)
            {
                // Same lock the handler holds while merging, so a merge in progress finishes
                // before the handler is detached.
                lock (ActionGobexBulkRecLock)
                {
                    ActionGobexBulkRec = null;
                }
            }

            // Ids never answered keep the values the caller supplied; ToDictionary throws if the
            // list holds a key twice.
            if (_monitors != null)
                e.Result = new Dictionary<uint, byte[]>(_monitors.Where(keypair =>
                {
                    //filter dev_id und dev_t
                    return !MonitorUtilities.GuidInMonitorValueStreamIsDevtOrDevId(keypair.Key);
                }).ToDictionary(x => x.Key, x => x.Value));
        }
        #endregion

        #region receiver delegate

        /// <summary>
        /// Runs on the thread that called ReadBthMessages, inside the dispatch's lock; taking the
        /// same lock again is allowed on that thread.
        /// </summary>
        private void DoSetGobexValuesBulk(x1bthcommands.X1GobexBulk gobexBulk)
        {
            lock (ActionGobexBulkRecLock)
            {
                try
                {
                    // Reply ids other than 0, dev_t and dev_id are paired by position with
                    // simple_vals turned into bytes; Zip stops at the shorter list, and an id
                    // repeated in one reply makes ToDictionary throw.
                    if (_monitors != null)
                    {
                        //START Parameter values from device
                        foreach (var receivedKeyValue in gobexBulk.guidlist.Where(parGuid =>
                        {
                            //filter dev_id und dev_t
                            if (MonitorUtilities.GuidInMonitorValueStreamIsDevtOrDevId(parGuid) || parGuid == 0)
                                return false;

                            return true;
                        }).ToList().Zip(gobexBulk.simple_vals.ToList().Select(BitConverter.GetBytes),
                            (k, v) => new { k, v }).ToDictionary(x => x.k, x => x.v))
                        {
                            // Remove then add leaves a single entry for each answered id.
                            _monitors.RemoveAll(keyObject => keyObject.Key == receivedKeyValue.Key);
                            _monitors.Add(new KeyValueObject() { Key = receivedKeyValue.Key, Value = receivedKeyValue.Value });
                        }

                        if (WorkerReportsProgress)
                        {
                            // Counts every id in the reply, dev_t and dev_id included. Example: 62
                            // requested ids and a first reply of 31 ids give 31 / 0.62 = 50
                            // percent.
                            _progress += gobexBulk.guidlist.Count;
                            ReportProgress((int)(_progress / (_parametersTotal / 100d)));
                        }
                        //END Parameter values from device
                    }
                    ResponseWait = false;
                    TimeoutTimer?.Stop();
                }
                catch (Exception e)
                {
                    // An exception skips the two lines above, so ResponseWait stays true and the
                    // worker keeps polling until another reply or the timeout.
                    ObvonoLogger.Log.Error(e);
                }
            }
        }
        #endregion
    }
}
