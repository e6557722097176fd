// Part of the stand-in for the native CANopen stack (Module1): one SDO job from StartSdoJob until its result has
// been taken with GetNextJobResult.

using System;

namespace Obvono.Stubs
{
    /// <summary>
    /// What StartSdoJob was given, and the result once the job has run.
    /// </summary>
    public sealed class StackJob
    {
        public uint ConnId { get; set; }
        public uint NodeId { get; set; }
        public uint JobId { get; set; }
        public bool IsWrite { get; set; }
        public uint Index { get; set; }
        public uint Sub { get; set; }
        public uint DataSize { get; set; }
        public uint MaxSize { get; set; }
        public ulong Value { get; set; }

        /// <summary>
        /// The caller's pinned buffer, or zero when the data travels in Value.
        /// </summary>
        public IntPtr Buffer { get; set; }

        /// <summary>
        /// Stack clock (ms) after which a node that does not answer gives the timeout result.
        /// </summary>
        public long Deadline { get; set; }

        public uint Result { get; set; }
    }
}
