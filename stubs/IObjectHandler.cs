// Part of the stand-in for the wheelchair electronics (the simulated X1 system): one object of a node's object
// dictionary that computes its answers itself (file transfer 0x2004, Gobex 0x2005, start manager 0x2FFF, update
// requests 0x2FFE/0x2001, programmer access 0x2101, memory dump 0x2009). Plugged per index with
// SimulatedNode.SetHandler.

namespace Obvono.Stubs
{
    /// <summary>
    /// Serves the SDO reads and writes of one object index. Calls come one at a time (the node locks).
    /// </summary>
    public interface IObjectHandler
    {
        /// <summary>
        /// Returns 0 and the bytes of the sub-index, or an SDO abort code.
        /// </summary>
        uint Read(uint sub, out byte[] data);

        /// <summary>
        /// Returns 0 when the bytes were taken, or an SDO abort code.
        /// </summary>
        uint Write(uint sub, byte[] data);
    }
}
