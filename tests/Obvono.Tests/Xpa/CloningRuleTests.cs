using Jalvetia.Obvono.Core.DataModel;
using Obvono.Tests.Cloud;
using Xunit;

namespace Obvono.Tests.Xpa
{
    /// <summary>
    /// Cloning a parameter file to a system through the clone command: what may be cloned, and how
    /// the cloned values are fitted to the target's limits.
    /// </summary>
    public class CloningRuleTests
    {
        [Fact]
        public void ClonesOnlyClonableValuesHeldToTheTargetsOwnLimits()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");
                host.Run("xpa save " + host.PathOf("source.xpa"));
                host.Run("set 0x80600002 50");
                host.Shell.System.Root.GetParameterRef(0x80600002).NonClonable = true;
                string cloned = host.Run("clone " + host.PathOf("source.xpa"));

                // the speed limit is not cloned, and Max speed is held to the target's own limit
                Assert.DoesNotContain("0x80600002", cloned);
                Assert.Contains("  0x80600001 Max speed: Integer Parameter Dependency - [Min:Min speed / MaxSpeed limit] [10/50]; 60 -> 50", cloned);
                Assert.Contains("0x80600001 = 50", host.Run("gobex read 0x80600001"));
                Assert.Contains("0x80600002 = 50", host.Run("gobex read 0x80600002"));
            }
        }

        [Fact]
        public void AValueWhoseUnitDiffersOnTheTargetIsNotCloned()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");
                host.Run("xpa save " + host.PathOf("source.xpa"));
                host.Run("set 0x80600001 75");
                var maxSpeed = (Int32Parameter)host.Shell.System.Root.GetParameterRef(0x80600001);
                maxSpeed.Int32ParamTypeRef = new Int32ParameterType(maxSpeed.Int32ParamTypeRef) { Unit = maxSpeed.Int32ParamTypeRef.Unit + 1 };

                Assert.Contains("  0x80600001 Max speed: indifferent Unit", host.Run("clone " + host.PathOf("source.xpa")));
                Assert.Contains("0x80600001 = 75", host.Run("gobex read 0x80600001"));
            }
        }
    }
}
