using System;

namespace ch.jalvetia.obvono.ios.Core.Utilities
{
    /// <summary>
    /// Provides a simple base implementation of the <see cref="IDisposableObject"/> interface. This class can be used
    /// as a starting point for classes that have to dispose instances of other classes. It can also be used as a replacement
    /// for the <see cref="System.ComponentModel.Component"/> class if it should not be derived from the
    /// <see cref="MarshalByRefObject"/> type.
    /// </summary>
    public abstract class DisposableObject : IDisposableObject
    {
        #region Public Properties

        /// <summary>
        /// Gets a boolean value indicating whether the instance has been disposed.
        /// </summary>
        /// <value><see langword="true"/> if the instance has been disposed; otherwise, <see langword="false"/>.</value>
        public bool IsDisposed
        {
            get;
            private set;
        }

        #endregion                                        
        #region Public Methods

        /// <summary>
        /// Releases the resources associated with this object. 
        /// </summary>
        /// <param name="disposing">A value indicating whether managed resources should be disposed. Nothing is released
        /// unless this value is <see langword="true"/>.</param>
        public virtual void Dispose(bool disposing)
        {
            // The lock makes concurrent Dispose calls run one at a time, so the handlers fire at
            // most once.
            lock (this)
            {
                // A false argument, as passed by the finalizer, changes nothing here.
                if (disposing && !IsDisposed)
                {
                    // The flag is set before the handlers run, so a handler that calls Dispose
                    // again returns without raising the event twice.
                    IsDisposed = true;

                    // execute subscribed destruction handlers
                    if (Disposed != null)
                    {
                        Disposed(this, EventArgs.Empty);
                    }
                    // Clearing the event releases the subscribers so they can be collected with
                    // this instance.
                    Disposed = null;

                    // un-register the instance in the finalizer thread
                    GC.SuppressFinalize(this);
                }
            }
        }

        #endregion

        #region INotifyWhenDisposed Members

        /// <summary>
        /// Occurs immediately before the instance is disposed. 
        /// </summary>
        public event EventHandler Disposed;

        #endregion

        /// <summary>
        /// This only forwards with false, so a finalized instance that was never disposed stays
        /// marked as not disposed.
        /// </summary>
        ~DisposableObject()

        {
            Dispose(false);
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the resources associated with the object.
        /// </summary>
        public void Dispose()
        {
            // Passes true, so only an explicit call runs the Disposed handlers.
            Dispose(true);
        }

        #endregion
    }
}
