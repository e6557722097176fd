/*
 * Drives parameter files and photo albums through the shell's commands. Most tests log in through
 * a cloud host, connect over CAN and save a file while the system still holds its starting values.
 * They then change values with set, and check load, apply or clone against the system by reading
 * it back with gobex read, get, params or bt get. The photo test only writes and lists an album
 * and needs no connection.
 */
using System;
using System.IO;
using Obvono.Tests.Cloud;
using Xunit;

namespace Obvono.Tests.Xpa
{
    /// <summary>
    /// Parameter files and albums through the xpa and photos commands: a parameter file saved from the simulated
    /// system, read back and written to it again; a photo album saved and listed.
    /// </summary>
    public class XpaCommandTests
    {
        [Fact]
        public void SavedParameterFileShowsItsValuesAndIsWrittenBackToTheSystem()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");
                // Saved before any change, so the file holds the starting values: Max speed 60 and
                // Drive mode Outdoor.
                string saved = host.Run("xpa save " + host.PathOf("a.xpa"));
                host.Run("set 0x80600001 75");
                host.Run("set Drive mode Kerb");
                // Load only shows the file's contents, so it still reports 60 and Outdoor although
                // the system now holds 75 and Kerb.
                string shown = host.Run("xpa load " + host.PathOf("a.xpa"));
                string applied = host.Run("xpa apply " + host.PathOf("a.xpa"));

                Assert.Contains("Parameter file written to " + host.PathOf("a.xpa") + ": 7 values, 3 devices", saved);
                Assert.Contains(": written by ObvonoW 1.0.0" + Environment.NewLine + "  devices: 3" + Environment.NewLine
                    + "    node 1: model A6-0064XXXX, serial 210001" + Environment.NewLine, shown);
                // The per-type counts add up to the seven values of the save message: 1 + 5 + 1 +
                // 0 = 7.
                Assert.Contains("values: 1 enum, 5 int32, 1 float, 0 string; patch values: 0", shown);
                Assert.Contains("texts: 39, help texts: 2, menu levels: 1, monitors: 3,", shown);
                Assert.Contains("    0x80600001 Max speed = 60" + Environment.NewLine, shown);
                Assert.Contains("    0x80600005 Drive mode = Outdoor" + Environment.NewLine, shown);
                Assert.Contains("7 values written to the system", applied);
                // The system reads 60 again, so apply replaced the 75 set above.
                Assert.Contains("0x80600001 = 60", host.Run("gobex read 0x80600001"));
                Assert.Contains("Drive mode = Outdoor", host.Run("get Drive mode"));
            }
        }

        [Fact]
        public void SavedParameterFileHoldsTheByteArraysAndTheErrorHistory()
        {
            // A plain host without the cloud or a login is enough to save and load a parameter
            // file.
            using (var host = new TestHost())
            {
                host.Run("connect can");
                host.Run("xpa save " + host.PathOf("a.xpa"));

                Assert.Contains("seat presets: 2, error history: 3, byte arrays: 4", host.Run("xpa load " + host.PathOf("a.xpa")));
            }
        }

        [Fact]
        public void ApplyAndCloneLandTheFilesValuesOnTheSystemAndInTheModel()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");
                // The speed limit is raised to 90 first, so that a Max speed of 85 is accepted and
                // saved.
                host.Run("set 0x80600002 90");
                host.Run("set 0x80600001 85");
                host.Run("xpa save " + host.PathOf("fast.xpa"));
                // Max speed is lowered before the limit, so it stays within the limit of 80 that
                // follows.
                host.Run("set 0x80600001 60");
                host.Run("set 0x80600002 80");
                host.Run("set Owner name Bob");

                // Max speed 85 lands although the system's speed limit (80) comes after it in the file
                host.Run("xpa apply " + host.PathOf("fast.xpa"));
                Assert.Contains("0x80600001 = 85", host.Run("gobex read 0x80600001"));
                // The range shown by params now ends at 90, so apply also restored the saved speed
                // limit in the model.
                Assert.Contains("0x80600001 Max speed = 85 [10 .. 90, step 5]", host.Run("params"));

                // cloning does the same, and leaves the owner name, which the file does not hold
                host.Run("set 0x80600001 60");
                host.Run("set 0x80600002 80");
                host.Run("clone " + host.PathOf("fast.xpa"));
                Assert.Contains("0x80600001 = 85", host.Run("gobex read 0x80600001"));
                Assert.Contains("0x80600001 Max speed = 85 [10 .. 90, step 5]", host.Run("params"));
                Assert.Equal("Bob", host.Shell.Gobex.ReadGobexString(0x80600006));
            }
        }

        [Fact]
        public void CloneOverBluetoothWritesTheFilesValues()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");
                host.Run("xpa save " + host.PathOf("a.xpa"));
                // The file saved over CAN is cloned after reconnecting over Bluetooth.
                host.Run("disconnect");
                host.Run("connect bt");
                host.Run("bt set 0x80600001 70");

                Assert.Contains("7 values written to the system", host.Run("clone " + host.PathOf("a.xpa")));
                // The file's 60 replaced the 70 written over Bluetooth.
                Assert.Contains("0x80600001 Max speed = 60", host.Run("bt get 0x80600001"));
            }
        }

        [Fact]
        public void PhotoAlbumRoundTrip()
        {
            using (var host = new TestHost())
            {
                // Only the byte counts matter here; listing the album shows 7 and 300 bytes.
                File.WriteAllBytes(host.PathOf("chair.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
                File.WriteAllBytes(host.PathOf("seat.jpg"), new byte[300]);
                string saved = host.Run($"photos save {host.PathOf("album.xph")} {host.PathOf("chair.png")} {host.PathOf("seat.jpg")}");
                string shown = host.Run("photos load " + host.PathOf("album.xph"));

                Assert.Contains("Photo album written to " + host.PathOf("album.xph") + ": 2 photos", saved);
                // Each photo is listed by file name, a title quoted as the name without its
                // extension, and its size in bytes, in the order given to the save command.
                Assert.Equal(host.PathOf("album.xph") + ": 2 photos" + Environment.NewLine
                    + "  chair.png  \"chair\"  7 bytes" + Environment.NewLine
                    + "  seat.jpg  \"seat\"  300 bytes" + Environment.NewLine, shown);
            }
        }
    }
}
