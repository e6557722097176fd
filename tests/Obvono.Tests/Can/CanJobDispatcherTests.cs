/*
 * Tests the static CanJobDispatcher and a session's job slots directly, below the command line.
 * The dispatcher is static, so each test either starts and stops it itself or runs inside a
 * SimulatedBus, whose Dispose stops it; this way no test leaves it running for the next. Jobs for
 * node 9, which the sample system lacks, get no answer. They therefore stay in their slots long
 * enough to be inspected.
 */
using System.Collections.Generic;
using System.Threading;
using GalviTix.CanOpen;
using Xunit;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// The job dispatcher's rules. Node 9 is not in the sample system: its jobs wait for their timeout.
    /// </summary>
    public class CanJobDispatcherTests
    {
        [Fact]
        public void AtMost24SessionsAreDispatched()
        {
            // Start gets a fresh event that is never set. This test only counts sessions, so no
            // job needs to run.
            Assert.True(CanJobDispatcher.Start(new ManualResetEvent(false)));
            try
            {
                // Sessions 1 to 24 are all accepted and the 25th is refused with false, so 24 is
                // the dispatcher's limit.
                for (uint i = 1; i <= 24; i++)
                    Assert.True(CanJobDispatcher.AddSession(new SdoSession(i, i)));
                Assert.False(CanJobDispatcher.AddSession(new SdoSession(25, 25)));
            }
            finally
            {
                // Stop runs in finally, so a failed assertion still leaves the static dispatcher
                // stopped for the next test.
                CanJobDispatcher.Stop();
            }
        }

        [Fact]
        public void ASessionHasTwoJobsAtTheStackAndQueuesTheRest()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession absent = bus.Open(9);
                // These are three reads of 0x1018:0 with a 2000 ms timeout, long enough that none
                // finishes while the slots are checked.
                SdoJob[] jobs = { SimulatedBus.Job(absent, 2000), SimulatedBus.Job(absent, 2000), SimulatedBus.Job(absent, 2000) };
                foreach (SdoJob job in jobs)
                    CanJobDispatcher.PushDown(absent, job);

                // The first two jobs go into the session's two pending slots in order, and the
                // third waits in its down queue. The properties are non-public, so they are read
                // by reflection.
                Assert.Same(jobs[0], SimulatedBus.Internal(absent, "FirstPendingJob"));
                Assert.Same(jobs[1], SimulatedBus.Internal(absent, "SecondPendingJob"));
                Assert.Same(jobs[2], ((Queue<SdoJob>)SimulatedBus.Internal(absent, "DownQueue")).Peek());
            }
        }

        [Fact]
        public void CancelledJobLeavesItsSlotAndGetsNoResult()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession absent = bus.Open(9);
                SdoJob job = SimulatedBus.Job(absent, 500);
                CanJobDispatcher.PushDown(absent, job);

                // Cancelling the job in the first slot returns true and empties that slot at once.
                Assert.True(CanJobDispatcher.CancelJob(absent, job));
                Assert.Null(SimulatedBus.Internal(absent, "FirstPendingJob"));
                // 700 ms is past the job's 500 ms timeout, so a job still running would have
                // finished by now. None shows up as completed.
                Thread.Sleep(700);
                Assert.Null(absent.GetCompletedJob());
            }
        }

        [Fact]
        public void ResultOfAJobNoSessionWaitsForIsDropped()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession powerBase = bus.Open(1);
                SdoJob stray = SimulatedBus.Job(powerBase, 1000);
                stray.FinishedEvent = new ManualResetEvent(false);
                stray.Result = 12345;
                // The job is started at the stack directly, bypassing PushDown, so the session
                // holds it in no slot. The start itself still returns 0.
                Assert.Equal(0, PortStack.StartSdoJob(stray));

                // The result is dropped: the finished event stays unset for 300 ms, and the preset
                // result 12345 is left untouched.
                Assert.False(stray.FinishedEvent.WaitOne(300));
                Assert.Equal(12345u, stray.Result);
                Assert.Null(powerBase.GetCompletedJob());
                // A normal read afterwards still succeeds, so the dropped result did not leave the
                // session stuck.
                Assert.Equal(0x191u, powerBase.ReadUInt32(0x1000, 0));
            }
        }
    }
}
