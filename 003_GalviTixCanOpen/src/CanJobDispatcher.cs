using System;
using System.Linq;

using System.Threading;
using System.Globalization;

namespace GalviTix.CanOpen
{
    // Encapsulates the one thread, that driver SDO jobs
    // Thread uses singnalling of a WinEvent (kernel object), so thread is sleeping, uses no CPU!
    // .NET: Synching objects wait on SafeWaitHandles - the .NET term for Windows kernel objects
    public static class CanJobDispatcher
    {
        // Public Interface. 

        public static Boolean AddSession(SdoSession session)
        {
            // The first null slot wins. The array allows at most MAX_SESSIONS sessions, and when
            // it is full the method returns false.
            lock (dispLocker_)
            {
                for (Int32 i = 0; i < MAX_SESSIONS; ++i)
                {
                    if (activeSessions_[i] == null)
                    {
                        activeSessions_[i] = session;
                        return true;
                    }
                }
            }

            return false;
        }

        public static Boolean RemoveSession(SdoSession session)
        {
            lock (dispLocker_)
            {
                for (Int32 i = 0; i < MAX_SESSIONS; ++i)
                {
                    // Matches by reference, so only the same session instance is removed.
                    if (Object.ReferenceEquals(activeSessions_[i], session))
                    {
                        activeSessions_[i] = null;
                        return true;
                    }
                }
            }

            return false;
        }

