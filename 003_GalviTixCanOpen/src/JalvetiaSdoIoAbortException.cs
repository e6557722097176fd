namespace GalviTix.CanOpen
{
    /// <summary>
    /// A blocking SDO call gave up waiting for its job (SdoSession.IoSync); the job was cancelled.
    /// </summary>
    public class JalvetiaSdoIoAbortException : JalvetiaCanIoException
    {
        public JalvetiaSdoIoAbortException()
            : base("[SdoSession::IoSync] no result in time, job cancelled")
        {
        }
    }
}
