/*
 * Checks the layers under the Bluetooth jobs directly, without the shell: the BluetoothPacking
 * framing, request sequence numbers, the layout of bulk batches, the completion and cancellation
 * paths of the workers, and the reply timeout. The tests use three kinds of device. Bench connects
 * a BluetoothCommunication to a fresh temp copy of the sample system and records every command the
 * device receives. ScriptedDevice is a memory stream that appends a computed answer frame for each
 * frame written to it. The third is a TCP listener that never answers. Worker tests run through
 * RunToEnd, which waits at most five seconds and returns null if no completion arrived by then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Comm.Bluetooth;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.DataModel;
using Obvono.Stubs;
using Obvono.Stubs.BluetoothLink;
using Obvono.SampleSystemBuilder;
using Obvono.Tests.Model;
using Xunit;

namespace Obvono.Tests.Bluetooth
{
    /// <summary>
    /// The rules the Bluetooth jobs rest on: the framing of the packing, the sequence numbers, the
    /// bulk batches with the programmer GUID, and the reply timeout.
    /// </summary>
    public class BluetoothRuleTests
    {
        /// <summary>
        /// The key every bulk batch ends with; the batch test checks it on each batch.
        /// </summary>
        private const uint ProgrammerGuid = 0x81E10006;

        [Fact]
        public void FramesAreTakenWhenCompleteWhateverTheReadsCarry()
        {
            byte[] first = BluetoothPacking.Serialize(new X1Payload { gobex = new X1Gobex { guid = 0x80600001, simple_val = 7 } }, 1, 0);
            byte[] second = BluetoothPacking.Serialize(new X1Payload { filetrans = new X1FileTrans { ftcmd_guid = 3, sector_data = new byte[300] } }, 2, 0);
            byte[] other = BluetoothPacking.Serialize(new X1Payload { gobex = new X1Gobex { guid = 5 } }, 3, 1);
            var wire = new MemoryStream();
            var stream = new ObvonoStream<Stream>(wire);
            var packing = new BluetoothPacking();

            // Feeds two bytes ahead of the first frame, the whole first frame and only the first
            // five bytes of the second. The packing takes the complete frame and keeps the partial
            // one for the next read.
            Feed(wire, new byte[] { 0x00, 0x13 }.Concat(first).Concat(second.Take(5)).ToArray());
            packing.ReadFromStream(stream);
            Assert.Single(packing.RxItems);

            // The rest of the second frame arrives together with a frame serialized with 1 as its
            // last argument. Only the completed second frame joins RxItems, so the asserts expect
            // sequence numbers 1 and 2.
            Feed(wire, second.Skip(5).Concat(other).ToArray());
            packing.ReadFromStream(stream);

            BthProtobufCmdV0[] commands = packing.RxItems.ToArray();
            Assert.Equal(new uint[] { 1, 2 }, commands.Select(command => command.SequenceNumber));
            Assert.Equal(7u, commands[0].PbCmd.gobex.simple_val);
            Assert.Equal(300, commands[1].PbCmd.filetrans.sector_data.Length);
            // With nothing left on the stream, a further read returns 0.
            Assert.Equal(0, packing.ReadFromStream(stream));
        }

        [Fact]
        public void EachRequestOfAWorkerTakesTheNextSequenceNumber()
        {
            using (var bench = new Bench())
            {
                Stream file = bench.Communication.ReadFile("system/params.pb", null, true);

                Assert.Equal(File.ReadAllBytes(Path.Combine(bench.Folder, "02-master", "files", "system", "params.pb")), ((MemoryStream)file).ToArray());
                // open, three reads of up to 256 bytes and the empty one, close
                Assert.Equal(new uint[] { 1, 2, 3, 4, 5, 6 }, bench.Received.Select(command => command.SequenceNumber));
                // The same steps as ftcmd_guid values: 1 for the open, 3 for each read, and 2 for
                // the close.
                Assert.Equal(new uint[] { 1, 3, 3, 3, 3, 2 }, bench.Received.Select(command => command.PbCmd.filetrans.ftcmd_guid));
            }
        }

        [Fact]
        public void BulkReadsGoInBatchesOf31WithTheProgrammerGuid()
        {
            using (var bench = new Bench())
            {
                var model = new SampleModel();
                // GetAllparamGuids yields the eight sample parameters, each resolved to its
                // BaseParameter. Repeating the list five times gives forty entries with
                // duplicates.
                List<BaseParameter> eight = model.Root.GetAllparamGuids().Select(guid => (BaseParameter)model.Root.GetParameterRef(guid)).ToList();
                List<BaseParameter> forty = Enumerable.Repeat(eight, 5).SelectMany(list => list).ToList();

                bench.Communication.ReadParamsBulk(forty, null);
                bench.Communication.SyncAccessory(model.Root, null);

                List<List<uint>> batches = bench.Received.Select(command => command.PbCmd.gobexbulk.guidlist).ToList();
                // Forty parameters split into 31 + 9, and each batch gains the programmer GUID,
                // giving 32 and 10 keys. The sync of eight parameters then adds one batch of 9.
                Assert.Equal(new[] { 32, 10, 9 }, batches.Select(batch => batch.Count));
                Assert.All(batches, batch => Assert.Equal(ProgrammerGuid, batch.Last()));
                // Batches keep the caller's order, duplicates included.
                Assert.Equal(forty.Take(31).Select(parameter => parameter.Guid), batches[0].Take(31));
                // The sync also stored the device value into the fresh model.
                Assert.Equal(60, ((Int32Parameter)model.Root.GetParameterRef(SampleSystem.MaxSpeed)).ActualValue);
            }
        }

        [Fact]
        public void DirectoryCommandsAreAnsweredThroughTheFileCommandWorker()
        {
            using (var bench = new Bench())
            {
                // Each BluetoothGobexHandler call returns a task, and .Result blocks until the
                // device has answered.
                var handler = new BluetoothGobexHandler(bench.Communication);

                Assert.True(handler.MakeDirectory("system/new").Result);
                Assert.True(Directory.Exists(Path.Combine(bench.Folder, "02-master", "files", "system", "new")));
                Assert.True(handler.IsDirectoryExisting("system/new").Result);
                Assert.True(handler.RemoveDirectory("system/new").Result);
                Assert.False(handler.IsDirectoryExisting("system/new").Result);
                // Removing a directory that is already gone completes false rather than throwing.
                Assert.False(handler.RemoveDirectory("system/new").Result);
            }
        }

        [Fact]
        public void ABulkWriteCompletesTrueWhenAnsweredAndFalseWhenStopped()
        {
            using (var bench = new Bench())
            {
                var outcomes = new List<object>();
                var values = new Dictionary<uint, uint> { [SampleSystem.MaxSpeed] = 70 };
                // Twenty plain writes are queued before the one whose first callback calls
                // StopAsyncWorker on its own sender.
                for (int i = 0; i < 20; i++)
                {
                    bench.Communication.WriteGobexValues(values, null, (sender, e) => { lock (outcomes) outcomes.Add(e.Result); });
                }
                bench.Communication.WriteGobexValues(values, (sender, e) => bench.Communication.StopAsyncWorker(sender), (sender, e) => { lock (outcomes) outcomes.Add(e.Result); });
                // The completion handlers add under a lock, so the list is read under the same
                // lock; the 200 ms pause gives all 21 completions time to arrive.
                Thread.Sleep(200);

                lock (outcomes)
                {
                    Assert.Equal(21, outcomes.Count);
                    // All 21 writes complete, and exactly one of them, the stopped worker, reports
                    // false as its Result.
                    Assert.Single(outcomes, outcome => false.Equals(outcome));
                }
            }
        }

        [Fact]
        public void AWorkerWithoutReplyIsCancelledAfterItsTimeout()
        {
            // Port 0 lets the operating system pick a free port. The connect succeeds at the TCP
            // level, but nothing ever reads or answers, so the worker can end only by its timeout.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect((IPEndPoint)silent.LocalEndpoint);
                    var model = new SampleModel();
                    var worker = new QuickReadWorker(new ObvonoStream<Stream>(client.GetStream()), (BaseParameter)model.Root.GetParameterRef(SampleSystem.MaxSpeed));
                    RunWorkerCompletedEventArgs outcome = null;
                    var done = new ManualResetEventSlim();
                    worker.RunWorkerCompleted += (sender, e) => { outcome = e; done.Set(); };
                    Stopwatch watch = Stopwatch.StartNew();

                    worker.RunWorkerAsync();

                    Assert.True(done.Wait(5000));
                    Assert.True(outcome.Cancelled);
                    // The lower bound shows the worker waited close to its 300 ms timeout rather
                    // than failing at once.
                    Assert.InRange(watch.ElapsedMilliseconds, 250, 3000);
                }
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void ABulkReadWhoseLastKeyIsADeviceTypeEnds()
        {
            using (var bench = new Bench())
            {
                // Runs on a task with a five-second wait, so a read that never ends fails the test
                // instead of hanging it.
                var read = Task.Run(() => bench.Communication.GetGobexValues(new List<uint> { SampleSystem.MaxSpeed, 0x8001001F }, null));

                Assert.True(read.Wait(5000));
                Assert.Equal(60, BitConverter.ToInt32(read.Result[SampleSystem.MaxSpeed], 0));
                // The value before the device-type key is returned, and that key is left out of
                // the result.
                Assert.False(read.Result.ContainsKey(0x8001001F));
            }
        }

        [Fact]
        public void AFileReadWhoseLaterChunkIsRefusedHoldsEachChunkOnce()
        {
            int reads = 0;
            var device = new ScriptedDevice(request =>
            {
                var reply = new X1FileTrans { ftcmd_guid = request.filetrans.ftcmd_guid, handle = 1 };
                // reads++ runs only for read commands, because && skips it when the first test is
                // false. So the first read gets three bytes, every later read gets error code 4,
                // and the open and close succeed.
                if (reply.ftcmd_guid == 3 && reads++ == 0) reply.sector_data = new byte[] { 1, 2, 3 };
                else if (reply.ftcmd_guid == 3) reply.error_code = 4;
                return new X1Payload { filetrans = reply };
            });
            var worker = new BackgroundBthFileReadWorker(new ObvonoStream<Stream>(device), "system/params.pb", null, false);

            RunWorkerCompletedEventArgs outcome = RunToEnd(worker);

            Assert.NotNull(outcome);
            // The refused chunk ends the read, and the three bytes appear once in the result, not
            // repeated.
            Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream)outcome.Result).ToArray());
        }

        [Fact]
        public void AByteArrayThatCannotBeSentIsCancelled()
        {
            // Both a null array and a one-byte array go to a device whose writes throw
            // IOException.
            foreach (byte[] data in new[] { null, new byte[] { 1 } })
            {
                var worker = new BackgroundBthRWByteArrayWorker(new ObvonoStream<Stream>(new ScriptedDevice(request => throw new IOException("The link is down."))), SampleSystem.MaxSpeed, data);

                RunWorkerCompletedEventArgs outcome = RunToEnd(worker);

                Assert.NotNull(outcome);
                Assert.True(outcome.Cancelled);
            }
        }

        [Fact]
        public void AFileWriteWhoseChunkIsAnsweredForAnotherHandleFails()
        {
            // Commands with ftcmd_guid 4 are answered for handle 2, while all the others name
            // handle 1.
            var device = new ScriptedDevice(request => new X1Payload { filetrans = new X1FileTrans { ftcmd_guid = request.filetrans.ftcmd_guid, handle = request.filetrans.ftcmd_guid == 4 ? 2u : 1u } });
            var worker = new BackgroundBthFileWriteWorker(new ObvonoStream<Stream>(device), new MemoryStream(new byte[600]), "system/new.bin");

            RunWorkerCompletedEventArgs outcome = RunToEnd(worker);

            Assert.NotNull(outcome);
            Assert.True(outcome.Cancelled);
        }

        private static RunWorkerCompletedEventArgs RunToEnd(BackgroundBthIOWorker worker)
        {
            RunWorkerCompletedEventArgs outcome = null;
            var done = new ManualResetEventSlim();
            worker.RunWorkerCompleted += (sender, e) => { outcome = e; done.Set(); };
            worker.RunWorkerAsync();
            // On timeout the worker is cancelled and the method returns without waiting for a
            // completion, so the outcome can be null; the callers assert NotNull.
            if (!done.Wait(5000)) worker.CancelAsync();
            return outcome;
        }

        /// <summary>
        /// A device on a memory stream: each frame written gets the answer appended for reading.
        /// </summary>
        private sealed class ScriptedDevice : MemoryStream
        {
            private readonly Func<X1Payload, X1Payload> _answer;

            public ScriptedDevice(Func<X1Payload, X1Payload> answer)
            {
                _answer = answer;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                var packing = new BluetoothPacking();
                // Parses the bytes of this single write with a fresh packing.
                packing.ReadFromStream(new ObvonoStream<Stream>(new MemoryStream(buffer, offset, count)));
                foreach (BthProtobufCmdV0 command in packing.RxItems)
                {
                    // The answer reuses the request's sequence number and is serialized with 0 as
                    // its last argument.
                    byte[] frame = BluetoothPacking.Serialize(_answer(command.PbCmd), command.SequenceNumber, 0);
                    // The answer is appended at the end, and then the read position is restored,
                    // so the worker's next read starts at the unread answer.
                    long position = Position;
                    Seek(0, SeekOrigin.End);
                    base.Write(frame, 0, frame.Length);
                    Position = position;
                }
            }
        }

        /// <summary>
        /// Appends to the wire without moving the read position, the same way ScriptedDevice adds
        /// its answers.
        /// </summary>
        private static void Feed(MemoryStream wire, byte[] bytes)
        {
            long position = wire.Position;
            wire.Seek(0, SeekOrigin.End);
            wire.Write(bytes, 0, bytes.Length);
            wire.Position = position;
        }

        /// <summary>
        /// The single-value worker with a reply timeout of 300 ms instead of 12 s.
        /// </summary>
        private sealed class QuickReadWorker : BackgroundBthParamRWWorker
        {
            public QuickReadWorker(IObvonoStream stream, BaseParameter parameter) : base(stream, parameter, false)
            {
            }

            /// <summary>
            /// The shortened reply timeout that the timeout test measures against.
            /// </summary>
            protected override int AccessoryTimeoutMS => 300;
        }

        /// <summary>
        /// The program's Bluetooth connection over the stand-in link to a fresh copy of the sample
        /// system, with the commands the device received.
        /// </summary>
        private sealed class Bench : IDisposable
        {
            private readonly SimulatedBluetoothLink _link;

            public Bench()
            {
                // A unique temp folder for each bench keeps device-side file changes away from the
                // shipped sample and from other benches.
                Folder = Path.Combine(Path.GetTempPath(), "obvono-bt-" + Guid.NewGuid().ToString("N"));
                string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-system");
                foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
                {
                    // The relative path is cut after the sample folder and its separator.
                    string copy = Path.Combine(Folder, file.Substring(sample.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy);
                }
                _link = new SimulatedBluetoothLink(SimulatedX1System.Load(Folder));
                // The link reports each command the device gets, and the callback locks the list
                // it shares with the test.
                _link.Received += command => { lock (Received) Received.Add(command); };
                Communication = new BluetoothCommunication(_link.Open, new[] { _link.Device });
                // Connect runs here, before any test calls go through Communication.
                Communication.Connect(_link.Device);
            }

            public string Folder { get; }
            public BluetoothCommunication Communication { get; }
            public List<BthProtobufCmdV0> Received { get; } = new List<BthProtobufCmdV0>();

            public void Dispose()
            {
                Communication.Disconnect();
                _link.Dispose();
                // Deleting the copy is best effort, and an IOException is ignored.
                try { Directory.Delete(Folder, true); } catch (IOException) { }
            }
        }
    }
}
