using System;
using System.Text;
using GalviTix.CanOpen;
using Xunit;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// JalvetiaSdoGobex on object 0x2005 of the logical master (node 2) of the sample system.
    /// </summary>
    public class JalvetiaSdoGobexTests
    {
        [Fact]
        public void ValueWrittenIsReadBackExtendedOrSimple()
        {
            using (var bus = new SimulatedBus())
            {
                var gobex = new JalvetiaSdoGobex(bus.Open(2), 0x2005, false);
                byte[] path = Encoding.UTF8.GetBytes("/update/new.xpb\0");
                gobex.Guid = 0x81E20007;
                gobex.DataSize = (uint)path.Length;
                gobex.ExtData = path;
                Assert.True(gobex.WriteExt());

                // Cleared so the assertion proves that Read filled ExtData from the device.
                gobex.ExtData = null;
                Assert.True(gobex.Read());
                Assert.Equal(GobexStatus.ReadingExtDone, gobex.Status);
                Assert.Equal(path, gobex.ExtData);

                // This GUID answers a plain value. Status tells which kind of answer Read got.
                gobex.Guid = 0x80200101;
                Assert.True(gobex.Read());
                Assert.Equal(GobexStatus.ReadingSimpleDone, gobex.Status);
                Assert.Equal(3u, gobex.SimpleValue);
            }
        }

        [Fact]
        public void BulkReadAnswersGuidValuePairs()
        {
            using (var bus = new SimulatedBus())
            {
                var gobex = new JalvetiaSdoGobex(bus.Open(2), 0x2005, false);
                gobex.BulkGuids = new uint[] { 0x80200101, 0x80200103 };
                Assert.True(gobex.Poll());
                Assert.True(gobex.ReadBulk());
                // Two GUIDs give two 8-byte pairs: a 4-byte GUID, then a 4-byte signed value. The
                // second pair starts at offset 8, and its value is at offset 12.
                Assert.Equal(16u, gobex.DataSize);
                Assert.Equal(0x80200103u, BitConverter.ToUInt32(gobex.ExtData, 8));
                Assert.Equal(-4, BitConverter.ToInt32(gobex.ExtData, 12));
            }
        }
    }
}
