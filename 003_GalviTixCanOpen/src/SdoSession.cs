/*
 * Keeps per-node SDO traffic in two queues guarded by sessionLocker_. The down queue holds jobs
 * waiting to be sent, and the up queue holds completed jobs; PushUp may raise OnUpQueue. The
 * convenience methods run blocking transfers by reusing one syncJob_ under syncIoLocker_. That job
 * is built lazily by PrepareSyncJob, handed to CanJobDispatcher by IoSync, and waited on through
 * its finish or canceling event.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalviTix.CanOpen
{
    public sealed class SdoSession
    {
        public SdoSession(uint nodeId, uint connId)
        {
            sessionLocker_ = new object();
            syncIoLocker_ = new object();
            // The numbers are initial capacities only, and both queues grow as needed.
            downQueue_ = new Queue<SdoJob>(64);
            upQueue_ = new Queue<SdoJob>(100);

            NodeId = nodeId;
            ConnId = connId;
            // The synchronous job and its events stay null until the first convenience call
            // creates them in PrepareSyncJob.
            syncFinishEvent_ = null;
            syncWaitHandles_ = null;
            syncCancelingEvent_ = null;
        }

        public uint NodeId
        {
            get { return nodeId_; }
            set { nodeId_ = value; }
        }
        public uint ConnId
        {
            get { return connId_; }
            set { connId_ = value; }
        }
        /// <summary>
        /// When true, OnUpQueue fires only on a push into an empty up queue. A handler must then
        /// drain the queue with GetCompletedJob until it returns null, or later completions raise
        /// no further event.
        /// </summary>
        public bool CallOnUpQueueAtEmptyOnly
        {
            get { return callOnUpQueueAtEmptyOnly_; }
            set { callOnUpQueueAtEmptyOnly_ = value; }
        }
        public event JalvetiaNotificationDelegate OnUpQueue;
        protected void RaiseOnUpQueue()
        {
            // Copying the delegate to a local keeps an unsubscribe on another thread between the
            // check and the call from leaving it null.
            JalvetiaNotificationDelegate handler = OnUpQueue;
            if (handler != null)
                handler();
        }

        internal Queue<SdoJob> DownQueue
        {
            get { return downQueue_; }
        }
        internal SdoJob FirstPendingJob
        {
            get { return firstPendingJob_; }
            set { firstPendingJob_ = value; }
        }
        internal SdoJob SecondPendingJob
        {
            get { return secondPendingJob_; }
            set { secondPendingJob_ = value; }
        }
        private Queue<SdoJob> UpQueue
        {
            get { return upQueue_; }
        }


        /// <summary>
        /// Returns null when the up queue is empty rather than blocking.
        /// </summary>
        public SdoJob GetCompletedJob()
        {
            SdoJob job = null;

            lock (sessionLocker_) // gives an proper memory barrier
            {
                if (upQueue_.Count > 0)
                    job = upQueue_.Dequeue();
            }

            return job;
        }

        public void PushUp(SdoJob job)
        {
            int statusBeforePush;

            
            // The count before the enqueue is taken inside the same lock, so the empty-queue test
            // below matches this exact push.
            System.Threading.Monitor.Enter(sessionLocker_);
            try
            {
                statusBeforePush = upQueue_.Count;
                upQueue_.Enqueue(job);
            }
            finally
            {
                System.Threading.Monitor.Exit(sessionLocker_);
            }

            // For example, with the flag set, a push onto a queue of 2 raises nothing and a push
            // onto an empty queue raises the event; with the flag clear, every push raises it. The
            // event runs after the lock is released, so handlers do not hold sessionLocker_.
            if (!callOnUpQueueAtEmptyOnly_ || statusBeforePush == 0)
            {
                // Exceptions from handlers are swallowed, so the job stays queued and the caller
                // of PushUp never sees them.
                try 
                { 
                    RaiseOnUpQueue(); 
                }
                catch (System.Exception ) { }
            }
        }

        public void PushDown(SdoJob job)
        { 
            lock(sessionLocker_) // gives an proper memory barrier
            {
                downQueue_.Enqueue(job);
            }
        }
        /// <summary>
        /// Returns null when nothing is waiting.
        /// </summary>
        public SdoJob GetDownJob()
        {
            SdoJob job = null;

            lock (sessionLocker_) // gives an proper memory barrier
            {
                if (downQueue_.Count > 0)
                    job = downQueue_.Dequeue();
            }

            return job;
        }

        // ========================== Convenience: =========================

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Ping(uint sdoIndex, uint sdoSubIndex)
        {
            // Reads up to 8 bytes without throwing on a failed job. For example, a successful
            // reply with DataSize 0 still returns false, and only Result 0 with at least one byte
            // returns true.
            bool res;
            lock (syncIoLocker_)
            {
                if (syncJob_ == null)
                    PrepareSyncJob();

                syncJob_.SdoIndex = sdoIndex;
                syncJob_.SdoSubIndex = sdoSubIndex;
                syncJob_.IsWriting = false;
                syncJob_.Buf = null;
                syncJob_.MaxSize = 8;
                syncJob_.DataSize = 0;
                syncJob_.RetryCount = 0;
                syncJob_.SdoTimeout = 6000; // 6 seconds
                res = IoSync(false);

                return res && syncJob_.DataSize > 0;
            }
        }

        
        /// <summary>
        /// Throws JalvetiaSdoIoAbortException if the wait runs out, JalvetiaSdoIoException on a
        /// nonzero Result, and JalvetiaCanIoException unless exactly 4 bytes came back.
        /// </summary>
        public uint ReadUInt32(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout)
        {
            // Every synchronous call holds syncIoLocker_ from setup to result, because they all
            // share one syncJob_ and its events.
            lock (syncIoLocker_)
            {
                if (syncJob_ == null)
                    PrepareSyncJob();

                syncJob_.SdoIndex = sdoIndex;
                syncJob_.SdoSubIndex = sdoSubIndex;
                syncJob_.IsWriting = false;
                syncJob_.Buf = null;
                // The read is capped at 4 bytes, and the exact-size check below rejects shorter
                // replies even when Result is 0.
                syncJob_.MaxSize = sizeof(UInt32);
                syncJob_.DataSize = 0;
                syncJob_.RetryCount = 0;
                syncJob_.SdoTimeout = sdoTTimeout;
                IoSync(true);

                if (syncJob_.DataSize != sizeof(UInt32))
                    throw new JalvetiaCanIoException(String.Format(
                        "[SdoSession::ReadUInt32] invalid data size reading OD:{0:x4}.{1} !",
                        sdoIndex, sdoSubIndex));

                // Only the low 32 bits of Value are returned.
                return (UInt32)syncJob_.Value;
            }
        }
        public uint ReadUInt32(uint sdoIndex, uint sdoSubIndex)
        {
            // 4000 is passed through as the job's SdoTimeout.
            return ReadUInt32(sdoIndex, sdoSubIndex, 4000);
        }
        /// <summary>
        /// Works like ReadUInt32 with a 1-byte cap, and any reply size other than 1 throws
        /// JalvetiaCanIoException.
        /// </summary>
        public byte ReadByte(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout)
        {
            lock (syncIoLocker_) 
            {
                if (syncJob_ == null)
                    PrepareSyncJob();

                syncJob_.SdoIndex = sdoIndex;
                syncJob_.SdoSubIndex = sdoSubIndex;
                syncJob_.IsWriting = false;
                syncJob_.Buf = null;
                syncJob_.MaxSize = sizeof(byte);
                syncJob_.DataSize = 0;
                syncJob_.RetryCount = 0;
                syncJob_.SdoTimeout = sdoTTimeout;
                IoSync(true);

                if (syncJob_.DataSize != sizeof(byte))
                    throw new JalvetiaCanIoException(String.Format(
                        "[SdoSession::ReadByte] invalid data size reading OD:{0:x4}.{1} !",
                        sdoIndex, sdoSubIndex));

                return (byte)syncJob_.Value;
            }
        }
        public void WriteByte(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout, byte val)
        {
            lock(syncIoLocker_)
            {
                if (syncJob_ == null)
                    PrepareSyncJob();

                syncJob_.SdoIndex = sdoIndex;
                syncJob_.SdoSubIndex = sdoSubIndex;
                syncJob_.IsWriting = true;
                // A null Buf makes the scalar Value the data source, with DataSize giving how many
                // bytes of it to send.
                syncJob_.Buf = null;
                syncJob_.DataSize = sizeof(byte);
                syncJob_.Value = (uint)val;
                syncJob_.RetryCount = 0;
                syncJob_.SdoTimeout = sdoTTimeout;
                IoSync(true);
            }
        }
        public void WriteUInt32(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout, uint val) 
        {
            lock (syncIoLocker_)
            {
                if (syncJob_ == null)
                    PrepareSyncJob();

                syncJob_.SdoIndex = sdoIndex;
                syncJob_.SdoSubIndex = sdoSubIndex;
                syncJob_.IsWriting = true;
                syncJob_.Buf = null;
                syncJob_.DataSize = sizeof(UInt32);
                syncJob_.Value = val;
                syncJob_.RetryCount = 0;
                syncJob_.SdoTimeout = sdoTTimeout;
                IoSync(true);
            }
        }

        /// <summary>
        /// Reads at most maxSize bytes into the pinned buffer and returns how many came. Throws as
        /// ReadUInt32 does on a failed job.
        /// </summary>
        public uint ReadBuffer(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout, SdoBuffer buffer, uint maxSize)
        {
            // The check runs before taking the lock, so an oversized request fails without
            // touching the shared job. For example, maxSize 16 with an 8-byte array throws.
            if (maxSize > buffer.Buffer.Length)
                throw new ArgumentOutOfRangeException("maxSize", "[SdoSession::ReadBuffer] larger than the buffer");
            lock (syncIoLocker_)
            {
                if (syncJob_ == null)
                    PrepareSyncJob();

                syncJob_.SdoIndex = sdoIndex;
                syncJob_.SdoSubIndex = sdoSubIndex;
                syncJob_.IsWriting = false;
                syncJob_.Buf = buffer;
                syncJob_.MaxSize = maxSize;
                syncJob_.DataSize = 0;
                syncJob_.RetryCount = 0;
                syncJob_.SdoTimeout = sdoTTimeout;
                IoSync(true);

                // The count may be below maxSize; the bytes arrive in buffer.Buffer through its
                // pinned address.
                return syncJob_.DataSize;
            }
        }
        public uint ReadBuffer(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout, byte[] buffer)
        {
            // The using block keeps the array pinned for the whole blocking transfer and unpins it
            // even when ReadBuffer throws.
            using (SdoBuffer pinned = new SdoBuffer(buffer))
                return ReadBuffer(sdoIndex, sdoSubIndex, sdoTTimeout, pinned, (uint)buffer.Length);
        }
        /// <summary>
        /// Writes the first length bytes of the pinned buffer.
        /// </summary>
        public void WriteBuffer(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout, SdoBuffer buffer, uint length)
        {
            // Checks length against the array size before locking, as ReadBuffer does.
            if (length > buffer.Buffer.Length)
                throw new ArgumentOutOfRangeException("length", "[SdoSession::WriteBuffer] larger than the buffer");
            lock (syncIoLocker_)
            {
                if (syncJob_ == null)
                    PrepareSyncJob();

                syncJob_.SdoIndex = sdoIndex;
                syncJob_.SdoSubIndex = sdoSubIndex;
                syncJob_.IsWriting = true;
                syncJob_.Buf = buffer;
                syncJob_.DataSize = length;
                syncJob_.RetryCount = 0;
                syncJob_.SdoTimeout = sdoTTimeout;
                IoSync(true);
            }
        }
        public void WriteBuffer(uint sdoIndex, uint sdoSubIndex, uint sdoTTimeout, byte[] data)
        {
            // The array stays pinned only while the write runs.
            using (SdoBuffer pinned = new SdoBuffer(data))
                WriteBuffer(sdoIndex, sdoSubIndex, sdoTTimeout, pinned, (uint)data.Length);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IoSync([MarshalAs(UnmanagedType.U1)] bool throwOnError)
        {
            // This fixed 10-second wait is separate from the job's own SdoTimeout.
            const uint WAIT_FOR_PENDING_JOB_TIMEOUT_MS = 10000;
            int waitHandlePos;
            
            // The finish event is manual-reset and stays signaled after the previous run, so it
            // must be reset before the push or WaitAny would return at once.
            syncFinishEvent_.Reset();

            syncJob_.JobId = CanJobDispatcher.GetNextJobIdentifier();
            syncJob_.IsCanceled = false;
            // Result is set to a nonzero value before the push, so only a completion that writes 0
            // counts as success.
            syncJob_.Result = 0xCECECECE;
            CanJobDispatcher.PushDown(this, syncJob_);

            // WaitAny returns 0 for the finish event, 1 for the canceling event and
            // WaitHandle.WaitTimeout when 10 s pass. Any value but 0 cancels the job through the
            // dispatcher and throws JalvetiaSdoIoAbortException.
            waitHandlePos = System.Threading.WaitHandle.WaitAny(syncWaitHandles_, (int)WAIT_FOR_PENDING_JOB_TIMEOUT_MS);
            if (waitHandlePos != 0)
            {
                CanJobDispatcher.CancelJob(this, syncJob_);
                throw new JalvetiaSdoIoAbortException();
            }

            // wait for cancelling is not needed - we may reuse syncJob immediately !!!
            
            if (throwOnError && syncJob_.Result != 0)
                throw new JalvetiaSdoIoException("[SdoSession::IoSync] Job.Result = " + syncJob_.Result, syncJob_.Result);

            // Returns false on a failed job only when throwOnError is false, as Ping uses it.
            return syncJob_.Result == 0;
        }
        /// <summary>
        /// Runs once per session under syncIoLocker_. The finish event must sit at index 0 of the
        /// wait array, because IoSync treats index 0 as completion and any other index as abort.
        /// </summary>
        private void PrepareSyncJob()
        {
            syncJob_ = new SdoJob();
            syncJob_.ConnectionId = ConnId;
            syncFinishEvent_ = new System.Threading.ManualResetEvent(false);
            syncCancelingEvent_ = new System.Threading.ManualResetEvent(false);
            syncWaitHandles_ = new System.Threading.EventWaitHandle[2];
            syncWaitHandles_[0] = syncFinishEvent_;
            syncWaitHandles_[1] = syncCancelingEvent_;
            // Handing the job the same event that IoSync waits on is what lets the completing side
            // wake the blocked caller.
            syncJob_.FinishedEvent = syncFinishEvent_;  
        }


        private uint nodeId_;
        private uint connId_;
        private bool callOnUpQueueAtEmptyOnly_;
        private SdoJob firstPendingJob_;
        private SdoJob secondPendingJob_;

        private object sessionLocker_;
        private Queue<SdoJob> downQueue_;
        private Queue<SdoJob> upQueue_;


        /// <summary>
        /// Kept apart from sessionLocker_, so a blocked synchronous call does not stop queue pushes
        /// and pops by the dispatcher.
        /// </summary>
        private object syncIoLocker_;
        private SdoJob syncJob_;
        private System.Threading.ManualResetEvent syncFinishEvent_;
        private System.Threading.EventWaitHandle[] syncWaitHandles_;
        private System.Threading.ManualResetEvent syncCancelingEvent_;
    }
}
