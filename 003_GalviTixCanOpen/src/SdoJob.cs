/*
 * Carries the parameters and results of one SDO transfer between SdoSession and CanJobDispatcher.
 * The session fills in the object index, direction, sizes and timeouts, then pushes the job down.
 * It later reads back Result, DataSize and either Value or Buf. Small transfers travel in Value
 * and block transfers through the pinned Buf.
 */
using System.Xml.Serialization;
using System.Threading;

namespace GalviTix.CanOpen
{
    public sealed class SdoJob
    {
        public SdoJob()
        {
        }
        

        public uint ConnectionId 
        {
            get { return connId_; } 
            set 
            { 
                // Filled in from SdoSession.ConnId when the session creates its reusable
                // synchronous job.
                connId_ = value;
            }
        }
        /// <summary>
        /// SdoSession.IoSync assigns a fresh id from CanJobDispatcher before each push, so a reused
        /// job object gets a new id on every run.
        /// </summary>
        public uint JobId 
        {
            get { return jobId_; }
            set { jobId_ = value; } 
        }
        public object Tag
        {
            get { return tag_; }
            set { tag_ = value; }
        }
        /// <summary>
        /// When true, DataSize and Value or Buf describe outgoing data. When false, MaxSize caps
        /// the incoming data and DataSize is reset to 0 before the reply.
        /// </summary>
        public bool IsWriting 
        { 
            get { return isWriting_; }
            set { isWriting_ = value; }
        }
        public uint SdoIndex 
        {
            get { return sdoIndex_; } 
            set { sdoIndex_ = value; }
        }
        public uint SdoSubIndex 
        {
            get { return sdoSubIndex_; }
            set { sdoSubIndex_ = value; }
        }
        public ulong JobStartTime
        {
            get { return jobStartTime_; }
            set { jobStartTime_ = value; }
        }
        public uint JobTimeout
        {
            get { return jobTimeout_; }
            set { jobTimeout_ = value; }
        }
        public uint DataSize
        {
            get { return dataSize_; }
            set { dataSize_ = value; }
        }
        /// <summary>
        /// Upper limit for a read: 8 in Ping, 4 in ReadUInt32, 1 in ReadByte, and the caller's
        /// maxSize in ReadBuffer.
        /// </summary>
        public uint MaxSize
        {
            get { return maxSize_; }
            set { maxSize_ = value; }
        }
        public uint SdoTimeout
        {
            get { return sdoTimeout_; }
            set { sdoTimeout_ = value; }
        }
        public uint RetryCount
        {
            get { return retryCount_; }
            set { retryCount_ = value; }
        }
        /// <summary>
        /// Cleared by IoSync before each push.
        /// </summary>
        public bool IsCanceled
        {
            get { return isCanceled_; }
            set { isCanceled_ = value; }
        }
        /// <summary>
        /// Zero means success. IoSync sets a nonzero value before pushing, so a job left untouched
        /// does not read as success.
        /// </summary>
        public uint Result
        {
            get { return result_; }
            set { result_ = value; }
        }
        /// <summary>
        /// The ManualResetEvent that IoSync waits on as index 0 of its wait-handle array.
        /// </summary>
        public System.Threading.EventWaitHandle FinishedEvent
        {
            get { return syncFinishEvent_; }
            set { syncFinishEvent_ = value; }
        }
        /// <summary>
        /// Holds scalar data when Buf is null. ReadUInt32 and ReadByte truncate it to their width,
        /// and the write methods widen their argument into it.
        /// </summary>
        public ulong Value
        {
            get { return value_; }
            set { value_ = value; }
        }
        public SdoBuffer Buf
        {
            get { return buf_; }
            set { buf_ = value; }
        }

        private uint connId_;
        private uint jobId_;
        private object tag_;
        private bool isWriting_;
        private uint sdoIndex_;
        private uint sdoSubIndex_;
        private ulong jobStartTime_;
        private uint jobTimeout_;
        private uint dataSize_;
        private uint maxSize_;
        private uint sdoTimeout_;
        private uint retryCount_;
        private bool isCanceled_;
        private uint result_;
        private System.Threading.EventWaitHandle syncFinishEvent_;
        private ulong value_;
        private SdoBuffer buf_;
    }
}
