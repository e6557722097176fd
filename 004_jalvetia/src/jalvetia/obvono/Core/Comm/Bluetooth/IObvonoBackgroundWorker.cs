/*
 * Exposes the BackgroundWorker-style members a caller needs: progress and cancellation flags,
 * progress and completion events, start and cancel.
 */
using System;
using System.ComponentModel;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public interface IObvonoBackgroundWorker : IDisposable
    {
        bool WorkerReportsProgress { get; set; }

        bool WorkerSupportsCancellation { get; set; }

        event ProgressChangedEventHandler ProgressChanged;
        event RunWorkerCompletedEventHandler RunWorkerCompleted;

        void RunWorkerAsync();

        void CancelAsync();
    }
}
