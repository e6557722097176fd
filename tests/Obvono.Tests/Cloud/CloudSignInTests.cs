/*
 * Runs the program's cloud commands through CloudHost, which points them at an in-process cloud
 * server holding the sample users. Most tests sign in with login first, then check user details,
 * device registration, user queries and feature visibility as printed text. Others check that a
 * refused online or offline login leaves no one signed in. They also check that an offline login
 * replaces the online user but allows only feature queries. The last tests cover an unreachable
 * identity server and full or missing access, which are reported as errors.
 */
using System.Collections.Specialized;
using Xunit;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// OIDC sign-in, user details, device registration, user query and cloud feature access.
    /// </summary>
    public class CloudSignInTests
    {
        [Fact]
        public void SignedInUserReadsDetailsRegistersQueriesAndSeesFeatures()
        {
            using (var cloud = new CloudHost())
            {
                // A successful login names the user and their user id, 5 here.
                Assert.Contains("Info: Signed in as Anna Berg (user 5).", cloud.Run("login anna.berg dealer-pass"));
                string user = cloud.Run("user");
                // The user line packs the brand's access level, licence, revalidation period in
                // seconds, resource and count of feature rules into one text.
                Assert.Contains("brand 9 Pride: Dealer until 2030-12-31 00:00, licence Standard until 2030-12-31 00:00, revalidate every 604800 s, Pro, 3 feature rules: valid", user);
                // One of the user's two device slots is taken, so registering "bench" takes the
                // second.
                Assert.Contains("devices: 1 of 2", user);
                Assert.Contains("Info: Device registered: 2 of 2 slots taken.", cloud.Run("register bench"));
                Assert.Contains("bench (", cloud.Run("user"));
                // The query result lists the other sample user but not the signed-in one.
                string users = cloud.Run("users query 7 42");
                Assert.Contains("tom.lind", users);
                Assert.DoesNotContain("anna.berg", users);
                string features = cloud.Run("features 9 xpaFiles updateFirmware cloning");
                // Each feature line shows read and write visibility, taken from the signed-in
                // user's rules for brand 9.
                Assert.Matches(@"xpaFiles\s+read Visible\s+write Visible", features);
                Assert.Matches(@"updateFirmware\s+read Visible\s+write Hidden", features);
                Assert.Matches(@"cloning\s+read Hidden\s+write Hidden", features);
            }
        }

        [Fact]
        public void RefusedSignInLeavesTheProgramSignedOut()
        {
            using (var cloud = new CloudHost())
            {
                cloud.Run("login anna.berg dealer-pass");
                // A wrong password and an expired password both fail as INTERNAL_FAILURE, with the
                // server's reason in brackets. The refusal also drops the session signed in before
                // it.
                Assert.Contains("Error: Sign-in refused: INTERNAL_FAILURE (access_denied: Invalid user or password)", cloud.Run("login anna.berg wrong"));
                Assert.Contains("Error: Sign-in refused: INTERNAL_FAILURE (access_denied: Login failed: password expired)", cloud.Run("login eva.holm old-pass"));
                Assert.Contains("Error: Not signed in to the cloud; use login first.", cloud.Run("user"));
                // The feature command reports a missing sign-in with its own text, which lacks "to
                // the cloud".
                Assert.Contains("Error: Not signed in; use login first.", cloud.Run("features 9"));
                // The fourth argument is stored with this login, and a later offline login for
                // user 5 must match it.
                cloud.Run("login anna.berg dealer-pass 4711");
                // A non-matching value is refused, and the online session from the line before is
                // gone as well.
                Assert.Contains("Error: Offline login refused: INVALID_USER_OR_PASSWORD", cloud.Run("login offline 5 0000"));
                Assert.Contains("Error: Not signed in to the cloud; use login first.", cloud.Run("user"));
            }
        }

        [Fact]
        public void OfflineLoginOfAnotherUserReplacesTheUserSignedInOnline()
        {
            using (var cloud = new CloudHost())
            {
                // Signing in online with 4711 lets user 5 log in offline later, even after another
                // user has signed in online.
                cloud.Run("login anna.berg dealer-pass 4711");
                cloud.Run("login tom.lind service-pass");
                cloud.Run("login offline 5 4711");
                // After the offline login, commands that need the cloud refuse, while feature
                // visibility still answers from user 5's rules.
                Assert.Contains("Error: Not signed in to the cloud; use login first.", cloud.Run("user"));
                Assert.Contains("Error: Not signed in to the cloud; use login first.", cloud.Run("register bench"));
                Assert.Matches(@"xpaFiles\s+read Visible\s+write Visible", cloud.Run("features 9 xpaFiles"));
            }
        }

        [Fact]
        public void UnreachableIdentityServerIsAnInternalFailure()
        {
            // The sign-in authority points at a free loopback port with nothing listening, so the
            // sign-in reaches no server.
            using (var host = new TestHost(settings: new NameValueCollection { { "SignInAuthority", "http://127.0.0.1:" + CloudHost.FreePort() } }))
            {
                Assert.Contains("Error: Sign-in refused: INTERNAL_FAILURE", host.Run("login anna.berg dealer-pass"));
            }
        }

        [Fact]
        public void FullDeviceSlotsAndExpiredOrMissingAccessAreRefused()
        {
            using (var cloud = new CloudHost())
            {
                cloud.Run("login tom.lind service-pass");
                // This user's single device slot is already taken.
                Assert.Contains("Error: Device registration refused: REGISTER_FAILED_NO_FREE_SLOT (All 1 device slots are taken.)", cloud.Run("register"));
                // The error gives both end dates: the access level has ended while the licence is
                // still valid.
                Assert.Contains("Error: The access of user 7 for brand 9 has expired (access level until 2021-06-30, licence until 2030-12-31).", cloud.Run("features 9"));
                // A brand with no access entry at all gets its own message.
                Assert.Contains("Error: User 7 has no access for brand 1.", cloud.Run("features 1"));
            }
        }
    }
}
