namespace X1FlashWriterLib.Core
{
    /// <summary>
    /// The software GUID and version of one file in a firmware package.
    /// </summary>
    public class FileVersion
    {
        public uint SwGuid { get; set; }
        public uint Major { get; set; }
        public uint Minor { get; set; }
        public uint Release { get; set; }
    }
}
