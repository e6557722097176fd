using Xunit;

namespace Obvono.Tests.Model
{
    /// <summary>
    /// J09-J11 through the program's commands on the simulated system: its meta files and values
    /// read on connect, parameters got and set on the device, the menu searched.
    /// </summary>
    public class ParameterCommandTests
    {
        [Fact]
        public void ConnectReadsTheMetaFilesAndValuesIntoModelMenuAndMonitors()
        {
            using (var host = new TestHost())
            {
                Assert.Contains("System data read: 8 parameters", host.Run("connect can"));

                Assert.Contains("0x80600005 Drive mode = Outdoor [Indoor, Outdoor, Kerb]", host.Run("params"));
                Assert.Contains("    Max speed = 60", host.Run("menu"));
                string nl = System.Environment.NewLine;
                Assert.Contains("Battery" + nl + "  0x80800001 Battery voltage = 24" + nl + "  0x80800003 Drive state = Driving" + nl + "Motor temperature", host.Run("monitor"));
            }
        }

        [Fact]
        public void SetSnapsToTheStepWritesTheDeviceAndReadsBack()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                Assert.Contains("Max speed = 75 [10 .. 80, step 5]", host.Run("set Drive/Speeds/Max speed 77"));
                Assert.Contains("0x80600001 = 75", host.Run("gobex read 0x80600001"));
                Assert.Contains("Drive mode = Kerb", host.Run("set Drive mode Kerb"));
                Assert.Contains("Owner name = \"Bob\"", host.Run("set Owner name Bob"));
            }
        }

        [Fact]
        public void SetOutsideTheRangeOfTheReferenceParametersIsRefused()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                Assert.StartsWith("Error:", host.Run("set 0x80600001 85"));
                Assert.Contains("0x80600001 = 60", host.Run("gobex read 0x80600001"));
            }
        }

        [Fact]
        public void SearchFindsTheMenuEntriesOfTheText()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                string hits = host.Run("search speed");
                Assert.Contains("Drive/Speeds/Max speed   0x80600001 Max speed = 60", hits);
                Assert.DoesNotContain("Acceleration", hits);
                Assert.StartsWith("Drive/Comfort" + System.Environment.NewLine, host.Run("search Comfort"));
                // whole word, match case and regular expression filter the menu tree
                string word = host.Run("search -word max SPEED");
                Assert.Contains("    Max speed = 60", word);
                Assert.DoesNotContain("Speed limit", word);
                Assert.Contains("Info: 0 main entries found", host.Run("search -case -regex ^max"));
                Assert.Contains("Seat" + System.Environment.NewLine + "  Back angle" + System.Environment.NewLine + "    Back angle = 5", host.Run("search -param 0x80600007"));
            }
        }

        [Fact]
        public void GetShowsTheHelpTextOfTheParameter()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");

                Assert.Contains("Max speed = 60 [10 .. 80, step 5]" + System.Environment.NewLine + "  The highest speed the chair drives", host.Run("get 0x80600001"));
            }
        }
    }
}
