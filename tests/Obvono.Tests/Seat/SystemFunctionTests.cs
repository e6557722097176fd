/*
 * The tests run "function <id> <buttons>" on a host connected over CAN and check the printed step
 * trace. They also check the ids TestGobexHandler recorded as written, in order, and the system
 * state read over SDO at index 0x2101. One test swaps in an edited system functions file before
 * the run. The last test sends each access mode through SystemAccess and reads the resulting
 * programmer access command back from the SDO session.
 */
using System;
using System.IO;
using System.Linq;
using jalvetia.systemfunctions;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.SystemFunctions;
using Obvono.Tests.Model;
using Xunit;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// A guided system function run step by step by ObvonoFunctionExecutor over the connected
    /// system (values through IGobexHandler, system states on the simulated logical master).
    /// </summary>
    public class SystemFunctionTests
    {
        [Fact]
        public void FunctionRunsItsStepsWritingMarkersAndAdjustedValuesOnButtonsThatCommitThem()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex, true))
            {
                // The numbers after the id are the buttons pressed at each step in turn: 1 at the
                // first step, then 2 at the second.
                string[] lines = host.Run("function 0x80900001 1 2").Replace("\r", "").Split('\n');
                Assert.Equal(new[]
                {
                    "Step 0x80900001 (state 0, access mode 3)", "  adjust 0x80600002 Speed limit = 60", "  value 0x80600001 Max speed = 50",
                    "  monitor 0x80800001 Battery voltage = 24.5", "Button 1", "Step 0x80900002 (state 1, access mode 3)",
                    "  adjust 0x80600003 Min speed = 10", "Button 2", "Step 0x80900003 (state 2, access mode 0), last"
                }, lines.Take(9));

                // step markers carry the step's data, the last one 150000; button 1 of step 1 (type 1)
                // writes its adjusted value, button 2 of step 2 (type 2) does not
                Assert.Equal(new[] { SampleSeatSystem.Step1, SampleSystem.SpeedLimit, SampleSeatSystem.Step2, SampleSeatSystem.Step3 }, gobex.Written);
                // Each step marker holds its own value, so Step1 is 1, Step2 is 2 and Step3 is
                // 150000.
                Assert.Equal(new uint[] { 1, 2, 150000 }, new[] { SampleSeatSystem.Step1, SampleSeatSystem.Step2, SampleSeatSystem.Step3 }.Select(gobex.Value));
                // the system started in state 12, not normal: the last step (mode 0) leaves it configurable
                Assert.Contains("(10)", host.Run("sdo read 2 0x2101 1"));
            }
        }

        [Fact]
        public void Button2OfTypeOneWritesTheAdjustedValuesAlsoWhenButton1HasNoType()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex, true))
            {
                // The second step (index 1) is edited so that its button 1 has no type and its
                // button 2 has type 1.
                SystemFunctionData functions = SampleSeatSystem.SystemFunctions();
                functions.steps[1].Button1TypeSpecified = false;
                functions.steps[1].Button2Type = 1;
                // The edited functions replace the preloaded file before the run, so the function
                // reads them.
                FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.SYSFNCT_KEY).Content =
                    NewGenFile.Write(Magic.SystemFunctionsMagic, Magic.SystemFunctionInternalMagic, functions);

                host.Run("function 0x80900001 1 2");
                // With button 2 now of type 1, MinSpeed is written between the Step2 and Step3
                // markers.
                Assert.Equal(new[] { SampleSeatSystem.Step1, SampleSystem.SpeedLimit, SampleSeatSystem.Step2, SampleSystem.MinSpeed, SampleSeatSystem.Step3 }, gobex.Written);
            }
        }

        [Fact]
        public void OverCanAFunctionStartsFromTheSystemsStateAndMarksItsStepsAndAStepIdIsRefused()
        {
            // A plain TestHost without SeatHost, so the function runs on the system's own files.
            using (var host = new TestHost())
            {
                host.Run("connect can");
                host.Run("sdo write 2 0x2101 1 3");
                Assert.Contains("System function 0x80900001 done", host.Run("function 0x80900001 1 2"));
                Assert.Contains("0x80900001 = 1 ", host.Run("gobex read 0x80900001"));
                Assert.Contains("0x80900002 = 2 ", host.Run("gobex read 0x80900002"));
                Assert.Contains("0x80900003 = 150000 ", host.Run("gobex read 0x80900003"));
                // started in normal: the last step sets it again
                Assert.Contains("(6)", host.Run("sdo read 2 0x2101 2"));

                // Asking for a step id directly is refused, and the message names the step that
                // leads to it.
                Assert.StartsWith("Error: 0x80900002 is no system function: it is a step reached from step 0x80900001.", host.Run("function 0x80900002"));
            }
        }

        [Fact]
        public void AFunctionOfASystemWithoutItsFunctionsFileIsRefusedWithTheReason()
        {
            using (var host = new TestHost())
            {
                // The functions file is removed from the simulated master before connecting, so
                // reading it fails.
                File.Delete(Path.Combine(host.Folder, "system", "02-master", "files", "system", "sysfnct.pb"));
                host.Run("connect can");

                Assert.StartsWith("Error: The system functions file could not be read.", host.Run("function 0x80900001 1 2"));
            }
        }

        [Fact]
        public void SystemStatesAreSentAsProgrammerAccessCommands()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                var session = host.Shell.Can.Access.SdoSession;
                // SystemAccess is given a fresh handler and the CAN access; the commands are then
                // checked on the same SDO session.
                var access = new SystemAccess(new TestGobexHandler(), host.Shell.Can.Access);
                foreach (var (mode, command) in new[]
                         {
                             // in an order the system's programmer access states allow
                             (EAccessMode.EE_ACCESS_MODE_CONFIGURABLE, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE),
                             (EAccessMode.EE_ACCESS_MODE_DRIVE_INHIBIT, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_DRIVE_INHIBIT),
                             (EAccessMode.EE_ACCESS_MODE_OUTPUT_INHIBIT, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_OUTPUT_INHIBIT),
                             (EAccessMode.EE_ACCESS_MODE_ALWAYS, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_NORMAL),
                             (EAccessMode.EE_ACCESS_MODE_CONFIGURABLE, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE),
                             (EAccessMode.EE_ACCESS_MODE_POWER_CYCLE_REQ, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_POWER_OFF_CYCLE_REQUIRED)
                         })
                {
                    // Wait blocks until the state is sent, so the read that follows sees its
                    // command.
                    access.TriggerSystemState((uint)mode).Wait();
                    Assert.Equal((uint)command, session.ReadUInt32(0x2101, 1, 1000));
                }
            }
        }
    }
}
