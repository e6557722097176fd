namespace GalviTix.CanOpen
{
    /// <summary>
    /// Raised without arguments, e.g. by SdoSession.OnUpQueue when a finished job was queued.
    /// </summary>
    public delegate void JalvetiaNotificationDelegate();
}
