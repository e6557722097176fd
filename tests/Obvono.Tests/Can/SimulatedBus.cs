/*
 * Builds a fresh simulated CAN system for one test and tears it down afterwards. The constructor
 * copies the sample system into a new temporary folder, loads and attaches it, and configures the
 * node. It then opens the driver, starts and runs the stack and starts the job dispatcher, in that
 * order, throwing if any step fails. Dispose stops the dispatcher and the stack and deletes the
 * copy. In between, Open returns sessions registered with the dispatcher, Job builds unsent read
 * jobs, and Internal reads a session's non-public job slots.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using GalviTix.CanOpen;
using Obvono.Stubs;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// The stand-in stack over a fresh copy of stubs/sample-system, started as SdoCommunication.Connect
    /// starts the stack, with the job dispatcher running.
    /// </summary>
    internal sealed class SimulatedBus : IDisposable
    {
        /// <summary>
        /// This event is passed both to RunCanOpenStack and to CanJobDispatcher.Start, so the stack
        /// and the dispatcher share it.
        /// </summary>
        private readonly ManualResetEvent _jobsUpdate = new ManualResetEvent(false);

        public SimulatedBus()
        {
            // A new GUID per bus keeps each test's copy of the system apart, so writes in one test
            // never show in another.
            Folder = Path.Combine(Path.GetTempPath(), "obvono-can-" + Guid.NewGuid().ToString("N"));
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-system");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Cutting off the sample folder's length plus one separator makes each path
                // relative to the sample folder. The path is then rebuilt under Folder.
                string copy = Path.Combine(Folder, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // The system is loaded from the copy, so file operations change only the temporary
            // folder.
            System = SimulatedX1System.Load(Folder);
            Module1.AttachSystem(System);
            PortStack.ConfigureNode(0x31, false, CanDriverApi.AdvCAN, 0);
            // Each step runs only if the one before it returned success, and any failure throws.
            if (PortStack.OpenCanDriver(System.Bitrate) != 0 || PortStack.StartCanOpenStack() != 0
                || PortStack.RunCanOpenStack(_jobsUpdate) != 0 || !CanJobDispatcher.Start(_jobsUpdate))
                throw new InvalidOperationException("the stand-in stack did not start");
        }

        public string Folder { get; }
        public SimulatedX1System System { get; }

        public SdoSession Open(uint nodeId)
        {
            SdoSession session;
            // A nonzero result becomes an exception carrying that code, for example 51 for a node
            // id outside 1 to 127.
            int res = PortStack.OpenSdoSession(nodeId, out session);
            if (res != 0)
                throw new InvalidOperationException("OpenSdoSession: " + res);
            CanJobDispatcher.AddSession(session);
            return session;
        }

        /// <summary>
        /// A read of 0x1018:0 on the session, not yet pushed down.
        /// </summary>
        public static SdoJob Job(SdoSession session, uint sdoTimeout)
        {
            // Each call takes a new job id from the dispatcher, and MaxSize 8 bounds the answer
            // the job accepts.
            return new SdoJob { ConnectionId = session.ConnId, JobId = CanJobDispatcher.GetNextJobIdentifier(), SdoIndex = 0x1018, MaxSize = 8, SdoTimeout = sdoTimeout };
        }

        /// <summary>
        /// An internal property of the session (its pending slots and down queue).
        /// </summary>
        public static object Internal(SdoSession session, string property)
        {
            // The property is looked up among non-public instance members. A wrong name makes
            // GetProperty return null, and GetValue then throws a NullReferenceException.
            return typeof(SdoSession).GetProperty(property, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(session);
        }

        public void Dispose()
        {
            // The dispatcher is stopped before the stack it sends jobs to.
            CanJobDispatcher.Stop();
            PortStack.StopCanOpenStack();
            // An IOException while deleting the copy is ignored, so cleanup never fails a test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
