namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// A parameter file block holding one byte-array value (an encoded ByteArrayDataContainer) and
    /// the GUID of the value.
    /// </summary>
    public class ByteArrayDataBlock
    {
        public uint Tag { get; set; }

        public uint Guid { get; set; }

        public byte[] Data { get; set; }
    }
}
