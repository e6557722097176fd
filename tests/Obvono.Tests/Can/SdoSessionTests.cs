/*
 * Checks SdoSession's blocking reads and writes and the PortStack helpers on a SimulatedBus
 * holding the sample system. Sessions are opened through the bus, so they are registered with the
 * running dispatcher. Each value written is checked by reading the same object back on node 1. The
 * last test needs no bus: it maps PortStack result codes to their texts.
 */
using System.Linq;
using System.Text;
using GalviTix.CanOpen;
using Xunit;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// SdoSession's blocking reads and writes and PortStack, over the stand-in stack and the sample system.
    /// </summary>
    public class SdoSessionTests
    {
        [Fact]
        public void WrittenUInt32IsReadBack()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession powerBase = bus.Open(1);
                powerBase.WriteUInt32(0x2012, 1, 1000, 7);
                // Sub 1 of 0x2012 returns the written 7 as a four-byte value.
                Assert.Equal(7u, powerBase.ReadUInt32(0x2012, 1));
            }
        }

        [Fact]
        public void BufferWrittenIsReadBack()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession powerBase = bus.Open(1);
                byte[] name = Encoding.ASCII.GetBytes("seat lift");
                using (var buffer = new SdoBuffer(new byte[32]))
                {
                    name.CopyTo(buffer.Buffer, 0);
                    // Only name.Length bytes are written, 9 here, not the whole 32-byte buffer.
                    powerBase.WriteBuffer(0x1008, 0, 1000, buffer, (uint)name.Length);
                }
                byte[] read = new byte[32];
                // ReadBuffer returns how many bytes came back, 9, and fills only that start of the
                // 32-byte array.
                Assert.Equal((uint)name.Length, powerBase.ReadBuffer(0x1008, 0, 1000, read));
                Assert.Equal(name, read.Take(name.Length));
            }
        }

        [Fact]
        public void ReadUInt32NeedsExactlyFourBytes()
        {
            using (var bus = new SimulatedBus())
            {
                // 0x1001 (error register) is one byte.
                Assert.Throws<JalvetiaCanIoException>(() => bus.Open(1).ReadUInt32(0x1001, 0));
            }
        }

        [Fact]
        public void SessionsOpenOnlyForNodeIds1To127()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession session;
                // Node ids 0 and 128 lie outside 1 to 127 and fail with code 51, leaving the
                // session null.
                Assert.Equal(51, PortStack.OpenSdoSession(0, out session));
                Assert.Null(session);
                Assert.Equal(51, PortStack.OpenSdoSession(128, out session));
                // 127 is the highest node id accepted.
                Assert.Equal(0, PortStack.OpenSdoSession(127, out session));
                Assert.Equal(127u, session.NodeId);
            }
        }

        [Theory]
        [InlineData(0u, "+OK+")]
        [InlineData(0xFFFFFFFFu, "PORT:0xFFFFFFFF=TIMEOUT!")]
        [InlineData(39u, "PORT:CO_E_SDO_TIMEOUT:39 sdo timed out")]
        [InlineData(0xFFFFFF6Au, "JALVETIA_ERROR_IN_WRAPPER!")]
        [InlineData(0x05040000u, "PORT:05040000=SDO:SERVICE:ILLEG_PARA:DS301:SDO protocol timed out.")]
        [InlineData(0x06020000u, "PORT:06020000=SDO:ACCESS:NONEXIST_OBJECT:A_NO_DETAILS.")]
        [InlineData(0x06010001u, "PORT:06010001=SDO:ACCESS:UNSUPP_ACCESS:A_NO_READ_PERM.")]
        [InlineData(0x05040001u, "PORT:05040001=SDO:SERVICE:ILLEG_PARA:A_CMD_SPEC_INVALID.")]
        [InlineData(0x06010002u, "PORT:06010002=SDO:ACCESS:UNSUPP_ACCESS:A_NO_WRITE_PERM.")]
        [InlineData(0x06070012u, "PORT:06070012=SDO:ACCESS:TYPE_CONFLICT:A_LENGTH_TO_HIGH.")]
        [InlineData(0x08000020u, "PORT:08000020=SDO:OTHER:A_NO_EXECUTION.")]
        [InlineData(0x06040043u, "PORT:06040043=SDO:ACCESS:ILLEG_PARA:++TODO++")]
        public void PortSdoErrorTextDecodesEachKindOfResult(uint result, string text)
        {
            // Each row covers one kind of result: success, the all-ones timeout, a stack error
            // code, a wrapper error, or an SDO abort code. For an abort code, the text names the
            // abort's class, kind and detail.
            Assert.Equal(text, PortStack.GetPortSdoErrorText(result));
        }
    }
}
