// Part of the stand-in for the wheelchair electronics (the simulated X1 system): one plain entry (index/sub)
// of a node's object dictionary.

namespace Obvono.Stubs
{
    /// <summary>
    /// The bytes of one sub-index. Numbers keep their length on writes; strings and domains take any length.
    /// </summary>
    public sealed class OdEntry
    {
        public OdEntry(byte[] value, bool readOnly, bool anyLength)
        {
            Value = value;
            ReadOnly = readOnly;
            AnyLength = anyLength;
        }

        public byte[] Value { get; set; }
        public bool ReadOnly { get; }
        public bool AnyLength { get; }
    }
}
