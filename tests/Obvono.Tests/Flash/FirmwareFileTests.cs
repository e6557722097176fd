/*
 * Reads firmware images built by the Firmware helper back through XfwFile and XfpFile. XFW images
 * are checked in both file versions, which keep the compatible devices in different places, and
 * with a second descriptor ahead of a start manager block. An XFP package is checked for splitting
 * back into its XFW images and for its software compatibility list.
 */
using System;
using System.Linq;
using X1FlashWriterLib.Core;
using Xunit;

namespace Obvono.Tests.Flash
{
    /// <summary>
    /// Reading XFW and XFP files: descriptor offsets of both versions, package splitting and its software
    /// compatibility list.
    /// </summary>
    public class FirmwareFileTests
    {
        [Fact]
        public void VersionAndCompatibleDevicesAreFoundInVersion1AndVersion2Files()
        {
            foreach (uint fileVersion in new uint[] { 1, 2 })
            {
                // The device type, hardware range 1 to 2, version 2.1.0 build 42 and a guid. The
                // version string pads major, minor and release as 02.001.000 and leaves out the
                // build.
                var xfw = new XfwFile(Firmware.Xfw(0x80010005, 1, 2, Firmware.Version(2, 1, 0, 42, 0x81000051), fileVersion));

                Assert.Equal("02.001.000", xfw.GetMainSwVersion().GetVersionString());
                Assert.Equal(0x81000051u, xfw.GetMainSwVersion().Guid());
                CompatibleDevicesRecord record = xfw.GetCompDevStruct().GetRecord(0);
                Assert.Equal(0x80010005u, record.DeviceTypeIdentGuid());
                Assert.Equal(2u, record.MaximumHardwareVersion());
            }
        }

        [Fact]
        public void StartManagerVersionIsReadFromTheDescriptorBeforeTheStartManagerBlock()
        {
            byte[] main = Firmware.Xfw(0x80010005, 1, 2, Firmware.Version(2, 1, 0, 42, 0x81000051));
            byte[] startManager = Firmware.Xfw(0x80010005, 1, 2, Firmware.Version(1, 4, 0, 7, 0x81000060));
            // header 36 bytes, then the 112-byte descriptor: main application first, then the start manager
            byte[] both = main.Concat(startManager.Skip(36).Take(112)).Concat(Firmware.Block(0xE864, new byte[32])).ToArray();
            // The image reads: header, main descriptor, application block, start manager
            // descriptor, start manager block. Each version must therefore come from the
            // descriptor just before its own block.
            var xfw = new XfwFile(both);

            Assert.Equal(0x81000051u, xfw.GetMainSwVersion().Guid());
            Assert.Equal(0x81000060u, xfw.GetStartMgrSwVersion().Guid());
        }

        [Fact]
        public void PackageSplitsIntoItsFilesAndChecksItsSoftwareCompatibilityList()
        {
            byte[] first = Firmware.Xfw(0x80010001, 1, 3, Firmware.Version(3, 3, 0, 90, 0x81000002));
            byte[] second = Firmware.Xfw(0x80010010, 3, 3, Firmware.Version(4, 1, 0, 160, 0x81000011));
            // list version 1, one record: device type 0x80010010 allows software 0x81000011
            byte[] list = Firmware.Words(1, 1, 0x80010010, 1, 0x81000011);
            var xfp = new XfpFile("p.xfp", Firmware.Xfp(new uint[] { 0x80010001, 0x80010010 }, list, first, second));

            // Splitting must return each XFW image's exact bytes, in package order.
            Assert.Equal(new[] { first, second }, xfp.XfwFiles.Select(file => file.RawData));
            Assert.Equal("1.0.0", xfp.GetVersion());
            // Only 0x80010010 has a record: a listed guid passes and an unlisted one fails. A
            // device type without a record throws, and a package without a list returns null.
            Assert.True(xfp.IsSwCompatible(0x80010010, 0x81000011));
            Assert.False(xfp.IsSwCompatible(0x80010010, 0x81000002));
            Assert.Throws<Exception>(() => xfp.IsSwCompatible(0x80010001, 0x81000002));
            Assert.Null(new XfpFile("p.xfp", Firmware.Xfp(new uint[] { 0x80010001 }, null, first)).IsSwCompatible(0x80010001, 0x81000002));
        }
    }
}
