using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Caching;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// The connection to a system over Bluetooth. Every job runs its worker on the connection's
    /// stream and waits for it; jobs run one at a time, since each worker reads the replies off the
    /// same stream. The radio is the function that opens the serial link to a device.
    /// </summary>
    public class BluetoothCommunication : ISystemCommunicationInterface
    {
        #region Fields

        private const int MaxBulkCount = 31;

        private readonly object _jobLock = new object();
        private readonly Func<BluetoothDeviceModel, Stream> _openLink;
        private readonly List<BluetoothDeviceModel> _pairedDevices;
        private ObvonoStream<Stream> _stream;
        private ProgressChangedEventHandler _progress;

        #endregion

        #region Constructor

        /// <param name="openLink">opens the serial link to a device and returns its stream.</param>
        /// <param name="pairedDevices">the devices paired with this computer.</param>
        public BluetoothCommunication(Func<BluetoothDeviceModel, Stream> openLink, IEnumerable<BluetoothDeviceModel> pairedDevices)
        {
            _openLink = openLink;
            _pairedDevices = pairedDevices.ToList();
        }

        #endregion

        #region Connection

        /// <summary>
        /// The device of the open connection, else null.
        /// </summary>
        public BluetoothDeviceModel Device { get; private set; }

        public void Connect(BluetoothDeviceModel device)
        {
            Close();
            _stream = new ObvonoStream<Stream>(_openLink(device));
            Device = device;
        }

        public bool Disconnect()
        {
            Device = null;
            return Close();
        }

        /// <summary>
        /// Closes the stream; a worker still reading it fails and is cancelled.
        /// </summary>
        public bool Close()
        {
            ObvonoStream<Stream> stream = _stream;
            _stream = null;
            stream?.GetClientStream().Dispose();
            return stream != null;
        }

        public bool IsConnected()
        {
            return _stream != null;
        }

        /// <summary>
        /// There is no accessory picker here: nothing is shown.
        /// </summary>
        public bool DisplayAccessoryPicker()
        {
            return false;
        }

        public List<BluetoothDeviceModel> EnumerateDevices(bool showAccessoryPicker = false, string protocolName = "")
        {
            if (showAccessoryPicker) DisplayAccessoryPicker();
            return EnumeratePairedDevices(protocolName);
        }

        /// <summary>
        /// The paired devices carry no protocol names, so protocolName selects nothing.
        /// </summary>
        public List<BluetoothDeviceModel> EnumeratePairedDevices(string protocolName = "")
        {
            return _pairedDevices.ToList();
        }

        #endregion

        #region Parameters

        public BaseParameter ReadParam(BaseParameter baseParameter, ProgressChangedEventHandler progress)
        {
            return Run(new BackgroundBthParamRWWorker(Stream(), baseParameter, false), progress, null, out object result) ? (BaseParameter)result : null;
        }

        public bool SendParam(BaseParameter param, ProgressChangedEventHandler progress)
        {
            return Run(new BackgroundBthParamRWWorker(Stream(), param), progress, null, out _);
        }

        public List<BaseParameter> ReadParamsBulk(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress)
        {
            return Run(new BackgroundBthBulkRead(baseParameters, Stream()), progress, null, out object result) ? (List<BaseParameter>)result : null;
        }

        public ModelRoot SyncAccessory(ModelRoot model, ProgressChangedEventHandler progress)
        {
            return Run(new BackgroundBthSyncWorker(model, Stream()), progress, null, out object result) ? (ModelRoot)result : null;
        }

        /// <summary>
        /// Writes the model's values of the given GUIDs; false when the device echoed another value.
        /// </summary>
        public bool SendModelRoot(ModelRoot model, ProgressChangedEventHandler progress, List<uint> guids)
        {
            return Run(new BackgroundBthCloneWorker(model, guids, Stream(), Stream()), progress, null, out _);
        }

        public Dictionary<uint, byte[]> GetGobexValues(List<uint> values, ProgressChangedEventHandler progress)
        {
            var keys = values.Select(guid => new KeyValueObject { Key = guid }).ToList();
            return Run(new BackgroundBthBulkReadWorker(keys, Stream(), MaxBulkCount, false), progress, null, out object result)
                ? (Dictionary<uint, byte[]>)result : null;
        }

        /// <summary>
        /// completed gets whether every batch was answered (false when the worker timed out or was
        /// stopped), as the CAN bulk write reports, or the worker's error.
        /// </summary>
        public void WriteGobexValues(Dictionary<uint, uint> values, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed)
        {
            var worker = new BackgroundBthBulkWrite(values, Stream());
            // Taken before Run's own handler releases Run, which then disposes (cancels) the worker.
            bool stopped = false;
            worker.RunWorkerCompleted += (sender, e) => stopped = worker.CancellationPending;
            Run(worker, progress, (sender, e) => completed?.Invoke(sender, new RunWorkerCompletedEventArgs(e.Error == null && !e.Cancelled && !stopped, e.Error, false)), out _);
        }

        public bool ReadMonitorParamsBulk(List<KeyValueObject> monitors)
        {
            return Run(new BackgroundBthBulkReadWorker(monitors, Stream(), MaxBulkCount, true), null, null, out _);
        }

        public byte[] ReadByteArray(uint guid, ProgressChangedEventHandler progress)
        {
            return Run(new BackgroundBthRWByteArrayWorker(Stream(), guid), progress, null, out object result) ? (byte[])result : null;
        }

        public byte[] SendByteArray(uint guid, byte[] bytes, ProgressChangedEventHandler progress)
        {
            return Run(new BackgroundBthRWByteArrayWorker(Stream(), guid, bytes), progress, null, out object result) ? (byte[])result : null;
        }

        #endregion

        #region Files

        /// <summary>
        /// A cached copy is looked for in cachePath unless caching is disabled or no cache path is
        /// given. Null when the file could not be read.
        /// </summary>
        public Stream ReadFile(string path, ProgressChangedEventHandler progress, bool cachingDisabled = false, string cachePath = "")
        {
            IObvonoCaching caching = string.IsNullOrEmpty(cachePath) ? null : new FileCaching(new List<string> { cachePath });
            var worker = new BackgroundBthFileReadWorker(Stream(), path, caching, !cachingDisabled && caching != null);
            return Run(worker, progress, null, out object result) ? (Stream)result : null;
        }

        public bool WriteFile(Stream dataStream, string path, ProgressChangedEventHandler progress)
        {
            return WriteFile(dataStream, path, progress, null);
        }

        public bool WriteFile(Stream dataStream, string path, ProgressChangedEventHandler progress, CancellationTokenSource cancelNotification)
        {
            var worker = new BackgroundBthFileWriteWorker(Stream(), dataStream, path);
            using (cancelNotification?.Token.Register(worker.CancelAsync))
            {
                return Run(worker, progress, null, out _);
            }
        }

        public bool DeleteFile(string path)
        {
            return Run(new BackgroundBthFileDeleteWorker(Stream(), path), null, null, out object result) && (bool)result;
        }

        public bool FileIoCommand(string path, EFiletransferCommand command)
        {
            return Run(new BackgroundBthFileIOWorker(Stream(), path, command), null, null, out object result) && (bool)result;
        }

        #endregion

        #region Workers

        /// <summary>
        /// Progress of the running job goes no further.
        /// </summary>
        public void RemoveAllCallbacks()
        {
            _progress = null;
        }

        /// <summary>
        /// Cancels a running worker, e.g. the sender of a progress report.
        /// </summary>
        public void StopAsyncWorker(object worker)
        {
            (worker as IObvonoBackgroundWorker)?.CancelAsync();
        }

        private ObvonoStream<Stream> Stream()
        {
            return _stream ?? throw new InvalidOperationException("There is no Bluetooth connection.");
        }

        /// <summary>
        /// Runs the worker and waits for it. False when it was cancelled (timed out, refused by the
        /// device or stopped); an exception of the worker is thrown here.
        /// </summary>
        private bool Run(ObvonoBackgroundWorker worker, ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed, out object result)
        {
            lock (_jobLock)
            {
                RunWorkerCompletedEventArgs outcome = null;
                using (var done = new ManualResetEventSlim())
                {
                    _progress = progress;
                    worker.WorkerReportsProgress = progress != null;
                    worker.ProgressChanged += (sender, e) => _progress?.Invoke(sender, e);
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        outcome = e;
                        done.Set();
                    };
                    if (completed != null) worker.RunWorkerCompleted += completed;
                    worker.RunWorkerAsync();
                    done.Wait();
                }
                bool cancelled = outcome.Cancelled || worker.CancellationPending;
                worker.Dispose();
                _progress = null;

                if (outcome.Error != null) ExceptionDispatchInfo.Capture(outcome.Error).Throw();
                result = cancelled ? null : outcome.Result;
                return !cancelled;
            }
        }

        #endregion
    }
}
