/*
 * Runs Flasher against the start manager of the simulated CAN bus. UpdateRequest comes before
 * Write, and its effect is read back from object entries on the node. Write is checked twice: a
 * block matching the running version is skipped unless forced, and the device's abort stops the
 * write when the file's device type is wrong for the node.
 */
using System;
using System.Text;
using GalviTix.CanOpen;
using Obvono.Tests.Can;
using X1FlashWriterLib.Core;
using Xunit;

namespace Obvono.Tests.Flash
{
    /// <summary>
    /// Flasher against the simulated start manager: the update request by node id, Skip with and without
    /// force, Aborted.
    /// </summary>
    public class FlasherTests
    {
        [Fact]
        public void UpdateRequestGoesToTheSlaveStartManagerFromNode16AndToDeviceControlBelow()
        {
            using (var bus = new SimulatedBus())
            {
                // Giving the unconfigured node id 16 puts a node at the id that the update request
                // treats differently from lower ids.
                bus.System.FindNonConfiguredNode().NodeId = 16;
                SdoSession slave = bus.Open(16), seating = bus.Open(5);

                new Flasher().UpdateRequest(new Device(slave));
                new Flasher().UpdateRequest(new Device(seating));

                // Node 16 is written through object 0x2FFE and node 5 through 0x2001 sub 1.
                // Afterwards both read 1 from 0x2FFF sub 1.
                Assert.Equal(3u, slave.ReadUInt32(0x2FFE, 0));
                Assert.Equal(4u, seating.ReadUInt32(0x2001, 1));
                Assert.Equal(1u, slave.ReadUInt32(0x2FFF, 1));
                Assert.Equal(1u, seating.ReadUInt32(0x2FFF, 1));
            }
        }

        [Fact]
        public void BlockOfTheRunningVersionIsSkippedUnlessForced()
        {
            using (var bus = new SimulatedBus())
            {
                var powerBase = new Device(bus.Open(1));
                var flasher = new Flasher();
                flasher.UpdateRequest(powerBase);
                // the running application 3.2.7 build 88, built on another day
                var xfw = new XfwFile(Firmware.Xfw(0x80010001, 1, 3, Firmware.Version(3, 2, 7, 88, 0x81000002, "2030-01-01")));

                // Unforced, the block matching the running version is skipped and the old build
                // date stays. Forced, it is written and the file's date is read back.
                flasher.Write(xfw, powerBase, false, null, null, false);
                Assert.Equal("2021-05-20", BuildDate(powerBase));
                flasher.Write(xfw, powerBase, true, null, null, false);
                Assert.Equal("2030-01-01", BuildDate(powerBase));
            }
        }

        [Fact]
        public void DeviceThatAbortsStopsTheWrite()
        {
            using (var bus = new SimulatedBus())
            {
                var powerBase = new Device(bus.Open(1));
                var flasher = new Flasher();
                flasher.UpdateRequest(powerBase);
                // a file for the logical master's device type
                var xfw = new XfwFile(Firmware.Xfw(0x80010010, 3, 3, Firmware.Version(4, 1, 0, 1, 0x81000011)));

                // The first block written, the header, is refused. The outer message names that
                // block, and the inner exception carries the device's abort.
                var error = Assert.Throws<Exception>(() => flasher.Write(xfw, powerBase, false, null, null, false));
                Assert.Contains("'XfwHeader' (data block 1)", error.Message);
                Assert.Contains("Aborted", error.InnerException.Message);
            }
        }

        /// <summary>
        /// The build date is the one version field that differs between the running application and
        /// the file, so it shows whether the block was written.
        /// </summary>
        private static string BuildDate(Device device)
        {
            return device.ReadMainApplicationSwVersion().BuildDate();
        }
    }
}
