/*
 * Drives the program's text commands through TestHost against a simulated system and asserts on
 * the text each command prints. Firmware images are built in memory with Firmware.Xfw or
 * Firmware.Xfp and written into the host's folder with Firmware.Write, which returns the path
 * passed to the command. Each test creates its own TestHost in a using block, so no files or
 * device state carry over between tests. Flash tests run "flash" before "connect can" and read the
 * versions only afterwards. Tests that query devices (lss, branding, xfwlist, eeprom, sdo) connect
 * first.
 */
using System;
using System.IO;
using X1FlashWriterLib;
using X1FlashWriterLib.Core;
using Xunit;

namespace Obvono.Tests.Flash
{
    /// <summary>
    /// Firmware update and the flash-writer services through the program's commands on the simulated system.
    /// </summary>
    public class FlashCommandTests
    {
        /// <summary>
        /// The device type numbers of the power base and the master. The package tests list them in
        /// the same order as the images passed after them.
        /// </summary>
        private const uint PowerBaseType = 0x80010001, MasterType = 0x80010010;

        /// <summary>
        /// Because this is an expression-bodied property, each access calls Firmware.Xfw again. The
        /// version 3.3.0 with build 90 is what the first test expects back as "03.003.000
        /// Build:SIM-90".
        /// </summary>
        private static byte[] PowerBase330 => Firmware.Xfw(PowerBaseType, 1, 3, Firmware.Version(3, 3, 0, 90, 0x81000002));
        /// <summary>
        /// The last version number, 0x81000011, reappears as the file name 81000011.xfw in the
        /// package list and in the local update folder.
        /// </summary>
        private static byte[] Master410 => Firmware.Xfw(MasterType, 3, 3, Firmware.Version(4, 1, 0, 160, 0x81000011));

        [Fact]
        public void FlashInstallsTheVersionTheDeviceThenReports()
        {
            using (var host = new TestHost())
            {
                string file = Firmware.Write(host.PathOf("pb.xfw"), PowerBase330);

                // The flash command is given only the file path, with no prior connect, and its
                // success line echoes that path.
                Assert.Contains("Firmware update with " + file + " done", host.Run("flash " + file));
                // The connection is opened only after flashing, so the device list shows the
                // version the device reports after the update.
                host.Run("connect can");
                Assert.Contains("application: 03.003.000 Build:SIM-90 2022-01-15", host.Run("devices"));
            }
        }

        [Fact]
        public void FlashRefusesABadCrcAnUpperCaseExtensionAndAFileWithoutCompatibleDevice()
        {
            using (var host = new TestHost())
            {
                byte[] bad = PowerBase330;
                // Flipping the last byte makes the flash command report a CRC mismatch of the data
                // block and then an error line for the whole update.
                bad[bad.Length - 1] ^= 0xFF;
                // An image for device type 0x80010099, for which no simulated device matches; the
                // assertion at the end of this test expects "No compatible devices found".
                string other = Firmware.Write(host.PathOf("other.xfw"), Firmware.Xfw(0x80010099, 1, 9, Firmware.Version(1, 0, 0, 1, 0x81000099)));

                string crc = host.Run("flash " + Firmware.Write(host.PathOf("bad.xfw"), bad));
                Assert.Contains("CRC of DataBlock doesn't match!", crc);
                Assert.Contains("Error: Firmware update with", crc);
                // The same valid image saved as PB.XFW is refused as an unsupported file type, so
                // the extension check distinguishes upper case.
                Assert.Contains("Unsupported file type", host.Run("flash " + Firmware.Write(host.PathOf("PB.XFW"), PowerBase330)));
                Assert.Contains("No compatible devices found to update!", host.Run("flash " + other));
            }
        }

        [Fact]
        public void FlashUpdatesOnlyTheDevicesOfTheModelNumbersGiven()
        {
            using (var host = new TestHost())
            {
                string package = Firmware.Write(host.PathOf("system.xfp"), Firmware.Xfp(new[] { PowerBaseType, MasterType }, null, PowerBase330, Master410));
                // The model number filter selects which devices are updated. In the assertions
                // below, the master ends at 04.001.000 while the power base keeps its 03.002.007,
                // so only the master matched A6-0102XXXX.
                host.Run("flash " + package + " A6-0102XXXX");
                host.Run("connect can");
                string devices = host.Run("devices");
                Assert.Contains("application: 04.001.000", devices);
                Assert.Contains("application: 03.002.007", devices);
                // A filter that matches no device does not fail silently; it prints which model
                // numbers found nothing to update.
                Assert.Contains("No device of the model numbers A6-9999XXXX was updated!", host.Run("flash " + package + " A6-9999XXXX"));
            }
        }

        [Fact]
        public void APackageFirmwareOfADeviceTypeNotOnTheBusIsSkipped()
        {
            using (var host = new TestHost())
            {
                byte[] absent = Firmware.Xfw(0x80010099, 1, 9, Firmware.Version(1, 0, 0, 1, 0x81000099));
                // The absent device type is listed first, so the power base firmware after it must
                // still be flashed for the version check below to pass.
                string package = Firmware.Write(host.PathOf("system.xfp"), Firmware.Xfp(new[] { 0x80010099u, PowerBaseType }, null, absent, PowerBase330));

                Assert.Contains("Firmware update with " + package + " done", host.Run("flash " + package));
                host.Run("connect can");
                Assert.Contains("application: 03.003.000", host.Run("devices"));
            }
        }

