namespace GalviTix.CanOpen
{
    /// <summary>
    /// Offered the first sector of a file being read (JalvetiaSdoFiletransferCommand.CacheCallback); a cache may
    /// answer the whole content in foundContent, or null to let the read go on.
    /// </summary>
    public delegate void JalvetiaCacheCallbackDelegate(string fileName, byte[] firstSector, out byte[] foundContent);
}
