using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.DataModel.Mio
{
    /// <summary>
    /// Fixed data of the MIO editors.
    /// </summary>
    public static class MioTools
    {
        /// <summary>
        /// Button position of each ESM switch input, by switch GUID: pages of 8 buttons, positions
        /// 0-3 the first row and 4-7 the second. The code gives no switch GUIDs; these are our own,
        /// numbered like the ESM inputs of the sample system's MIO mapping (0x8A000001 on), two
        /// pages.
        /// </summary>
        public static readonly Dictionary<uint, int> SwitchPosition = new Dictionary<uint, int>
        {
            { 0x8A000001, 0 }, { 0x8A000002, 1 }, { 0x8A000003, 2 }, { 0x8A000004, 3 },
            { 0x8A000005, 4 }, { 0x8A000006, 5 }, { 0x8A000007, 6 }, { 0x8A000008, 7 },
            { 0x8A000009, 8 }, { 0x8A00000A, 9 }, { 0x8A00000B, 10 }, { 0x8A00000C, 11 },
            { 0x8A00000D, 12 }, { 0x8A00000E, 13 }, { 0x8A00000F, 14 }, { 0x8A000010, 15 }
        };
    }
}
