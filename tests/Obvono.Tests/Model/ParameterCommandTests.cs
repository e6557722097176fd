/*
 * Runs whole command lines through a TestHost shell against the simulated system and checks the
 * console text each command returns. Tests that need a signed-in user or access levels run inside
 * a CloudHost and log in before changing protected values. The gobex commands read and write the
 * device directly, so they show what a set really wrote, apart from the model's view.
 */
using Obvono.Tests.Cloud;
using Xunit;

namespace Obvono.Tests.Model
{
    /// <summary>
    /// The parameter jobs through the program's commands on the simulated system: its meta files and values
    /// read on connect, parameters got and set on the device, the menu searched.
    /// </summary>
    public class ParameterCommandTests
    {
        [Fact]
        public void ConnectReadsTheMetaFilesAndValuesIntoModelMenuAndMonitors()
        {
            using (var host = new TestHost())
            {
                // Connecting reads the meta files and reports how many parameters it found.
                Assert.Contains("System data read: 8 parameters", host.Run("connect can"));

                // params lists the GUID, name and value, and for an enum also the names of its
                // enumerators.
                Assert.Contains("0x80600005 Drive mode = Outdoor [Indoor, Outdoor, Kerb]", host.Run("params"));
                Assert.Contains("    Speed limit = 80", host.Run("menu"));
                string nl = System.Environment.NewLine;
                // monitor prints each group name followed by its indented values, one per line.
                Assert.Contains("Battery" + nl + "  0x80800001 Battery voltage = 24" + nl + "  0x80800003 Drive state = Driving" + nl + "Motor temperature", host.Run("monitor"));
            }
        }

        [Fact]
        public void TextParametersAreReadFromTheDevice()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                Assert.Contains("0x80600006 Owner name = \"Anna\"", host.Run("params"));

