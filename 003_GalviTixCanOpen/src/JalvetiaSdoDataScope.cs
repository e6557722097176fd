using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;

using ERRORSTATUS = System.UInt32;
using QUEUERESULT = System.UInt32;
using TIMET = System.UInt32;
using ErrorStatus = System.UInt32;
using CallNegotiateType = GalviTix.CanOpen.Api.CallNegotiateTypes;

namespace GalviTix.CanOpen
{
    public sealed class JalvetiaSdoDataScope
    {
        public const Int32 ScopeMaxCommandSize = 128;
        public const Int32 ScopeMaxResponseSize = 128;
        public const Int32 ScopeMaxTraceDatDomSize = 1024;

        /// <summary>
        /// Initializes a new instance of the <see cref="JalvetiaSdoDataScope"/> class.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="sdoIndex">Index of the SDO.</param>
        public JalvetiaSdoDataScope(SdoSession session, UInt32 sdoIndex)
        {
            session_ = session;
            sdoIndex_ = sdoIndex;
            
            // Each buffer gets a few spare bytes beyond its maximum payload; the trace buffer
            // holds 1024 + 16 = 1040 bytes.
            sdoCommandBuf_ = new SdoBuffer(ScopeMaxCommandSize + 4);
            sdoResponseBuf_ = new SdoBuffer(ScopeMaxResponseSize + 4);
            sdoTraceDatBuf_ = new SdoBuffer(ScopeMaxTraceDatDomSize + 16);
            // TraceDataBytes shares the same array as the trace buffer, so callers see fetched
            // bytes without a copy; replacing the property breaks that link.
            TraceDataBytes = sdoTraceDatBuf_.Buffer;
        }

        /// <summary>
        /// Pings the controller to check if the connection can be made
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Ping()
        {
            bool ok = session_.Ping(sdoIndex_, 0);
            // The result is kept so PingOk reflects the most recent ping, failed or not.
            PingOk = ok;
            return ok;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public bool CopyTraceData(byte[] target, Int32 targetOffset, Int32 maxCopy)
        {
            // Nothing has been fetched yet, so there is no trace data to hand out.
            if (TraceBytesFetched == null)
            {
                return false;
            }
            // The unsigned cast makes a negative maxCopy become a huge value, so it is rejected
            // here instead of reaching BlockCopy; zero passes and copies nothing.
            if ((UInt32)maxCopy > TraceBytesFetched.Value)
            {
                return false;
            }
            // Copying always starts at the beginning of the trace buffer, and the target must have
            // room for maxCopy bytes from targetOffset or BlockCopy throws.
            Buffer.BlockCopy(sdoTraceDatBuf_.Buffer, 0, target, targetOffset, maxCopy);
            return true;
        }

        // Status of ping
        public bool PingOk { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        /// <summary>
        /// These flags are separate from the values they name; MaxNumEntries, MaxNumChannels,
        /// ScopeState and Timebase hold the read-back data.
        /// </summary>
        public bool GetMaxNumEntries { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool GetMaxNumChannels { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool GetScopeState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool GetTimebase { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


        /// <summary>
        /// Nullable settings stay null until set, so unset values can be told apart from zero.
        /// </summary>
        public UInt32? UpdateRate { get; set; }
        // How many samples per channel the user would like
        public UInt32? NumSamplesPerChannel { get; set; }
        // Num channels they would like to watch
        public UInt32? NumChannels { get; set; }
        public DataScopeChnWatch[] ChnWatching { get; set; }

        // Trigger channel
        public UInt32? TriggerChannel { get; set; }
        // Trigger edge
        public DataScopeTriggerEdge? TriggerEdge { get; set; }
        // Trigger level
        public UInt32? TriggerLevel { get; set; }
        // How many samples before the trigger the scope should begin
        public Int32? PreTrigger { get; set; }


        //////////////////////////////////////////////////////////////////////////
        // RESULTANT VARIABLES READ FROM THE DRIVE WITH REGARD TO DATA SCOPE
        //////////////////////////////////////////////////////////////////////////
        // max samples per channel
        public UInt32? MaxNumEntries { get; set; }
        // max channels the scope can watch at once
        public UInt32? MaxNumChannels { get; set; }
        // Read back scope state
        public DataScopeState? ScopeState { get; set; }
        public UInt32? Timebase { get; set; }
        public DataScopeTriggerMode? TriggerMode { get; set; }

        // Last order command sent to the controller
        public ScopeCommand? OrderCommand { get; set; }
        public StartScopeMode? StartMode { get; set; }
        // Control result
        public UInt32? CtrlResult { get; set; }
        // Trace bytes fetched back
        public UInt32? TraceBytesFetched { get; set; }      // Bytes fetched from trace data
        public Byte[] TraceDataBytes { get; set; }          // Buffer to trace data
        // Flag, true if had overflow
        public bool? HadOverflow { get; set; }

        SdoSession session_;
        // Index at which this SDO is located
        UInt32 sdoIndex_;
        /// <summary>
        /// SDO Command Buffer
        /// </summary>
        SdoBuffer sdoCommandBuf_;
        /// <summary>
        /// SDO Response buffer, size == command buffer
        /// </summary>
        SdoBuffer sdoResponseBuf_;
        SdoBuffer sdoTraceDatBuf_;

        UInt32 seqNo_;
        // This order seq no
        UInt32 thisSeqNo_;
    }
}
