using System;
using System.ComponentModel;
using System.Threading;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// Background worker in the standard worker pattern: DoWork runs on a pool thread, progress and
    /// completion are raised on that thread. DoWork is a settable handler so a worker can set and
    /// clear it.
    /// </summary>
    public class ObvonoBackgroundWorker : IObvonoBackgroundWorker
    {
        #region Fields

        /// <summary>
        /// Count of workers created in the process.
        /// </summary>
        protected static int _instance;

        private volatile bool _cancellationPending;

        #endregion

        #region Properties

        public DoWorkEventHandler DoWork { get; set; }

        public bool WorkerReportsProgress { get; set; }

        public bool WorkerSupportsCancellation { get; set; }

        /// <summary>
        /// True once CancelAsync was called; it is never reset.
        /// </summary>
        public bool CancellationPending => _cancellationPending;

        #endregion

        #region Events

        public event ProgressChangedEventHandler ProgressChanged;
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        #endregion

        #region Methods

        /// <summary>
        /// Runs DoWork on a pool thread. An exception of DoWork becomes the Error of the
        /// completion, and Cancel set by DoWork becomes its Cancelled.
        /// </summary>
        public void RunWorkerAsync()
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                var args = new DoWorkEventArgs(null);
                Exception error = null;
                try
                {
                    DoWork?.Invoke(this, args);
                }
                catch (Exception e)
                {
                    error = e;
                }
                RunWorkerCompleted?.Invoke(this, new RunWorkerCompletedEventArgs(args.Result, error, args.Cancel));
            });
        }

        public void ReportProgress(int percentProgress)
        {
            if (!WorkerReportsProgress)
            {
                throw new InvalidOperationException("The worker does not report progress.");
            }
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(percentProgress, null));
        }

        public virtual void CancelAsync()
        {
            if (!WorkerSupportsCancellation)
            {
                throw new InvalidOperationException("The worker does not support cancellation.");
            }
            _cancellationPending = true;
        }

        public virtual void Dispose()
        {
        }

        #endregion
    }
}
