/*
 * Completion event arguments that pass error, cancellation flag and user state unchanged to
 * AsyncCompletedEventArgs.
 */
using System.ComponentModel;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public class MyRunWorkerCompletedEventArgs : AsyncCompletedEventArgs
    {
        public MyRunWorkerCompletedEventArgs(System.Exception error, bool cancelled, object userState) : base(error, cancelled, userState)
        {

        }

    }
}
