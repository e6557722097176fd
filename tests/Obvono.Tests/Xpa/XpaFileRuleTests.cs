/*
 * Damages a saved parameter file or photo album on disk and checks that loading refuses it with
 * the expected message. Writing a parameter file straight through the parameter handler and
 * reading its header back through the provider checks how the version text is split into major,
 * minor and release numbers.
 */
using System;
using System.IO;
using Core.Logic.XPAHandler.Data;
using Core.Logic.XPAHandler.Logic;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic.XpaHandler;
using Jalvetia.Obvono.Core.Utilities;
using Xunit;

namespace Obvono.Tests.Xpa
{
    /// <summary>
    /// The block file rules: every block's CRC and the header's tag are checked before anything is
    /// read; the program version goes into the header by ParameterHandler's parsing rules.
    /// </summary>
    public class XpaFileRuleTests
    {
        [Theory]
        [InlineData("xpa", false, "refused: Could not read file: CRC of data block 0xE9")]
        [InlineData("xpa", true, "refused: Could not read file: Wrong magic 0xE854: no XPA or XPH header block.")]
        [InlineData("photos", false, "refused: Could not read file: CRC of data block 0xE908")]
        public void RefusesAFileWithABrokenCrcOrAWrongHeader(string command, bool wrongHeader, string message)
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                File.WriteAllBytes(host.PathOf("p.png"), new byte[] { 1, 2, 3 });
                // The same file name f serves both commands; the photo album is built from the
                // three-byte p.png written above.
                host.Run(command == "xpa" ? "xpa save " + host.PathOf("f") : $"photos save {host.PathOf("f")} {host.PathOf("p.png")}");
                byte[] file = File.ReadAllBytes(host.PathOf("f"));
                if (wrongHeader)
                {
                    // another block tag, with the block's CRC made to fit
                    file[0] = 0x54;
                    // The header's CRC field at bytes 12 to 15 is zeroed before the CRC is
                    // computed, and the header length is read from bytes 4 to 7.
                    Array.Clear(file, 12, 4);
                    byte[] header = new byte[BitConverter.ToUInt32(file, 4)];
                    Array.Copy(file, header, header.Length);
                    // With the CRC made to fit again, loading passes the CRC check and is refused
                    // for the changed tag instead.
                    BitConverter.GetBytes(Crc32.Compute(header)).CopyTo(file, 12);
                }
                else
                {
                    // Flipping every bit of the last byte breaks the CRC of the file's last block.
                    file[file.Length - 1] ^= 0xFF;
                }
                File.WriteAllBytes(host.PathOf("f"), file);

                Assert.Contains("Error: " + host.PathOf("f") + " " + message, host.Run(command + " load " + host.PathOf("f")));
            }
        }

        /// <summary>
        /// The cases cover a version with only two parts (release uint.MaxValue), one with a suffix
        /// after the third number (3) and one with a non-numeric third part (0).
        /// </summary>
        [Theory]
        [InlineData("1.2", 1u, 2u, uint.MaxValue)]
        [InlineData("1.2.3-beta", 1u, 2u, 3u)]
        [InlineData("4.5.x", 4u, 5u, 0u)]
        public void WritesTheProgramVersionIntoTheHeader(string version, uint major, uint minor, uint release)
        {
            string file = Path.GetTempFileName();
            // The file holds no devices and an empty value container carrying only the current
            // magic.
            var handler = new ParameterHandler("test");
            var contents = new XpaContents
            {
                NetTopoDevs = new X1TopoDevice[0],
                ParameterValueDataContainer = new ParameterValueDataContainer { Magic = ParameterMagic.CURRENT },
                Version = version
            };
            Assert.True(handler.SaveXpaFile(contents, file));

            var provider = new XpaProvider();
            Assert.True(provider.LoadDataFromFile(file));
            File.Delete(file);
            // The three numbers are compared in one array, so a failure shows all of them
            // together.
            Assert.Equal(new[] { major, minor, release }, new[] { provider.HeaderDataBlock.Major, provider.HeaderDataBlock.Minor, provider.HeaderDataBlock.Release });
        }
    }
}
