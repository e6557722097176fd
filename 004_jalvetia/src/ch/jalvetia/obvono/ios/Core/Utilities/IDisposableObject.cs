using System;

namespace ch.jalvetia.obvono.ios.Core.Utilities
{
    /// <summary>
    /// Interface that shows that an implementing object implements Dispose patterns similar to System.IDisposable
    /// </summary>
    /// <remarks>This interface is used to unify Dispose patterns between UI and Business/Core projects.</remarks>
    public interface IDisposableObject : IDisposable, INotifyWhenDisposed
    {
        /// <summary>
        /// Shows whether Dispose has already run to verify if multiple executions of Dispose are necessary or not. It is advised to not throw 
        /// an exception when Dispose is run but to return without doing anything and simply not throw any more exceptions.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Internal workings of the Dispose method, allows to divide between managed and unmanaged ressources.
        /// </summary>
        /// <param name="disposing">If disposing equals true, the method has been called directly or indirectly by a user's code. Managed and unmanaged resources can be disposed.
        /// If disposing equals false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. 
        /// Only unmanaged resources can be disposed.</param>
        /// <remarks>Virtual Members allow to override this method in a derived class.</remarks>
        void Dispose(bool disposing);
    }
}
