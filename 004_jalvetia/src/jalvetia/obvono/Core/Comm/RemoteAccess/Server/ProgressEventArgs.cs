/*
 * Event arguments carrying an integer progress value and a correlation id string; both are set by
 * the constructor and stay writable afterwards.
 */
using System;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int progress, string correlationId)
        {
            Progress = progress;
            CorrelationId = correlationId;
        }
        public int Progress { get; set; }
        public string CorrelationId { get; set; }
    }
}
