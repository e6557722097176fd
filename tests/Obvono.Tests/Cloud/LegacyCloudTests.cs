/*
 * Drives the legacy cloud commands through the cloud test host, then inspects what the fake server
 * recorded. The first test walks the whole path in order: sign-in, registration, user listing,
 * connecting to CAN, the connection log, a session, and the two uploads. The later steps depend on
 * the earlier ones. The next two tests check how server statuses and failures become error lines,
 * and that a failed sign-in drops the user signed in before it. The last test checks how Device
 * cleans and shortens its fields.
 */
using System;
using System.IO;
using System.Linq;
using Jalvetia.Obvono.Core.Logic.CloudClient;
using Xunit;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// The legacy cloud service: access level, device registration, user data, connection log
    /// and session, configuration and diagnostics upload.
    /// </summary>
    public class LegacyCloudTests
    {
        [Fact]
        public void LegacyServiceSignsInRegistersLogsAndUploads()
        {
            using (var cloud = new CloudHost())
            {
                // The sign-in output carries the user, each brand with its level, the licence with
                // its revalidate period in seconds, and the device count. The rest of the test
                // runs in this session.
                string user = cloud.Run("legacy login anna.berg dealer-pass");
                Assert.Contains("User 5: Anna Berg", user);
                Assert.Contains("brand 10 Quantum: Service until", user);
                Assert.Contains("licence Unlimited until 9999-12-31 23:59, revalidate every 604800 s, None, 0 feature rules: valid", user);
                Assert.Contains("devices: 1 of 2", user);
                Assert.Contains("Info: Device registered with the legacy cloud service.", cloud.Run("legacy register bench"));
                Assert.Contains("eva.holm", cloud.Run("legacy users 9"));
                // The bus connection must come before the log, session and diagnostics commands.
                // Their records carry chair device serials and models, as the asserts below show.
                cloud.Run("connect can");
                cloud.Run("legacy log SN-1");
                cloud.Run("legacy session start SN-1");
                cloud.Run("legacy session add MaxSpeed 60 70");
                Assert.Contains("ended", cloud.Run("legacy session end"));
                File.WriteAllBytes(cloud.Host.PathOf("chair.xpa"), new byte[] { 0, 10, 13, 255, 45, 45 });
                Assert.Contains("Info: Configuration", cloud.Run("legacy upload config " + cloud.Host.PathOf("chair.xpa") + " SN-1"));
                Assert.Contains("Info: Diagnostics uploaded.", cloud.Run("legacy upload diagnostics SN-1"));

                // Registration adds one device to the first user, so the one device reported at
                // sign-in becomes two.
                Assert.Equal(2, cloud.Server.Users[0].Devices.Count);
                Assert.Equal("SN-1", (string)cloud.Server.ConnectionLog.Single()["wheelchairSN"]);
                Assert.Equal("210417 A6-0102XXXX 210001 A6-0064XXXX", string.Join(" ", new[] { "logicalMasterSN", "logicalMasterModel", "powerbaseSN", "powerbaseModel" }
                    .Select(field => (string)cloud.Server.ConnectionLog.Single()[field])));
                // Configurations are keyed by serial and file name. The bytes include 0, line
                // feed, carriage return and 255, so any text conversion of the file on the way
                // would change them.
                Assert.Equal(new byte[] { 0, 10, 13, 255, 45, 45 }, cloud.Server.Configurations["SN-1/chair.xpa"]);
                Assert.Equal("SN-1", (string)cloud.Server.Diagnostics.Single()["chairInfo"]["chairSerialNumber"]);
                // Devices and error entries are expected in exactly this order, the error log
                // newest first.
                Assert.Equal(new[] { "210001", "210417", "200933" }, cloud.Server.Diagnostics.Single()["systemDetail"].Select(device => (string)device["serialNumber"]));
                Assert.Equal(new[] { "2022-01-20 23:59:58", "2021-06-02 17:04:09", "2021-06-01 08:15:03" }, cloud.Server.Diagnostics.Single()["errorLog"].Select(error => (string)error["date"]));
            }
        }

        [Fact]
        public void ServiceStatusesBecomeTheProgramsRefusals()
        {
            using (var cloud = new CloudHost())
            {
                // A sign-in refusal prints the server's status name after a fixed prefix. A
                // registration refusal also adds the server's message in parentheses.
                Assert.Contains("Error: Legacy sign-in refused: INVALID_USER_OR_PASSWORD", cloud.Run("legacy login anna.berg wrong"));
                Assert.Contains("Error: Legacy sign-in refused: PASSWORD_EXPIRED", cloud.Run("legacy login eva.holm old-pass"));
                Assert.Contains("Error: Not signed in to the legacy cloud service", cloud.Run("legacy register"));
                cloud.Run("legacy login tom.lind service-pass");
                Assert.Contains("Error: Legacy device registration refused: REGISTER_FAILED_NO_FREE_SLOT (Device limit reached.)", cloud.Run("legacy register"));
                cloud.Run("legacy session start SN-2");
                // Changing the stored password after sign-in makes the next session call fail, so
                // later calls are checked against the server's current credentials.
                cloud.Server.Users[1].Password = "changed";
                Assert.Contains("Error: Invalid user or password", cloud.Run("legacy session add MaxSpeed 1 2"));
                // Moving the licence expiration of the first user's second access entry to a fixed
                // earlier date makes the correct password fail. The register that follows shows
                // that the earlier sign-in was dropped as well.
                cloud.Server.Users[0].Access[1]["licenseExpiration"] = new DateTime(2022, 6, 30);
                Assert.Contains("Error: Legacy sign-in refused: INVALID_USER_OR_PASSWORD", cloud.Run("legacy login anna.berg dealer-pass"));
                Assert.Contains("Error: Not signed in to the legacy cloud service", cloud.Run("legacy register"));
            }
        }

        [Fact]
        public void ALegacySignInThatFailsOtherwiseDoesNotKeepTheUserBefore()
        {
            using (var cloud = new CloudHost())
            {
                cloud.Run("legacy login anna.berg dealer-pass");
                // With the server disposed, the next sign-in fails as INTERNAL_FAILURE, and its
                // output must not show the previously signed-in user.
                cloud.Server.Dispose();

                string output = cloud.Run("legacy login tom.lind service-pass");
                Assert.Contains("Error: Legacy sign-in refused: INTERNAL_FAILURE", output);
                Assert.DoesNotContain("User 5: Anna Berg", output);
            }
        }

        [Fact]
        public void DeviceFieldsAreCleanedAndCut()
        {
            // The 18 leading name characters lose one character and turn the others outside the
            // kept set into underscores, leaving 17. Only 23 of the 40 x's then fit, for a name of
            // 40 characters. The hash is cut to 32 characters, the platform is shortened to its
            // first two words, and a null name becomes empty.
            var device = new Device { Devicename = "Bench #1 (Ålesund)" + new string('x', 40), DeviceHash = new string('h', 40), Platform = "Windows 11 x64", Password = null };

            Assert.Equal("Bench _1 _lesund_" + new string('x', 23), device.Devicename);
            Assert.Equal(32, device.DeviceHash.Length);
            Assert.Equal("Windows 11", device.Platform);
            Assert.Equal(string.Empty, new Device { Devicename = null }.Devicename);
        }
    }
}