                // The gobex write goes to the device only, and get then shows the new text, so get
                // reads from the device and not the value held since connect.
                host.Run("gobex write 0x80600006 str:Carla");
                Assert.Contains("0x80600006 Owner name = \"Carla\"", host.Run("get 0x80600006"));
                // set takes a quoted parameter name and a quoted value that contains a space.
                host.Run("set \"Owner name\" \"Carla Dahl\"");
                Assert.Contains("0x80600006 = \"Carla Dahl\"", host.Run("gobex string 0x80600006"));
            }
        }

        [Fact]
        public void SetWritesATextWithItsClosingZero()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                // Without quotes, the words before the last one make up the name "Owner name" and
                // the last word is the value.
                host.Run("set Owner name Bo");
                // The device holds the two bytes of "Bo" followed by a closing zero.
                Assert.Contains("data: 42 6F 00", host.Run("gobex read 0x80600006"));

                // An empty text writes only the closing zero.
                host.Run("set 0x80600006 \"\"");
                Assert.Contains("data: 00", host.Run("gobex read 0x80600006"));
                host.Run("disconnect");
                // Reconnecting reads all 8 parameters again, and the text comes back empty.
                Assert.Contains("System data read: 8 parameters", host.Run("connect can"));
                Assert.Contains("0x80600006 Owner name = \"\"", host.Run("get 0x80600006"));
            }
        }

        [Fact]
        public void SetSnapsToTheStepWritesTheDeviceAndReadsBack()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                // Logging in raises the access level, so Max speed can be written.
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");

                // 77 snaps down to the step grid that starts at 10: (77 - 10) / 5 = 13.4, floored
                // to 13, and 10 + 13 * 5 = 75.
                Assert.Contains("Max speed = 75 [10 .. 80, step 5]", host.Run("set Drive/Speeds/Max speed 77"));
                Assert.Contains("0x80600001 = 75", host.Run("gobex read 0x80600001"));
                // An enum is set by its enumerator name, and a text by plain words.
                Assert.Contains("Drive mode = Kerb", host.Run("set Drive mode Kerb"));
                Assert.Contains("Owner name = \"Bob\"", host.Run("set Owner name Bob"));
            }
        }

        [Fact]
        public void NegativeIntegersKeepTheirTypesMinimum()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                // the patching shows the back angle 90 degrees up: 80 is the device's -10
                Assert.Contains("Back angle = 80 [45 .. 135, step 1]", host.Run("set Back angle 80"));
                // The raw read shows the 32-bit pattern of -10 as an unsigned number: 2^32 - 10 =
                // 4294967286.
                Assert.Contains("0x80600007 = 4294967286", host.Run("gobex read 0x80600007"));
            }
        }

        [Fact]
        public void SetOutsideTheRangeOfTheReferenceParametersIsRefused()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");

                // 85 lies above the 80 that Speed limit allows, so the set fails and the error
                // names both reference parameters.
                Assert.StartsWith("Error: 85 is not a value of 0x80600001 Max speed [10 .. 80, step 5] (limited by Min speed and Speed limit)", host.Run("set 0x80600001 85"));
                // The refused value never reaches the device, which keeps 60.
                Assert.Contains("0x80600001 = 60", host.Run("gobex read 0x80600001"));
            }
        }

        [Fact]
        public void SetResolvesTheDependentParametersAndWritesThem()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");

                // Max speed (60) follows its speed limit down, then its minimum up
                Assert.Contains("0x80600001 Max speed = 50 [10 .. 50, step 5]", host.Run("set 0x80600002 50"));
                // The lowered Max speed is also written to the device, not only shown.
                Assert.Contains("0x80600001 = 50", host.Run("gobex read 0x80600001"));
                host.Run("set 0x80600002 80");
                // With the limit back at 80, raising Min speed to 60 moves Max speed from 50 up to
                // 60 and its range to 60 .. 80.
                Assert.Contains("0x80600001 Max speed = 60 [60 .. 80, step 5]", host.Run("set 0x80600003 60"));
                Assert.Contains("0x80600001 = 60", host.Run("gobex read 0x80600001"));
            }
        }

        [Fact]
        public void TheSignedInUsersAccessLevelLimitsWhatIsShownAndWritten()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("connect can");

                // nobody signed in: the user level reads the speed limit but not Max speed, and writes neither
                Assert.DoesNotContain("Max speed", host.Run("params"));
                Assert.Contains("Error: 0x80600001 Max speed: read access needs Service; the access level for brand 9 is User.", host.Run("get 0x80600001"));
                Assert.Contains("Error: 0x80600002 Speed limit: write access needs Service; the access level for brand 9 is User.", host.Run("set 0x80600002 50"));
                // The refused write leaves the device's speed limit at 80.
                Assert.Contains("0x80600002 = 80", host.Run("gobex read 0x80600002"));

                host.Run("login anna.berg dealer-pass");
                // After login the level for the brand is Dealer, which is enough to read Max speed
                // and write the speed limit.
                Assert.Contains("Access levels: 2 defined; brand 9: Dealer", host.Run("brand"));
                Assert.Contains("0x80600001 Max speed = 60", host.Run("params"));
                Assert.Contains("0x80600002 Speed limit = 50", host.Run("set 0x80600002 50"));
            }
        }

        [Fact]
        public void SearchFindsTheMenuEntriesOfTheText()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("connect can");
                // Logging in after connecting works as well, and the search then shows Max speed,
                // which the user level hides.
                host.Run("login anna.berg dealer-pass");

                string hits = host.Run("search speed");
                // Each hit shows its padded menu path, then the GUID, name and value.
                Assert.Contains("Drive/Speeds/Max speed   0x80600001 Max speed = 60", hits);
                // Only entries that match the text are listed; Acceleration has no match.
                Assert.DoesNotContain("Acceleration", hits);
                // A match on a submenu name starts the output with that submenu's path.
                Assert.StartsWith("Drive/Comfort" + System.Environment.NewLine, host.Run("search Comfort"));
                // whole word, match case and regular expression filter the menu tree
                string word = host.Run("search -word max SPEED");
                // With whole word on and match case off, "max SPEED" matches "Max speed". Speed
                // limit does not contain the whole text, so it is left out.
                Assert.Contains("    Max speed = 60", word);
                Assert.DoesNotContain("Speed limit", word);
                // With match case on, ^max misses "Max speed", so no main entry is found.
                Assert.Contains("Info: 0 main entries found", host.Run("search -case -regex ^max"));
                // Searching by GUID prints the tree down to the leaf; 95 is the patched view of
                // the device's back angle.
                Assert.Contains("Seat" + System.Environment.NewLine + "  Back angle" + System.Environment.NewLine + "    Back angle = 95", host.Run("search -param 0x80600007"));
            }
        }

        [Fact]
        public void GetShowsTheHelpTextOfTheParameter()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("connect can");
                host.Run("login anna.berg dealer-pass");

                // The help text follows the value line, indented by two spaces.
                Assert.Contains("Max speed = 60 [10 .. 80, step 5]" + System.Environment.NewLine + "  The highest speed the chair drives", host.Run("get 0x80600001"));
            }
        }
    }
}
