/*
 * Pins a byte array with a GCHandle so that BufferPointer gives its fixed address for as long as
 * the handle stays allocated. Both array constructors pin at once, while the parameterless one
 * leaves Buffer null and BufferPointer zero. Dispose frees the handle and zeroes the pointer. The
 * IsAllocated check lets Dispose run more than once, or on an unpinned instance, without freeing a
 * handle twice.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace GalviTix.CanOpen
{
    public sealed class SdoBuffer : IDisposable
    {
        public SdoBuffer(byte[] buffer)
        {
            // Buffer and the pinned object are the same array, so data written through
            // BufferPointer shows up in Buffer.
            Buffer = buffer;
            pinningHandle_ = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            BufferPointer = pinningHandle_.AddrOfPinnedObject();
        }

        public SdoBuffer(int bufferSize)
        {
            Buffer = new byte[bufferSize];
            pinningHandle_ = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
            BufferPointer = pinningHandle_.AddrOfPinnedObject();
        }

        public SdoBuffer()
        {
        }

        public byte[] Buffer
        {
            get { return buffer_; }
            set { buffer_ = value; }
        }

        public IntPtr BufferPointer
        {
            get { return bufferPointer_; }
            set { bufferPointer_ = value; }
        }

        /// <summary>
        /// Both dispose paths end in the same cleanup, because the GCHandle is the only resource
        /// held.
        /// </summary>
        private void DisposeManaged()
        {
            DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
            if (pinningHandle_.IsAllocated)
                pinningHandle_.Free();

            // Zeroing the pointer after the unpin keeps later readers from using an address the GC
            // may now move.
            BufferPointer = System.IntPtr.Zero;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            
            if(disposing) 
                DisposeManaged();
            else  
                DisposeUnmanaged();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private byte[] buffer_;
        private IntPtr bufferPointer_;
        protected GCHandle pinningHandle_;
    }
}
