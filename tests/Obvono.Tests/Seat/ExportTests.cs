/*
 * Runs the export and write commands against the sample system. The first test connects over CAN
 * and then over Bluetooth, and follows a seat setting and a battery reset into the exported files.
 * The second test uses the seat host and compares each exported file byte for byte with the value
 * the simulated system holds.
 */
using System.IO;
using System.Text;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic.MetaExport;
using jalvetia_ex1_bbc_battery_statistic;
using Obvono.Tests.Model;
using prineNia;
using ProtoBuf;
using Xunit;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The exports write the system's data as the system stores it (fields the program does not
    /// know included) and string parameters zero-terminated.
    /// </summary>
    public class ExportTests
    {
        [Fact]
        public void SeatSetAndBatteryResetReachTheSystemOverCanAndBluetooth()
        {
            foreach (string connect in new[] { "connect can", "connect bt" })
            {
                // A fresh system each time: the simulated system keeps what was written to it.
                using (var host = new TestHost())
                {
                    host.Run(connect);
                    host.Run("seat set 1 chairdrivelimit \"5 levels\"");
                    host.Run("export seat " + host.PathOf("seat.pb"));
                    // The text option "5 levels" is stored as the number 3 in the first
                    // restriction's chairDriveLimit.
                    Assert.Equal(3u, Serializer.Deserialize<SeatConfig>(new MemoryStream(File.ReadAllBytes(host.PathOf("seat.pb")))).restrictions[0].driveRestriction.chairDriveLimit);
                    // Before the reset the battery export is 8 bytes; after the reset it shrinks
                    // to 0 bytes.
                    Assert.Contains("Exported battery: 8 bytes", host.Run("export battery " + host.PathOf("battery.pb")));
                    Assert.Contains("Battery statistics reset", host.Run("battery reset"));
                    Assert.Contains("Exported battery: 0 bytes", host.Run("export battery " + host.PathOf("battery.pb")));
                    host.Run("disconnect");
                }
            }
        }

        [Fact]
        public void ExportsWriteTheSystemsDataAsItStoresIt()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                foreach (var export in new[] { ("seat", Guids.GUID_PS_SEAT_CONFIGURATION), ("mio", Guids.GUID_PS_MIO_MAPPING),
                             ("battery", Guids.GUID_PS_BATTERY_STATISTIC), ("ir", Guids.GUID_PS_IR_CONFIGURATION) })
                {
                    string file = host.PathOf(export.Item1 + ".pb");
                    Assert.Contains("Exported " + export.Item1, host.Run("export " + export.Item1 + " " + file));
                    // Each exported file equals the stored bytes exactly.
                    Assert.Equal(gobex.Values[(uint)export.Item2], File.ReadAllBytes(file));
                }

                var battery = Serializer.Deserialize<BatteryStatisticData>(new MemoryStream(SampleSeatSystem.BatteryStatistics()));
                SerializeBatteryStatistics.DoSerialize(battery, out MemoryStream stream);
                // Deserializing the sample statistic and serializing it again through
                // SerializeBatteryStatistics reproduces the input bytes.
                Assert.Equal(SampleSeatSystem.BatteryStatistics(), stream.ToArray());

                gobex.Values[SampleSystem.OwnerName] = Encoding.UTF8.GetBytes("Lena Holm\0");
                host.Run("export string 0x80600006 " + host.PathOf("owner.bin"));
                // The string export keeps the terminator byte.
                Assert.Equal(Encoding.UTF8.GetBytes("Lena Holm\0"), File.ReadAllBytes(host.PathOf("owner.bin")));
                // A guid that does not name a string parameter is reported by the command.
                Assert.Contains("No string parameter 0x80600001", host.Run("export string 0x80600001 " + host.PathOf("speed.bin")));
            }
        }
    }
}
