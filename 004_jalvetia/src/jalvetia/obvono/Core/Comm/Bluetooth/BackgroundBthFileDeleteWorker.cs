/*
 * Deletes one file on the device over Bluetooth as a background worker. DeleteFileRunner calls
 * SendDeleteFile only when no cancellation is pending, and that method registers a file IO
 * response handler, sends the delete command and polls the stream until the handler clears
 * ResponseWait. The handler takes ActionFileIOResponseLock and sets the captured success flag.
 */
using System.ComponentModel;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// Sends one file delete command for Path and waits for the reply. The result is true only when
    /// the device confirmed the delete and no cancellation is pending.
    /// </summary>
    public class BackgroundBthFileDeleteWorker : BackgroundBthIOWorker
    {
        /// <summary>
        /// Device path of the file to delete.
        /// </summary>
        protected string Path { get; set; }

        public BackgroundBthFileDeleteWorker(IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream, string filePath)
            : base(bluetoothInStream, bluetoothOutStream)
        {
            Path = filePath;

            DoWork = DeleteFileRunner;
        }

        public BackgroundBthFileDeleteWorker(IObvonoStream bluetoothStream, string filePath)
            : base(bluetoothStream, bluetoothStream)
        {
            Path = filePath;

            DoWork = DeleteFileRunner;
        }

        private void DeleteFileRunner(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            var sendDeleteSuccess = false;
            if (!CancellationPending)
            {
                sendDeleteSuccess = SendDeleteFile(Path);
            }
            doWorkEventArgs.Result = sendDeleteSuccess && !CancellationPending;
        }

        private bool SendDeleteFile(string path)
        {
            var success = false;

            var protoCommand = new X1Payload
            {
                filetrans = new X1FileTrans
                {
                    ftcmd_guid = 10, //DELETE_CMD_GUID
                    ftarg_guidSpecified = true,
                    ftarg_guid = 2, //FILE_GUID
                    filepathSpecified = true,
                    filepath = path
                }
            };

            // A reply with another command guid is logged and leaves success false but still ends
            // the wait. A reply carrying an error code for which FileAccessErrorCode returns false
            // also leaves success false; any other delete reply sets it.
            ActionFileIOResponse = file =>
            {
                lock (ActionFileIOResponseLock)
                {
                    if (file.ftcmd_guid == 10)//DELETE_CMD_GUID
                    {
                        if (file.error_codeSpecified)
                        {
                            if (!FileAccessErrorCode(file.error_code))
                            {
                                ResponseWait = false;
                                TimeoutTimer?.Stop();
                                return;
                            }
                        }
                        success = true;
                    }
                    else
                    {
                        ObvonoLogger.Log.Debug($"Delete File: {path} This shouldn't happen!");
                    }
                    ResponseWait = false;
                    TimeoutTimer?.Stop();
                }
            };
            
            // Only a send that succeeds with no cancellation pending arms the timer and the wait;
            // otherwise the handler is detached and ResponseWait stays as it is.
            if (SendProtoCommand(protoCommand) && !CancellationPending)
            {
                ResetTimeoutTimer();
                ResponseWait = true;
            }
            else
            {
                if (ActionFileIOResponse != null)
                {
                    lock (ActionFileIOResponseLock)
                    {
                        ActionFileIOResponse = null;
                    }
                }
            }
        
            // Polls every 40 ms, reading incoming messages, which in turn reach the handler.
            while (ResponseWait && !CancellationPending)
            {
                Thread.Sleep(40);
                ReadBthMessages(null);
            }

            //If pending cancelation did not occurs, operation was complete;
            success = !CancellationPending & success;

            // A cancellation during the wait turns an acknowledged delete into false.
            return success;

        }
    }
}