        [Fact]
        public void FlashStopsAtADeviceThatNeedsANewerFlashWriter()
        {
            using (var host = new TestHost())
            {
                // The library is version 1.2; the power base's application now asks for 1.3.
                string ini = Path.Combine(host.Folder, "system", "01-powerbase", "node.ini");
                // If the text "flashwriter = 1.2" were not found, Replace would leave the file
                // unchanged, and the assertion below would then fail.
                File.WriteAllText(ini, File.ReadAllText(ini).Replace("flashwriter = 1.2", "flashwriter = 1.3"));

                string output = host.Run("flash " + Firmware.Write(host.PathOf("pb.xfw"), PowerBase330));
                Assert.Contains("because MainApplication needs minimum X1FlashWriter version 1.3!", output);
            }
        }

        [Fact]
        public void LssGivesTheModuleWithoutNodeIdTheFirstFreeIdFrom16()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                // The first lss gives the one module without a node id the id 16. The second lss
                // finds no such module, because the id given sticks.
                Assert.Contains("Node ids given: 16", host.Run("lss"));
                Assert.Contains("CWS_RIGHT_QX1   HW V1.0   [16]", host.Run("devices"));
                Assert.Contains("No device without node id answers.", host.Run("lss"));
            }
        }

        [Fact]
        public void BrandingWrittenIsReadBack()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                // Writing and reading go through separate commands, so the read-back checks what
                // the device stored.
                Assert.Contains("Node 2 branded for OEM 7", host.Run("branding write 2 7"));
                Assert.Contains("Node 2: oemId 7", host.Run("branding read 2"));
            }
        }

        [Fact]
        public void PackageListIsWrittenReadAndDeleted()
        {
            using (var host = new TestHost())
            {
                string package = Firmware.Write(host.PathOf("system.xfp"), Firmware.Xfp(new[] { PowerBaseType, MasterType }, null, PowerBase330, Master410));
                host.Run("connect can");

                // A fresh simulated device starts with no package list.
                Assert.Contains("The device has no package list.", host.Run("xfwlist get"));
                host.Run("xfwlist write " + package);
                // Only a package (.xfp) is accepted for the list; a single .xfw is refused with an
                // error.
                Assert.Contains("Error: Unsupported file type", host.Run("xfwlist write " + Firmware.Write(host.PathOf("pb.xfw"), PowerBase330)));
                Assert.Contains("Package list on the device: yes", host.Run("xfwlist has"));
                string list = host.Run("xfwlist get");
                // Each entry's file name is the image's last version number in hex plus ".xfw",
                // and its version is the first three numbers. For example, 0x81000002 with 3.3.0
                // gives "81000002.xfw" and "3.3.0".
                Assert.Contains("FileName: 81000002.xfw\nVersion: 3.3.0", list);
                Assert.Contains("FileName: 81000011.xfw\nVersion: 4.1.0", list);
                host.Run("xfwlist delete");
                Assert.Contains("Package list on the device: no", host.Run("xfwlist has"));
            }
        }

        [Fact]
        public void PackageIsWrittenToTheLocalUpdateFolderWithoutADevice()
        {
            using (var host = new TestHost())
            {
                string current = Environment.CurrentDirectory;
                // WriteXfp writes relative paths such as Update\Devices, so the process-wide
                // current directory is pointed at the host folder. The finally block restores it
                // even when an assertion fails.
                Environment.CurrentDirectory = host.Folder;
                try
                {
                    new FlashWriter().WriteXfp(new XfpFile("system.xfp", Firmware.Xfp(new[] { PowerBaseType, MasterType }, null, PowerBase330, Master410)), true);

                    // The master image lands byte for byte under its version-derived file name.
                    Assert.Equal(Master410, File.ReadAllBytes("Update\\Devices\\81000011.xfw"));
                    Assert.True(File.Exists("Update\\xfwlist.xpb"));
                }
                finally
                {
                    Environment.CurrentDirectory = current;
                }
            }
        }

        [Fact]
        public void EepromIsDumpedToAFile()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                host.Run("eeprom " + host.PathOf("ee.bin"));
                byte[] eeprom = File.ReadAllBytes(host.PathOf("ee.bin"));
                // The dump file must hold exactly 2048 bytes.
                Assert.Equal(2048, eeprom.Length);
                // BitConverter reads the last 32-bit word of the dump, at offset 2044.
                Assert.Equal(0x008007FCu, BitConverter.ToUInt32(eeprom, 2044));
            }
        }

        [Fact]
        public void TestSoftwareStartAndBrandingRequestReachTheStartManager()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                // "testsw 5" leaves 5 in object 0x2FFF sub 2 of node 5, and the later "branding
                // request 5" leaves 9 there. Reading that SDO is how both requests are observed.
                host.Run("testsw 5");
                Assert.Contains("2FFF:2  4 bytes: 05 00 00 00", host.Run("sdo read 5 0x2FFF 2"));
                host.Run("branding request 5");
                Assert.Contains("2FFF:2  4 bytes: 09 00 00 00", host.Run("sdo read 5 0x2FFF 2"));
            }
        }

        [Fact]
        public void BlobIsStoredOnTheDevice()
        {
            using (var host = new TestHost())
            {
                File.WriteAllBytes(host.PathOf("blob.bin"), new byte[] { 1, 2, 3, 0xFE });
                host.Run("connect can");

                // The blob's four bytes appear in the same order at object 0x5F01 sub 0 of node 2.
                host.Run("blob " + host.PathOf("blob.bin"));
                Assert.Contains("5F01:0  4 bytes: 01 02 03 FE", host.Run("sdo read 2 0x5F01 0"));
            }
        }
    }
}
