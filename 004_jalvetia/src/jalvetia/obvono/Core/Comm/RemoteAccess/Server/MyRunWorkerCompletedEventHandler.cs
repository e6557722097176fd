/*
 * Callback signature for a completed background run, carrying MyRunWorkerCompletedEventArgs.
 */
namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public delegate void MyRunWorkerCompletedEventHandler(object sender, MyRunWorkerCompletedEventArgs e);
}
