/*
 * Tests the Gobex client on object 0x2005 of node 2 over a simulated bus, with each test opening
 * its own bus and disposing it at the end. They cover an extended value written and read back
 * under one GUID, a simple read under another GUID, a bulk read of two GUIDs, and a background
 * read of all values that must end cancelled.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using GalviTix.CanOpen;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers;
using Xunit;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// JalvetiaSdoGobex on object 0x2005 of the logical master (node 2) of the sample system.
    /// </summary>
    public class JalvetiaSdoGobexTests
    {
        [Fact]
        public void ValueWrittenIsReadBackExtendedOrSimple()
        {
            using (var bus = new SimulatedBus())
            {
                var gobex = new JalvetiaSdoGobex(bus.Open(2), 0x2005, false);
                // The trailing NUL is part of the bytes, so DataSize counts it: 15 characters plus
                // NUL gives 16.
                byte[] path = Encoding.UTF8.GetBytes("/update/new.xpb\0");
                gobex.Guid = 0x81E20007;
                gobex.DataSize = (uint)path.Length;
                gobex.ExtData = path;
                Assert.True(gobex.WriteExt());

                // ExtData is cleared first so the assertion below proves the bytes came back from
                // the node, not from the earlier assignment.
                gobex.ExtData = null;
                Assert.True(gobex.Read());
                Assert.Equal(GobexStatus.ReadingExtDone, gobex.Status);
                Assert.Equal(path, gobex.ExtData);

                // The same object is read under a different GUID; the status shows that this
                // answer arrived as a simple value.
                gobex.Guid = 0x80200101;
                Assert.True(gobex.Read());
                Assert.Equal(GobexStatus.ReadingSimpleDone, gobex.Status);
                Assert.Equal(3u, gobex.SimpleValue);
            }
        }

        [Fact]
        public void BulkReadAnswersGuidValuePairs()
        {
            using (var bus = new SimulatedBus())
            {
                var gobex = new JalvetiaSdoGobex(bus.Open(2), 0x2005, false);
                gobex.BulkGuids = new uint[] { 0x80200101, 0x80200103 };
                Assert.True(gobex.Poll());
                Assert.True(gobex.ReadBulk());
                // Each pair is a 4-byte GUID followed by a 4-byte value, so two GUIDs give 16
                // bytes, with the second GUID at offset 8 and its value at 12, read signed as -4.
                Assert.Equal(16u, gobex.DataSize);
                Assert.Equal(0x80200103u, BitConverter.ToUInt32(gobex.ExtData, 8));
                Assert.Equal(-4, BitConverter.ToInt32(gobex.ExtData, 12));
            }
        }

        [Fact]
        public void ReadingAllValuesOfAModelWithoutBlocksIsCancelled()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession master = bus.Open(2);
                // A null model and an empty ModelRoot must both end in cancellation.
                foreach (ModelRoot model in new[] { null, new ModelRoot() })
                {
                    var worker = new BackgroundGobexWorker(new JalvetiaSdoGobex(master, 0x2005, false), GobexOperation.InitAllParamValues) { DataModel = model, WorkerSupportsCancellation = true };
                    RunWorkerCompletedEventArgs outcome = null;
                    var done = new ManualResetEventSlim();
                    worker.RunWorkerCompleted += (sender, e) => { outcome = e; done.Set(); };

                    worker.RunWorkerAsync();

                    // The 10-second bound makes a worker that never completes fail the test
                    // instead of hanging it.
                    Assert.True(done.Wait(10000));
                    Assert.True(outcome.Cancelled);
                }
            }
        }
    }
}
