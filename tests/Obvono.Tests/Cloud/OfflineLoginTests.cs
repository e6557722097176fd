/*
 * Tests offline sign-in from the encrypted offline users storage, both through the shell and
 * directly against UsersStorage and its file wrapper. An online sign-in with a PIN saves the user,
 * so that a fresh Shell on the same settings can list that user and sign them in offline. Stored
 * entries are looked up by id and checked for activity and for PIN or password. An offline user
 * lapses once the revalidate period, counted from the last online sign-in, has passed. Details
 * builds the stored reply with one brand 9 access entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.DataStorage;
using Jalvetia.Obvono.Cloud.Models.Request.Body;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Core.Utilities.Security;
using Obvono.App;
using Xunit;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// Offline login from the encrypted offline users storage, and the storage's rules.
    /// </summary>
    public class OfflineLoginTests
    {
        [Fact]
        public void UserSignedInWithAPinLogsInOfflineInTheNextRun()
        {
            using (var cloud = new CloudHost())
            {
                // The fourth argument is the PIN. The storage file under settings must not contain
                // the last name as readable text.
                cloud.Run("login anna.berg dealer-pass 4711");
                string file = Path.Combine(cloud.Host.Folder, "settings", "ObvonoUsersStorage.dat");
                Assert.DoesNotContain("Berg", Encoding.UTF8.GetString(File.ReadAllBytes(file)));

                // A new Shell on the same settings and console stands for the next run. Clearing
                // the console leaves only the new output for the checks.
                var nextRun = new Shell(cloud.Host.Settings, cloud.Host.Console);
                cloud.Host.Console.GetStringBuilder().Clear();
                nextRun.Execute("users offline");
                nextRun.Execute("login offline 5 4711");
                nextRun.Execute("features 9 xpaFiles");
                string output = cloud.Host.Console.ToString();
                // Just under seven days remain right after sign-in. The minute's last digit is
                // left open because the time between sign-in and listing varies.
                Assert.Matches(@"5\s+Berg Anna\s+06d 23h 5\dm left", output);
                Assert.Contains("Info: Signed in offline as Anna Berg (user 5); offline time left 6d 23:5", output);
                // Feature rules come from the stored details, so the offline session still
                // resolves xpaFiles for brand 9.
                Assert.Matches(@"xpaFiles\s+read Visible\s+write Visible", output);
            }
        }

        [Fact]
        public void WrongPinUnknownUserAndRunOutOfflineTimeAreRefused()
        {
            using (var host = new TestHost())
            {
                string folder = Path.Combine(host.Folder, "settings");
                Directory.CreateDirectory(folder);
                // The wrapper uses the program's own pass and salt, so the shell can read what
                // this test writes.
                var storage = new UsersStorageWrapper(folder, new Encryption(CloudCommands.UsersStoragePass, CloudCommands.UsersStorageSalt));
                // The last online sign-in was two hours ago and the revalidate period is 3600 s,
                // so this user's offline time has already run out.
                storage.AddUserDetails(new CloudUserLogin { Id = 5, Username = "anna", Password = "pw", Pin = "4711" }, Details(5, "Berg", DateTime.Now.AddHours(-2), 3600));
                storage.WriteToFile();

                // A wrong PIN and an unknown id each give their own status. The correct PIN for
                // the lapsed user gets past both checks and is refused for time, and that user is
                // also absent from the offline list.
                Assert.Contains("Error: Offline login refused: INVALID_USER_OR_PASSWORD", host.Run("login offline 5 1234"));
                Assert.Contains("Error: Offline login refused: INTERNAL_USER_NOT_FOUND", host.Run("login offline 6 4711"));
                Assert.Contains("Error: Offline login refused: GENERAL_FAILURE (The offline time has run out; sign in online.)", host.Run("login offline 5 4711"));
                Assert.DoesNotContain("Berg", host.Run("users offline"));
            }
        }

        [Fact]
        public void FindUserDetailsStorageChecksActivityPinAndPassword()
        {
            var storage = new UsersStorage();
            // User 1 is stored with a password and no PIN; user 2 is stored with a PIN and no
            // password.
            storage.AddUserDetails(new CloudUserLogin { Id = 1, Username = "a", Password = "secret" }, Details(1, "A", DateTime.Now, 60));
            storage.AddUserDetails(new OfflineLogin { Id = 2, Pin = "1111" }, Details(2, "B", DateTime.Now, 60));

            // User 1, who stored no PIN, passes an offline login with any PIN. A cloud login for
            // user 1 is compared with the stored password. User 2 stored a PIN, so a login without
            // one is refused.
            Assert.Equal(ResponseStatusCode.GENERAL_SUCCESS, storage.FindUserDetailsStorage(new OfflineLogin { Id = 1, Pin = "any" }).Details.StatusCode);
            Assert.Equal(ResponseStatusCode.INVALID_USER_OR_PASSWORD, storage.FindUserDetailsStorage(new CloudUserLogin { Id = 1, Password = "wrong" }).Details.StatusCode);
            Assert.Equal(ResponseStatusCode.GENERAL_SUCCESS, storage.FindUserDetailsStorage(new CloudUserLogin { Id = 1, Password = "secret" }).Details.StatusCode);
            Assert.Equal(ResponseStatusCode.INVALID_USER_OR_PASSWORD, storage.FindUserDetailsStorage(new OfflineLogin { Id = 2 }).Details.StatusCode);
            // Position 1 holds user 2, the second one added. An inactive user is refused with
            // USER_INACTIVE even with the right PIN.
            storage.UserDetails[1].IsActive = false;
            Assert.Equal(ResponseStatusCode.USER_INACTIVE, storage.FindUserDetailsStorage(new OfflineLogin { Id = 2, Pin = "1111" }).Details.StatusCode);
        }

        [Fact]
        public void OfflineUsersHaveAPinAndRevalidatePeriodLeftSortedByLastName()
        {
            var storage = new UsersStorage();
            // Periods are in seconds. User 1 signed in 3590 s ago against 3600 s, so 10 s remain,
            // which shows as 00d 00h 00m. User 2 is 10 s past its period and is left out, as is
            // user 3, who has no PIN. The remaining users are sorted by last name, so user 4 comes
            // before user 1.
            storage.AddUserDetails(new OfflineLogin { Id = 1, Pin = "1" }, Details(1, "Young", DateTime.Now.AddSeconds(-3590), 3600));
            storage.AddUserDetails(new OfflineLogin { Id = 2, Pin = "2" }, Details(2, "Old", DateTime.Now.AddSeconds(-3610), 3600));
            storage.AddUserDetails(new OfflineLogin { Id = 3 }, Details(3, "NoPin", DateTime.Now, 3600));
            storage.AddUserDetails(new OfflineLogin { Id = 4, Pin = "4" }, Details(4, "Able", DateTime.Now, 7200));

            List<OfflineUserDetails> users = storage.OfflineUsers();

            Assert.Equal(new[] { 4, 1 }, users.ConvertAll(u => u.UserId));
            Assert.Equal("00d 00h 00m", users[1].RemainingOfflineTime);
        }

        [Fact]
        public void UnreadableStorageStartsEmptyAndUnwritableStorageIsReported()
        {
            // A file that does not decrypt gives an empty store instead of an exception. Writing
            // into a folder that does not exist raises UsersStorageNotAccessible.
            string folder = Path.Combine(Path.GetTempPath(), "obvono-store-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ObvonoUsersStorage.dat"), "not encrypted");
            var encryption = new Encryption("pass", "salt-of-the-store");
            Assert.Empty(new UsersStorageWrapper(folder, encryption).OfflineUsers());

            var lost = new UsersStorageWrapper(Path.Combine(folder, "missing"), encryption);
            bool reported = false;
            lost.UsersStorageNotAccessible += (sender, e) => reported = true;
            lost.WriteToFile();
            Assert.True(reported);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Builds a successful reply with one brand 9 access entry. Its revalidate period, in
        /// seconds from onlineLogin, bounds offline use.
        /// </summary>
        private static UserDetailsResponse Details(int id, string lastName, DateTime onlineLogin, int revalidatePeriod)
        {
            return new UserDetailsResponse
            {
                Id = id, FirstName = "F", LastName = lastName, StatusCode = ResponseStatusCode.GENERAL_SUCCESS, LastOnlineLogin = onlineLogin,
                Access = new List<CloudUserAccess> { new CloudUserAccess { DomainCode = 9, RevalidatePeriod = revalidatePeriod } }
            };
        }
    }
}
