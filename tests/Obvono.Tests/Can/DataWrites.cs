using System.Collections.Generic;
using Obvono.Stubs;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// Plugged in front of a node's file-transfer object: notes the size of every data block (sub 8)
    /// written to it.
    /// </summary>
    internal sealed class DataWrites : IObjectHandler
    {
        private readonly IObjectHandler _inner;

        public DataWrites(IObjectHandler inner)
        {
            _inner = inner;
        }

        public List<int> Sizes { get; } = new List<int>();

        public uint Read(uint sub, out byte[] data) => _inner.Read(sub, out data);

        public uint Write(uint sub, byte[] data)
        {
            if (sub == 8)
                Sizes.Add(data.Length);
            return _inner.Write(sub, data);
        }
    }
}