        public static Boolean Start(EventWaitHandle waitEvt)
        {
            // Start makes a new session array, so any sessions added before Start are dropped.
            activeSessions_ = new SdoSession[MAX_SESSIONS];
            inputEventWait_ = waitEvt;
            downEventWait_ = new ManualResetEvent(false);
            try
            {
		        ThreadStart threadStart = new ThreadStart(JobDispatcherThreadMethod);
                jopDispThread_ = new Thread(threadStart);
                // A background thread does not hold the process open if Stop fails to join it.
                jopDispThread_.IsBackground = true; // will not block process, if thread does not terminate with Stop()
                jopDispThread_.SetApartmentState(ApartmentState.MTA);
                // Cleared before Start, or a previous Stop would make the new thread quit at once.
                _stopPollThread = false;
                jopDispThread_.Start();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static UInt32 GetNextJobIdentifier()
        {
            // Interlocked keeps IDs unique across threads; the Int32 counter wraps, and the cast
            // keeps the UInt32 bit pattern.
            return (UInt32)Interlocked.Increment(ref nextJobIdentifier_);
        }

        public static Boolean CancelJob(SdoSession session, SdoJob job)
        {
            Boolean isCanceled = false;
	        lock (dispLocker_)
	        {
		        // First mark job canceled in any case!
		        job.IsCanceled = true;

		        Int32 jobSlot;
		        if ( Object.ReferenceEquals(session.FirstPendingJob, job) ) jobSlot = 1;
		        else if ( Object.ReferenceEquals(session.SecondPendingJob, job) ) jobSlot = 2;
		        else
		        {
			        // job is not in ACTIVE or BACKUP queue. It may be (re-)queued in UP or DOWN. Mark as cancled and forget it.
			        return true;
		        }

		        // Only jobs held in one of the two pending slots are known to the native stack, so
		        // only they are cancelled there.
		        Int32 res = PortStack.CancelSdoJob(job);
		        if (res == 0)
		        {
			        if (jobSlot == 1) session.FirstPendingJob = null;
                    else session.SecondPendingJob = null;
                    return true;
		        }
		        else if (res == -1) return true; // Not found.
	        }

	        return isCanceled;
        }

        public static void GetSdoTransferProgress(SdoSession session, out UInt32 index, out UInt32 subindex, out UInt32 domSize, out UInt32 restSize)
        {
	        // Uses the dispatcher lock, so the query never runs while the dispatcher is in the
	        // middle of a pass.
	        lock (dispLocker_)
	        {
		        PortStack.GetSdoTransferProgress(session.ConnId, out index, out subindex, out domSize, out restSize);
	        }
        }

        public static void Stop()
        {
            // The flag is set before the event is raised, so the woken loop sees the stop request.
            _stopPollThread = true;
            // in worst case set event, to ensure thread is polling!
            if (inputEventWait_ != null)
                inputEventWait_.Set();
            // The Thread may have priority before the stopping thread. give it some time to check termination
            if (jopDispThread_ != null)
            {
                // Waits at most 300 ms. If the thread has not finished, the field keeps it so a
                // later call can join it again.
                Boolean joined = jopDispThread_.Join(300);
                if (joined)
                    jopDispThread_ = null;
            }
        }

        public static void PushDown(SdoSession session, SdoJob job)
        {
	        lock (dispLocker_) 
	        {
		        // Each session has two pending slots; once both are full the job waits in the
		        // session's own queue until the dispatcher activates it.
		        if (session.FirstPendingJob != null && session.SecondPendingJob != null)
		        { // both queues are full - push down to input
			        session.PushDown(job);
		        }
		        else
		        { // at least one job queue has position left
			        DoActivateJob(session, job);
		        }
	        }
        }

        // Implementation
	    // Loop of thread that is responsible for activation of pending sdo jobs, and reply handling of ready sdo jobs.
        private static void JobDispatcherThreadMethod()
        {
            try
            {
                // Invariant culture keeps any text the loop formats the same on every system.
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
                Thread.CurrentThread.Name = "CAN-JobDispatcher";
                JobDispatcherLoop();
			    return;
            }
	        catch (Exception)
	        {
		        // We are a background thread - prevent exceptions from running.
	        }
	        finally
	        {
	        }
        }

        private static void JobDispatcherLoop()
        {
            // Read once, so a later Start that swaps the event does not affect this loop.
            WaitHandle inputEvt = inputEventWait_;
            while (!_stopPollThread)
            {
		        // The thread sleeps until either the stack signals or Stop sets the event.
		        inputEvt.WaitOne();

		        if (_stopPollThread) // after wake-up, event may keep blocked and not reset! Quit immediatelly, so Thread can die without suspend animation!
                {
                    return;
                }

                Monitor.Enter(dispLocker_);
                try
                {
                    // Completions are handled first, so slots they free can be filled in the same
                    // pass by queued jobs.
                    if (!_stopPollThread) HandleJobCompletion();
                    if (!_stopPollThread) HandleJobActivation();
                }
                finally
                {
                    Monitor.Exit(dispLocker_);
                }
            }
        }

        private static void HandleJobActivation()
        {
            // Check down-queue entries
	        for (Int32 i = 0; i < MAX_SESSIONS; ++i)
	        {
			    SdoSession session = activeSessions_[i];
			    if (session == null) continue; // free session!

		        while ( true )
		        {
                    if (_stopPollThread) return;

			        // Stops when the queue is empty or both slots are taken; a job started here
			        // fills a slot, so the loop always ends.
			        if (session.DownQueue.Count == 0 || session.FirstPendingJob != null && session.SecondPendingJob != null)
				        break; // no stuff at all, or no space at all for downposting!

				    SdoJob job = session.GetDownJob();
			        if (job != null)
				        DoActivateJob(session, job);
                }
	        }
        }

        private static void DoActivateJob(SdoSession session, SdoJob job)
        {
            var result = PortStack.StartSdoJob(job);
            // A non-zero result means the job never started, so it is finished right away with
            // DataSize 0 and takes no pending slot.
            if (result != 0) // Only error returned directly, other states may be pending/incomplete in API
            {
                job.Result = (UInt32)result;
                job.DataSize = 0;

                // A job with a FinishedEvent is delivered by signalling that event; any other job
                // goes to the session's up queue.
                if (job.FinishedEvent != null)
                    job.FinishedEvent.Set();
                else
                    session.PushUp(job);
            }
            else if (session.FirstPendingJob == null) session.FirstPendingJob = job;
            else session.SecondPendingJob = job;
        }

        private static void HandleJobCompletion()
        {
            // The event is reset before the results are drained, so a signal that arrives during
            // draining still wakes the next wait.
            inputEventWait_.Reset();
            if (!_stopPollThread)
            {
                UInt32 jobId, result, dataSize;
                UInt64 value;
                while (PortStack.GetNextJobResult(out jobId, out result, out dataSize, out value) > 0)
                {
                    {
                        Int32 slotIx = 0;

                        SdoJob completed = null;
                        SdoSession owner = null;

                        // Looks for the job ID in both pending slots of every session; the slot is
                        // cleared even if the job was cancelled.
                        for (; slotIx < MAX_SESSIONS; ++slotIx)
                        {
                            if (activeSessions_[slotIx] != null)
                            {
                                owner = activeSessions_[slotIx];
                                completed = null;

                                if (owner.FirstPendingJob != null && owner.FirstPendingJob.JobId == jobId)
                                {
                                    completed = owner.FirstPendingJob;
                                    owner.FirstPendingJob = null;
                                }
                                else if (owner.SecondPendingJob != null && owner.SecondPendingJob.JobId == jobId)
                                {
                                    completed = owner.SecondPendingJob;
                                    owner.SecondPendingJob = null;
                                }

                                if (completed != null) break;
                            }
                        }

                        // A result for a cancelled or unknown job is dropped without being
                        // delivered.
                        if (completed != null && completed.IsCanceled == false)
                        {
                            completed.Result = result;
                            completed.Value = value;
                            completed.DataSize = dataSize;

                            if (completed.FinishedEvent != null)
                            {
                                completed.FinishedEvent.Set();
                            }
                            else
                            {
                                owner.PushUp(completed);
                            }
                        }
                    }
                    if (_stopPollThread)
                        break;
                }
            }
        }

        // Inner invariant state
        private const Int32 MAX_SESSIONS = 24;

        /// <summary>
        /// The one lock that guards the session array, the pending slots and every call into the
        /// stack made from here.
        /// </summary>
        private static Object dispLocker_;
        private static Thread jopDispThread_;
        private static Int32 nextJobIdentifier_ = 0;
	    
        /// <summary>
        /// Read across threads without a lock or volatile; a waiting thread sees a change only
        /// after the event wakes it.
        /// </summary>
        private static Boolean _stopPollThread;
	    private static SdoSession[] activeSessions_;
	    private static EventWaitHandle inputEventWait_;
        private static ManualResetEvent downEventWait_;

	    static CanJobDispatcher()
	    {
            dispLocker_ = new Object();
        }
    }
}
