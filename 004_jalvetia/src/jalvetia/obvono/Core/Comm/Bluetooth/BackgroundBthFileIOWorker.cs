/*
 * Sends one file transfer command for a path to the device over Bluetooth as a background worker
 * and reports whether the device accepted it. SendCommand chooses the argument guid from the
 * command, builds the request, registers a response handler that sets the captured success flag,
 * then polls the stream until the handler clears ResponseWait or a cancellation is pending. The
 * handler is detached under ActionFileIOResponseLock before the result is returned.
 */
using System.ComponentModel;
using System.IO;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthFileIOWorker : BackgroundBthIOWorker
    {
        private string _thePath;
        private EFiletransferCommand _command;


        public BackgroundBthFileIOWorker(IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream, string path, EFiletransferCommand command)
            : base(bluetoothInStream, bluetoothOutStream)
        {
            ThePath = path;
            Command = command;

            DoWork = SendIoCommand;
        }

        public BackgroundBthFileIOWorker(IObvonoStream bluetoothInOutStream, string path, EFiletransferCommand command)
            : base(bluetoothInOutStream, bluetoothInOutStream)
        {
            ThePath = path;
            Command = command;

            DoWork = SendIoCommand;
        }

        public EFiletransferCommand Command
        {
            get => _command;
            set => _command = value;
        }

        public string ThePath
        {
            get => _thePath;
            set => _thePath = value;
        }

        /// <summary>
        /// The result is true only when the command was acknowledged and no cancellation is pending
        /// at the end.
        /// </summary>
        private void SendIoCommand(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            var sendSuccess = false;
            if (!CancellationPending)
            {
                sendSuccess = SendCommand();
            }
            doWorkEventArgs.Result = sendSuccess && !CancellationPending;
        }

       
        private bool SendCommand()
        {
            // Argument guid 1 covers every command not listed below; erase log file and clone
            // setting file use 8, and the extended memory read uses 7.
            uint ftargGuid = 1;
            switch (Command)
            {
                case EFiletransferCommand.FiletransferCommand_EraseLogfile:
                case EFiletransferCommand.FiletransferCommand_CloneSettingFile:
                    ftargGuid = 8;
                    break;
                case EFiletransferCommand.FiletransferCommand_ReadMemoryAddress32Extended:                   
                    ftargGuid = 7; //Extended Memory Address GUID
                    break;
                case EFiletransferCommand.FiletransferCommand_WriteMemoryAddress32Extended:
                    // For the extended memory write a path with no extension, such as "fw", uses
                    // 8, while "fw.bin" has the extension ".bin" and uses 7.
                    if (string.IsNullOrEmpty(Path.GetExtension(ThePath)))
                    {
                        ftargGuid = 8;
                    }
                    else
                    {
                        ftargGuid = 7;
                    }
                    break;
            }

            var success = false;

            // The command guid sent is the numeric value of the enum member.
            var protoCommand = new X1Payload
            {
                filetrans = new X1FileTrans()
                {
                    ftcmd_guid = (uint)Command,
                    ftarg_guidSpecified = true,
                    ftarg_guid = ftargGuid,
                    filepathSpecified = true,
                    filepath = ThePath
                }
            };

            ActionFileIOResponse =  ioResponse =>
            {
                lock (ActionFileIOResponseLock)
                {
                    //Comparing with the send command guid
                    if (ioResponse.ftcmd_guid == (uint)Command)
                    {
                        // A reply carrying an error code for which FileAccessErrorCode returns
                        // false ends the wait with success false; any other matching reply sets
                        // success.
                        if (ioResponse.error_codeSpecified)
                        {
                            if (!FileAccessErrorCode(ioResponse.error_code))
                            {
                                ResponseWait = false;
                                TimeoutTimer?.Stop();
                                success = false;
                                return;
                            }
                        }
                        success = true;
                    }
                    else
                    {
                        ObvonoLogger.Log.Debug("Sending FileIO command: this shouldn't happen!");
                    }

                    ResponseWait = false;
                    TimeoutTimer?.Stop();
                }
            };

            // When the send fails or a cancellation is pending, no wait is armed and success stays
            // false.
            if (SendProtoCommand(protoCommand) && !CancellationPending)
            {
                ResponseWait = true;
                ResetTimeoutTimer();
            }

            // Polls every 40 ms, reading incoming messages, which in turn reach the handler.
            while (ResponseWait && !CancellationPending)
            {
                Thread.Sleep(40);
                ReadBthMessages(null);
            }

            //If pending cancelation did not occurs, operation was complete;
            success = !CancellationPending & success;

            // Detached after every outcome, under the handler's lock, so the handler can't be
            // cleared while a reply is being handled.
            if (ActionFileIOResponse != null)
            {
                lock (ActionFileIOResponseLock)
                {
                    ActionFileIOResponse = null;
                }
            }

            return success;
        }
    }
}
