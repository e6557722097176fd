namespace Jalvetia.Obvono.Core.Comm.Monitors
{
    /// <summary>
    /// A value of the system by its GUID, as raw bytes.
    /// </summary>
    public class KeyValueObject
    {
        public uint Key { get; set; }
        public byte[] Value { get; set; }
    }
}
