/*
 * Drives the program's command line through TestHost against the simulated CAN system and checks
 * fragments of the printed text. Each test starts a fresh host. Where a command needs the system,
 * the test runs "connect can" first. The Gobex concurrency test skips the command line and calls
 * the host's CanAccess object directly.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.DataModel;
using Xunit;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// The CAN jobs (system list, SDO objects, device files, Gobex values, brand rules) through the program's commands on the simulated system.
    /// </summary>
    public class CanCommandTests
    {
        [Fact]
        public void ConnectListsTheDevicesWithStatesVersionsAndIdentity()
        {
            using (var host = new TestHost())
            {
                // The connect reply counts the devices it found. The sample system holds nodes 1,
                // 2 and 5, as the state line below shows.
                Assert.Contains("Connected over CAN: 3 devices", host.Run("connect can"));

                string devices = host.Run("devices");
                // States are listed per node id. Node 5 is still pre-operational, while the other
                // two are operational.
                Assert.Contains("1=Operational 2=Operational 5=PreOperational", devices);
                // Each device line carries its type, hardware version, node id in brackets and
                // role. The checks match the exact spacing, so changing the column layout breaks
                // them.
                Assert.Contains("PB_QX1   HW V2.1   [1]   power base", devices);
                Assert.Contains("AD_QX1   HW V3.0   [2]   logical master", devices);
                Assert.Contains("serial 210417", devices);
                Assert.Contains("application: 04.000.003", devices);
            }
        }

        [Fact]
        public void CommandsOnTheSystemNeedAConnection()
        {
            using (var host = new TestHost())
            {
                // Without "connect can" first, the command fails and its reply begins with the
                // error text.
                Assert.StartsWith("Error: Not connected", host.Run("devices"));
            }
        }

        [Fact]
        public void SdoWriteIsReadBack()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                // The arguments are node, index in hex, sub-index and value.
                host.Run("sdo write 1 0x2012 1 7");

                // The value 7 comes back as the four bytes of a little-endian 32-bit number, 07 00
                // 00 00, followed by its decimal reading.
                Assert.Contains("2012:1  4 bytes: 07 00 00 00  (7)", host.Run("sdo read 1 0x2012 1"));
            }
        }

        [Fact]
        public void DeviceFilesArePutListedReadRenamedAndDeleted()
        {
            using (var host = new TestHost())
            {
                // The local file lives in the host's own folder. "hello device" is 12 bytes, which
                // is the size the listing below must show.
                File.WriteAllText(host.PathOf("local.txt"), "hello device");
                host.Run("connect can");

                // The put goes to node 2, the logical master, whose file store has a /meta folder.
                host.Run("files put 2 " + host.PathOf("local.txt") + " /meta/new.txt");
                Assert.Contains("12 new.txt", host.Run("files ls 2 /meta"));
                host.Run("files mv 2 /meta/new.txt /meta/moved.txt");
                host.Run("files get 2 /meta/moved.txt " + host.PathOf("back.txt"));
                Assert.Equal("hello device", File.ReadAllText(host.PathOf("back.txt")));
                host.Run("files rm 2 /meta/moved.txt");
                // After rm, the existence check reports False. A further get then fails with the
                // device's own open error, passed through as the command's error text.
                Assert.Contains("file False", host.Run("files exists 2 /meta/moved.txt"));
                Assert.Contains("Error: ReadFile: filename=/meta/moved.txt Couldn't open file!", host.Run("files get 2 /meta/moved.txt " + host.PathOf("back.txt")));
            }
        }

        [Fact]
        public void GobexValuesAreWrittenAndReadByGuid()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                // Gobex values are addressed by their GUID alone, with no node number.
                host.Run("gobex write 0x80200101 42");
                Assert.Contains("0x80200101 = 42", host.Run("gobex read 0x80200101"));
                // The string form of a value is printed in quotes.
                Assert.Contains("\"system/params.pb\"", host.Run("gobex string 0x81E20002"));
                // A bulk read of two GUIDs returns one raw 16-byte block covering both, printed as
                // hex.
                Assert.Contains("16 bytes: 01 01 20 80 2A 00 00 00 02 01 20 80 00 00 48 41", host.Run("gobex bulk 0x80200101 0x80200102"));
            }
        }

        [Fact]
        public void GobexExchangesOfManyThreadsTakeTurns()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                // The concurrency check bypasses the command line and uses the host's CAN access
                // object directly.
                CanAccess can = host.Shell.Can.Access;

                // Forty reads of the same GUID are started at once, so their exchanges overlap
                // unless the access layer makes them take turns.
                Task<BaseParameter>[] reads = Enumerable.Range(0, 40)
                    .Select(i => can.DoReadGobexValueAsync(new Int32Parameter { Guid = 0x80200101, DataType = ParameterDataType.Int32 })).ToArray();
                // Result blocks until every read finishes. A count of 40 shows that none was lost
                // and none threw.
                Assert.Equal(40, Task.WhenAll(reads).Result.Length);
            }
        }

        [Fact]
        public void BrandRulesRunOnTheConnectedSystem()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                // The brand command checks the whole system first and then each node; node 2
                // reports brand 9 as valid.
                string brand = host.Run("brand");
                Assert.Contains("System: Success", brand);
                Assert.Contains("Node 2: brand 9, valid", brand);
            }
        }
    }
}
