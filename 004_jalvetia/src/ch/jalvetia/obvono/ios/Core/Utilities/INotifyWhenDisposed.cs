using System;

namespace ch.jalvetia.obvono.ios.Core.Utilities
{
    /// <summary>
    /// Interface that should fire an event when Dispose is called
    /// </summary>
    public interface INotifyWhenDisposed
    {
        /// <summary>
        /// Event to be fired when Dispose is called
        /// </summary>
        event EventHandler Disposed;
    }
}
