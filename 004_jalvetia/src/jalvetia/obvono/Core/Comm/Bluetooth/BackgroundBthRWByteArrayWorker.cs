using System;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.Utilities.Logging;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// Worker that reads or writes a byte block for one guid; a null block at construction means
    /// read, otherwise write.
    /// </summary>
    public class BackgroundBthRWByteArrayWorker : BackgroundBthIOWorker
    {
        #region Constants
        /// <summary>
        /// Byte blocks get a 12 second reply timeout, longer than the default of the base worker.
        /// </summary>
        protected override int AccessoryTimeoutMS => 12000;
        #endregion

        #region Properties
        public uint Guid { get; set; }
        private byte[] DataBytes { get; set; }
        #endregion

        #region Constructors
        public BackgroundBthRWByteArrayWorker(IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream,
                                              uint guid, byte[] dataBytes = null)
            : base(bluetoothInStream, bluetoothOutStream)
        {
            Guid = guid;
            ActionGobexbinRec = GobexBinRecAction;
            DoWork = DoRWByteArray_Runner;
            if (dataBytes != null)
            {
                // The caller's array is copied so later changes by the caller do not alter the
                // bytes being sent.
                DataBytes = new byte[dataBytes.Length];
                dataBytes.CopyTo(DataBytes, 0);
            }
        }

        public BackgroundBthRWByteArrayWorker(IObvonoStream bluetoothInOutStream,
                                              uint guid, byte[] dataBytes = null)
            : base(bluetoothInOutStream, bluetoothInOutStream)
        {
            Guid = guid;
            ActionGobexbinRec = GobexBinRecAction;
            DoWork = DoRWByteArray_Runner;
            if (dataBytes != null)
            {
                DataBytes = new byte[dataBytes.Length];
                dataBytes.CopyTo(DataBytes, 0);
            }
        }
        #endregion

        #region Destructor
        ~BackgroundBthRWByteArrayWorker()
        {
            Dispose(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Releases resources by the object.
        /// </summary>
        private void Dispose(bool disposing)
        { }

        /// <summary>
        /// Releases resources by the object.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Dispose(true);
        }

        /// <summary>
        /// Action that read and write Gobex answers.
        /// </summary>
        /// <param name="x1GobexBin">incoming message from bluetooth stream.</param>
        private void GobexBinRecAction(X1GobexBin x1GobexBin)
        {
            lock (ActionGobexbinRecLock)
            {
                if (x1GobexBin != null)
                {
                    if (x1GobexBin.dataSpecified)
                    {
                        // The received array replaces the write buffer, so for a write the result
                        // becomes the device's echoed data when one is returned.
                        DataBytes = x1GobexBin.data;
                    }
                }
                // Any reply, with or without data, ends the wait.
                ResponseWait = false;
                TimeoutTimer?.Stop();
            }
        }

        /// <summary>
        /// Run process in separate thread. 
        /// - checks is it Write or Read operation
        /// - Writes value to device over BT Gobex
        /// - Thread waits for answer
        /// - Updates parameter
        /// - Disposes required objects
        /// </summary>
        /// <param name="sender">Background thread</param>
        /// <param name="doWorkEventArgs">Background thread async event args</param>
        private void DoRWByteArray_Runner(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            bool success;
            if (DataBytes == null)
            {
                success = ReadBinaryValue(Guid);
            }
            else
            {
                success = WriteBinaryValue(Guid, DataBytes);
            }
            if (success)
            {
                // ResponseWait is not set here before polling, so the loop only runs if the flag
                // is already set, for example by the send.
                while (ResponseWait && !CancellationPending)
                {
                    Thread.Sleep(40);
                    ReadBthMessages(null, "DoRWByteArray_Runner");
                }
            }
            else
            {
                ObvonoLogger.Log.Warn($"Can not write Gobex Value! Guid: {Guid}");
                doWorkEventArgs.Cancel = true;
            }
            if (ActionGobexbinRec != null)
            {
                lock (ActionGobexbinRecLock)
                {
                    ActionGobexbinRec = null;
                }
            }
            // The earlier Cancel of a failed send is kept and combined with the current
            // cancellation state.
            doWorkEventArgs.Cancel = doWorkEventArgs.Cancel || CancellationPending;
            if (DataBytes == null)
            {
                // A read with no data returns an empty array, so the result is never null.
                DataBytes = new byte[0];
            }
            if (CancellationPending)
            {
                ObvonoLogger.Log.Warn($"Cancelled Guid: {Guid}");
            }
            doWorkEventArgs.Result = DataBytes; //-> necessary for extended worker usability, adding event composition to main calling method. (promise response model)
        }

        #region Proto editor alternative
        /// <summary>
        /// Writes binary(byte) value to device
        /// </summary>
        /// <param name="guid">parameter code</param>
        /// <param name="dataBytes">value to write</param>
        /// <returns>returns succесs of operation. True for all complete, False for operation fail</returns>
        private bool WriteBinaryValue(uint guid, byte[] dataBytes)
        {
            var protoCommand = new X1Payload();
            var success = false;
            if (BthComOutStream != null && !CancellationPending)
            {
                protoCommand.gobexbin = new X1GobexBin() { 
                    guid = guid,
                    dataSpecified = true,
                    data = dataBytes,
                    error_codeSpecified = false
                };

                try
                {
                    success = SendProtoCommand(protoCommand);
                }
                catch (IOException ex)
                {
                    ObvonoLogger.Log.Error(ex, $"Can not write value to device! Guid: {guid}");
                }
                // Success follows the result of the send, so a failed write does not
                // proceed to the wait loop.
            }
            return success;
        }

        /// <summary>
        /// Reads binary(byte) value from device.
        /// </summary>
        /// <param name="guid">parameter code</param>
        /// <returns>returns succесs of operation. True for all complete, False for operation fail</returns>
        private bool ReadBinaryValue(uint guid)
        {
            var protoCommand = new X1Payload();
            var success = false;
            if (BthComOutStream != null && !CancellationPending)
            {
                protoCommand.gobexbin = new X1GobexBin
                {
                    guid = guid,
                    dataSpecified = false,
                    error_codeSpecified = false
                };

                try
                {
                    success = SendProtoCommand(protoCommand);
                }
                catch (IOException ex)
                {
                    ObvonoLogger.Log.Error(ex, $"Can not read value to device! Guid: {guid}");
                }
            }
            return success;
        }
        #endregion

        #endregion
    }
}
