/*
 * Runs a single SDO transfer on a BackgroundWorker thread against the object at index
 * JalvetiaProgrammerAccessSm: it either reads the status sub-index and returns it as a UInt32 in
 * args.Result, or writes the constructor's command to the command sub-index. The outcome is stored
 * in Success and mirrored in args.Cancel, and WorkerTerminated is set when the work ends. The
 * session reference is dropped after the run, so each instance serves one transfer.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

using Jalvetia.Obvono.Core.Utilities.Logging;

using GalviTix.CanOpen;

namespace Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers
{
    class BackgroundSdoWorker : BackgroundWorker
    {
        private const UInt32 JalvetiaProgrammerAccessSm = 0x2101;
        private const UInt32 JalvetiaProgrammerAccessSmCommandSubIdx = 0x01;
        private const UInt32 JalvetiaProgrammerAccessSmStatusSubIdx = 0x02;

	    private readonly SdoOperation _sdoOperation;
		private readonly ManualResetEvent _workerTerminatedEvent;
	    private SdoSession _sdoSession;
		private readonly UInt32 _command;

		/// <summary>
		/// command is used only by SendProgrammerAccessSmCommand and defaults to 0.
		/// </summary>
		public BackgroundSdoWorker(SdoSession sdoSession, SdoOperation operation, UInt32 command = 0)
		{
			_sdoOperation = operation;
			_sdoSession = sdoSession;
	        _command = command;

			DoWork += ActionWorker;
			_workerTerminatedEvent = new ManualResetEvent(false);
		}

		public bool Success { get; set; }

		public int Progress { get; set; }

		public WaitHandle WorkerTerminated => _workerTerminatedEvent;

	    private void ActionWorker(object sender, DoWorkEventArgs args)
	    {
		    try
		    {
			    if (_sdoOperation == SdoOperation.GetProgrammerAccessSmStatus)
			    {
				    Success = ReadProgrammerAccessSmStatus(args, out var status);
				    args.Result = status;
				    args.Cancel = !Success;
				    return;
			    }

			    if (_sdoOperation == SdoOperation.SendProgrammerAccessSmCommand)
			    {
				    Success = WriteProgrammerAccessSmCommand(args);
				    args.Cancel = !Success;
				    return;
			    }
			}
		    finally
			{
				_workerTerminatedEvent?.Set();
				// Dropping the session here makes any later run of this instance fail with the
				// null-session warning.
				_sdoSession = null;
			}
		}

        /// <summary>
        /// Writes _command as a UInt32 to the command sub-index; a missing session or a thrown
        /// exception is logged and returns false.
        /// </summary>
        private bool WriteProgrammerAccessSmCommand(DoWorkEventArgs workEventArgs)
        {
            if (_sdoSession != null)
            {
                try
                {
                    _sdoSession.WriteUInt32(JalvetiaProgrammerAccessSm, JalvetiaProgrammerAccessSmCommandSubIdx, 4000, _command);
                }
                catch (Exception exception)
                {
                    ObvonoLogger.Log.Error(exception);
                    return false;
                }
            }
            else
            {
                ObvonoLogger.Log.Warn("SDO session is null!");
                return false;
            }

            return true;
        }

        private bool ReadProgrammerAccessSmStatus(DoWorkEventArgs workEventArgs, out UInt32 status)
        {
            status = 0;
            if (_sdoSession != null)
            {
                // The buffer receives the raw reply; only its first four bytes become the status.
                byte[] readBuffer = new byte[1024];
                try
                {
                    _sdoSession.ReadBuffer(JalvetiaProgrammerAccessSm, JalvetiaProgrammerAccessSmStatusSubIdx, 10000, readBuffer);
                    status = (UInt32)RawDeserializeEx(readBuffer, typeof(UInt32));
                }
                catch (Exception exception)
                {
                    ObvonoLogger.Log.Error(exception);
                    return false;
                }
            }
            else
            {
                ObvonoLogger.Log.Warn("SDO session is null!");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Pins the array so the garbage collector cannot move it while Marshal copies a value of
        /// anyType from its start, in the machine's byte order, then releases the pin.
        /// </summary>
        private object RawDeserializeEx(byte[] rawData, Type anyType)
        {
            GCHandle pinnedPacket = GCHandle.Alloc(rawData, GCHandleType.Pinned);
            object result = Marshal.PtrToStructure(pinnedPacket.AddrOfPinnedObject(), anyType);
            pinnedPacket.Free();

            return result;
        }
    }
}
