/*
 * Writes a stream to a file on a Bluetooth-connected device on a background worker.
 * WriteAccessoryFileRunner opens the path with OpenFileWrite, trying twice, then sends the stream
 * in chunks of at most 256 bytes through WriteFile until the stream is used up, a chunk is not
 * confirmed, or cancellation is requested. Each request method registers a local callback, sends a
 * command and polls incoming messages every 40 ms until the callback clears ResponseWait. The
 * callbacks give their results back through captured locals, not fields. Success or failure is
 * reported to the caller through e.Cancel.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Timers;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthFileWriteWorker : BackgroundBthIOWorker
    {
        /// <summary>
        /// Read from its current position, so a caller that has already read part of it sends only
        /// the rest.
        /// </summary>
        private Stream DataStream { get; set; }

        protected string Path { get; set; }

        public BackgroundBthFileWriteWorker(IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream, Stream dataStream, string filePath) : base(bluetoothInStream, bluetoothOutStream)
        {
            Path = filePath;
            DataStream = dataStream;
            DoWork = WriteAccessoryFileRunner;
        }

        public BackgroundBthFileWriteWorker(IObvonoStream bluetoothStream, Stream dataStream, string filePath) : base(bluetoothStream, bluetoothStream)
        {
            Path = filePath;
            DataStream = dataStream;
            DoWork = WriteAccessoryFileRunner;
        }

        private void WriteAccessoryFileRunner(object sender, DoWorkEventArgs e)
        {

            if (!CancellationPending)
            {
                // A handle of 0 gets one more open attempt before giving up.
                var fileHandle = OpenFileWrite(Path);
                if (fileHandle == 0)
                    fileHandle = OpenFileWrite(Path);

                var progressReport = 0.0;

                if (WorkerReportsProgress)
                {
                    ReportProgress(Convert.ToInt32(progressReport));
                }
                if (fileHandle != 0)
                {
                    var success = false;
                    do
                    {
                        if (CancellationPending)
                            break;

                        // Chunks are at most 256 bytes: a 600-byte stream goes out as 256, 256 and
                        // 88.
                        var bufferSize = DataStream.Length - DataStream.Position > 256 ? 256 : DataStream.Length - DataStream.Position;
                        var buffer = new byte[bufferSize];
                        DataStream.Read(buffer, 0, Convert.ToInt32(bufferSize));
                        success = WriteFile(fileHandle, buffer);
                        // Progress is the share of the stream sent; for 600 bytes Convert.ToInt32
                        // rounds 42.67, 85.33 and 100 to 43, 85 and 100. An empty stream sends one
                        // zero-length chunk and reports 100.
                        progressReport = DataStream.Length > 0
                            ? (Convert.ToDouble(DataStream.Position) / Convert.ToDouble(DataStream.Length)) * 100
                            : 100;
                        if (WorkerReportsProgress)
                        {
                            ReportProgress(Convert.ToInt32(progressReport));
                        }
                    } while (success && DataStream.Length != DataStream.Position);

                    // After a cancellation, including one raised by a device error in
                    // CallbackWriteFile, the handle is not closed.
                    if (!CancellationPending)
                        CloseFile(fileHandle);
                    // A chunk the device did not confirm fails the write.
                    e.Cancel = !success;
                }
                else
                {
                    // A handle of 0 is treated as failure to open, as the read worker does.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Sends one chunk (command 4) with its length and data, and blocks until the reply or a
        /// cancellation.
        /// </summary>
        private bool WriteFile(uint handle, byte[] buffer)
        {
            var ret = false;

            var filepayload = new X1Payload
            {
                filetrans = new X1FileTrans
                {
                    ftcmd_guid = 4,
                    filepathSpecified = false,
                    handleSpecified = true,
                    handle = handle,
                    sizeSpecified = true,
                    size = Convert.ToUInt32(buffer.Length),
                    sector_dataSpecified = true,
                    sector_data = buffer
                }
            };
  
            // If the send fails, the callback is removed at once and ResponseWait stays as it was,
            // so the method returns false.
            ActionFileWriteResponse = CallbackWriteFile;

            if (SendProtoCommand(filepayload) && !CancellationPending)
            {
                ResetTimeoutTimer();
                ResponseWait = true;
            }
            else
            {
                ActionFileWriteResponse = null;
                ObvonoLogger.Log.Debug("SendProtocommand Failed");
            }

            while (ResponseWait && !CancellationPending)
            {
                System.Threading.Thread.Sleep(40);
                ReadBthMessages(null, "WriteFile");
            }
 
            // Counts as success only when the callback matched the reply to the handle and no
            // cancel is pending.
            ret = ret && !CancellationPending;

            if (ActionFileWriteResponse != null)
            {
                lock (ActionFileWriteResponseLock)
                {
                    ActionFileWriteResponse = null;
                }
            }

            return ret;

            // A local function so it can set the captured ret and compare against the captured
            // handle.
            void CallbackWriteFile(X1FileTrans file)
            {
                lock (ActionFileWriteResponseLock)
                {
                    if (file.ftcmd_guid == 4)
                    {
                        // A device error cancels the whole worker through CancelAsync, which also
                        // makes the caller's loop stop.
                        if (file.error_codeSpecified && !FileAccessErrorCode(file.error_code, "Write File"))
                        {
                            CancelAsync();
                            ResponseWait = false;
                            TimeoutTimer?.Stop();
                            return;
                        }

                        if (file.handleSpecified)
                        {
                            if (handle != file.handle)
                            {
                                ObvonoLogger.Log.Debug("This shouldn't happen!");
                            }
                            else
                            {
                                ret = true;
                            }
                        }


                    }
                    else
                    {
                        ObvonoLogger.Log.Debug("This shouldn't happen!");
                    }

                    ResponseWait = false;
                    TimeoutTimer?.Stop();
                }
            }
        }

        /// <summary>
        /// Sends the open request with argument 2 where the read worker uses 1. The captured local
        /// fileHandle is forced to 0 on cancellation, so a handle that came in late is not used.
        /// </summary>
        private uint OpenFileWrite(string path)
        {
            uint fileHandle = 0;
            var filepayload = new X1Payload
            {
                filetrans = new X1FileTrans
                {
                    ftcmd_guid = 1,
                    ftarg_guidSpecified = true,
                    ftarg_guid = 2,
                    filepathSpecified = true,
                    filepath = path
                }
            };
 
            ActionFileOpenResponse = CallbackOpenFileWrite;

            if (SendProtoCommand(filepayload) && !CancellationPending)
            {
                ResetTimeoutTimer();
                ResponseWait = true;
            }
            else
            {
                // After a failed send the callback is removed, and no wait follows unless
                // ResponseWait is already set.
                if (ActionFileOpenResponse != null)
                {
                    lock (ActionFileOpenResponseLock)
                    {
                        ActionFileOpenResponse = null;
                    }
                }
            }

            while (ResponseWait && !CancellationPending)
            {
                System.Threading.Thread.Sleep(40);
                ReadBthMessages(null, "OpenFileWrite");
            }

            if (CancellationPending)
            {
                fileHandle = 0;
            }

            if (ActionFileOpenResponse != null)
            {
                lock (ActionFileOpenResponseLock)
                {
                    ActionFileOpenResponse = null;
                }
            }

            return fileHandle;

            // Writes the returned handle into the captured fileHandle before the error code is
            // checked.
            void CallbackOpenFileWrite(X1FileTrans file)
            {
                lock (ActionFileOpenResponseLock)
                {
                    if (file.ftcmd_guid == 1)
                    {
                        if (file.handleSpecified)
                        {
                            fileHandle = file.handle;
                        }

                        if (file.error_codeSpecified && !FileAccessErrorCode(file.error_code))
                        {
                            ResponseWait = false;
                            TimeoutTimer?.Stop();
                            return;
                        }
                    }
                    else
                    {
                        ObvonoLogger.Log.Debug("This shouldn't happen!");
                    }

                    ResponseWait = false;
                    TimeoutTimer?.Stop();
                }
            }
        }


    }
}
