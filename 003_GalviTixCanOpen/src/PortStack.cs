/*
 * Thin static facade over Module1 for configuring, starting and stopping the CANopen stack,
 * running SDO jobs, opening SDO and PDO connections, LSS and NMT commands, tracing and timestamps,
 * plus a formatter that turns stack results and SDO abort codes into text. Most methods convert
 * managed types to the callee's form (Boolean to 1 or 0, enums by cast, buffers to raw pointers)
 * and return its result unchanged. CanJobDispatcher drives the SDO job calls under its lock:
 * StartSdoJob activates a job, GetNextJobResult drains completions and CancelSdoJob withdraws one.
 * RunCanOpenStack and StopCanOpenStack share the wait handle state and belong together as a pair.
 */
using System;
using msclr.interop;

namespace GalviTix.CanOpen
{
    public static class PortStack
    {
        /// <summary>
        /// Does the same as the four-argument overload, then passes pcanDevice to
        /// SetPeakApi4Device, so the device choice is applied after the node is configured. The
        /// cast to tagCAN_API_SELECTION keeps the numeric value, so CanDriverApi members must share
        /// their numbers with that type.
        /// </summary>
        public static void ConfigureNode(Int32 nodeId, Boolean asMaster, CanDriverApi driverApi, Int32 channelNumber, Int32 pcanDevice)
        {
            Module1.ConfigureNode( nodeId, asMaster?1:0, (tagCAN_API_SELECTION)driverApi, channelNumber);
            Module1.SetPeakApi4Device(pcanDevice);
        }

        public static void ConfigureNode(Int32 nodeId, Boolean asMaster, CanDriverApi driverApi, Int32 channelNumber)
        {
            // Passes asMaster as 1 or 0 and does not call SetPeakApi4Device.
            Module1.ConfigureNode(nodeId, asMaster ? 1 : 0, (tagCAN_API_SELECTION)driverApi, channelNumber);
        }

        public static Int32 GetPeakApi4NetHandle()
        {
            return Module1.GetPeakApi4NetHandle();
        }

        public static Int32 DetectCanBaud(Int32 kbaud, Int32 durationMillis)
        {
            return Module1.DetectCanBaud(kbaud, durationMillis);
        }

        public static Int32 OpenCanDriver(Int32 kbaud)
        {
            return Module1.OpenCanDriver(kbaud);
        }
        
        public static Int32 StartCanOpenStack()
        {
            return Module1.StartCanOpenStack();
        }
        
        public static unsafe Int32 RunCanOpenStack(System.Threading.WaitHandle jobsUpdateWait)
        {
            // The SafeWaitHandle is kept in a static field so StopCanOpenStack can release the
            // reference taken here.
            _jobsUpdateSafeHand = jobsUpdateWait.SafeWaitHandle;
            _jobsUpdateRefCtd = false;
            // The stack gets only a raw handle, so DangerousAddRef raises the SafeWaitHandle's
            // reference count to keep the kernel handle open even if the managed WaitHandle is
            // disposed. _jobsUpdateRefCtd becomes true only when the add succeeded.
            _jobsUpdateSafeHand.DangerousAddRef(ref _jobsUpdateRefCtd);
            IntPtr unsafeHand = _jobsUpdateSafeHand.DangerousGetHandle();
            return Module1.RunCanOpenStack(unsafeHand.ToPointer());
        }

        public static Int32 DBG_TriggerTxQue()
        {
            return Module1.DBG_TriggerTxQue();
        }
        
        /// <summary>
        /// CanJobDispatcher reads 0 as a job that was accepted and is running; any other value is
        /// an immediate error that it stores as the job's Result before completing the job without
        /// waiting for GetNextJobResult.
        /// </summary>
        public static unsafe Int32 StartSdoJob(SdoJob job)
        {
            // A job without Buf passes a null pointer; otherwise the address from BufferPointer is
            // handed on as it is.
            void* buf = null;
            if (job.Buf != null)
            {
                IntPtr bufPtr = job.Buf.BufferPointer;
                buf = bufPtr.ToPointer();
            }
            // The writing flag goes as 1 or 0. Value, DataSize and MaxSize are passed for both
            // directions, and the result, value and size come back later through GetNextJobResult.
            return Module1.StartSdoJob(job.ConnectionId, job.JobId, job.IsWriting?1:0, job.SdoIndex, job.SdoSubIndex, job.SdoTimeout, job.RetryCount, job.DataSize, job.MaxSize, job.Value, buf);
	    }

        static PortStack()
        {
            _jobsUpdateSafeHand = null;
            _jobsUpdateRefCtd = false;
            // Indexed by stack result code: entry n begins with the name and the number n, from
            // CO_OK at 0 up to index 55, so GetPortSdoErrorText can look a code up directly.
            StackErrorTexts = new string[]{
			    "CO_OK:0 request successful",
			    "CO_E_MEM:1 not enough memory",
			    "CO_E_NOT_EXIST:2 object doesn't exist",
			    "CO_E_ALREADY_EXIST:3 object already exist",
			    "CO_E_STATE:4 operation not allowed in this state",
			    "CO_E_TYPE:5 no matching type",
			    "CO_E_INHIBITED:6 inhibit time active",
			    "CO_E_NO_INITIATE:7 no initiate service executed",
			    "CO_E_BUSY:8 service is already running",
			    "CO_E_DATA_LENGTH:9 datatype doesn't fit in telegram",
			    "CO_E_ERROR_LENGTH:10 errortype doesn't fit in telegram",
			    "CO_E_NO_NETWORK:11 no network object",
			    "CO_E_RANGE:12 invalid range",
			    "CO_E_NAME_LENGTH:13 name length not correct",
			    "CO_E_NAME_SYNTAX:14 name syntax not correct",
			    "CO_E_NO_DATABASE:15 no COB database available",
			    "CO_E_DISABLED:16 object disabled",
			    "CO_E_SYNTAX:17 syntax error in data- or errortype description (internal)",
			    "CO_E_SYNTAX_D_TYPE:18 syntax error in datatype description",
			    "CO_E_SYNTAX_E_TYPE:19 syntax error in errortype description",
			    "CO_E_MAP:20 mapping error",
			    "CO_E_NO_ACCESS:21 no access to object dictionary",
			    "CO_E_NONEXIST_OBJECT:22 object doesn't exist",
			    "CO_E_NONEXIST_SUBINDEX:23 subindex doesn't exist",
			    "CO_E_NO_READ_PERM:24 no read permission",
			    "CO_E_NO_WRITE_PERM:25 no write permission",
			    "CO_E_VALUE_TO_HIGH:26 value greater upper limit",
			    "CO_E_VALUE_TO_LOW:27 value smaller lower limit",
			    "CO_E_WRONG_SIZE:28 object has wrong size",
			    "CO_E_TRANS_TYPE:29 wrong trans type",
			    "CO_E_HARDWARE_FAULT:30 hardware fault",
			    "CO_E_PARA_INCOMP:31 parameter incompatible",
			    "CO_E_SDO_OTHER:32 unknown sdo error",
			    "CO_E_SDO_CMD_SPEC_INVALID:33 sdo command specifier invalid",
			    "CO_E_SDO_INVALID_BLKSIZE:34 invalid sdo block size",
			    "CO_E_SDO_INVALID_BLK_SEQ:35 invalid block sequence number",
			    "CO_E_SDO_INVALID_BLKCRC:36 invalid sdo block crc sum",
			    "CO_E_SRD_NO_RESSOURCE:37 no resources available for sdo connection",
			    "CO_E_BAD_ERROR_CTRL:38 bad requested error control mechanism",
			    "CO_E_SDO_TIMEOUT:39 sdo timed out",
			    "CO_E_SDO_INVALID_TOGGLEBIT:40 sdo invalid togglebit",
			    "CO_E_INVALID_TRANSMODE:41 sdo invalid transmode",
			    "CO_E_DEVICE_STATE:42 bad device state",
			    "CO_E_BAD_CRC:43 bad CRC",
			    "CO_E_BAD_SERVICE:44 service not allowed",
			    "CO_E_CAN_TRANS_BUF:45 CAN transmit buffer full",
			    "CO_E_CAN_TRANS_ERROR:46 CAN transmit error",
			    "CO_E_CAN_TRANS_TOUT:47 CAN transmit timeoutimeout",
			    "CO_E_CAN_TRANS_TYPE:48 CAN transmit - bad COB type",
			    "CO_E_UNKNOWN_NODE:49 unknown node",
			    "CO_E_NO_MASTER:50 no NMT Startup master",
			    "CO_E_BAD_NODEID:51 bad node id",
			    "CO_E_BAD_TIMEVAL:52 bad timer value",
			    "CO_E_NO_DATA_AVAILABLE:53 no data available (SDO abort code)",
			    "CO_MSG1:?54? message one",
			    "CO_MSG2:?55? message two"
		    };
	    }

	    /// <summary>
	    /// Maps a stack or SDO job result to text by testing ranges in order. 0 is success,
	    /// UInt32.MaxValue is a timeout, 1 up to the table length uses StackErrorTexts, a small
	    /// band near the top of the range marks a wrapper error, and anything else is decoded as a
	    /// CANopen SDO abort code.
	    /// </summary>
	    public static string GetPortSdoErrorText(UInt32 result)
	    {
		    if (result == 0)
		    {
			    return "+OK+";
		    }
		    else if (result == UInt32.MaxValue)
		    {
			    return "PORT:0xFFFFFFFF=TIMEOUT!";
		    }
		    else if (result > 0 && result < StackErrorTexts.Length)
		    {
			    return "PORT:" + StackErrorTexts[result];
		    }
		    else if (result + 200 <= 100)
		    {
			    return "JALVETIA_ERROR_IN_WRAPPER!";
		    }

		    String s;
		    // An abort code is read in three parts: the top byte picks the class, the second byte
		    // the group and the low byte the detail. For class and group, a byte that no case
		    // matches adds nothing. Example: 0x06020000 gives
		    // "PORT:06020000=SDO:ACCESS:NONEXIST_OBJECT:A_NO_DETAILS.".
		    s = "PORT:" + result.ToString("X8") + "=SDO:";
		    UInt32 abortClass = (result & 0xFF000000);
		    switch (abortClass)
		    {
			    // 0x5000000 is the same value as 0x05000000, the top byte left by the mask.
			    case 0x5000000: { s += "SERVICE:"; break; }
			    case 0x6000000: { s += "ACCESS:"; break; }
			    case 0x0000000: { s += "NO-ERR:"; break; }
			    case 0x8000000: { s += "OTHER:"; break; }
			    case 0xFF000000: { s += "INTERNAL:"; break; }
		    }
		    UInt32 abortGroup = (result & 0xFF0000);
		    switch (abortGroup)
		    {
			    case 0x10000: { s += "UNSUPP_ACCESS:"; break; }
			    case 0x20000: { s += "NONEXIST_OBJECT:"; break; }
			    case 0x30000: { s += "INCONS_PARA:"; break; }
			    case 0x40000: { s += "ILLEG_PARA:"; break; }
			    case 0x60000: { s += "HARDWARE_FAULT:"; break; }
			    case 0x70000: { s += "TYPE_CONFLICT:"; break; }
			    case 0x90000: { s += "INCONS_OBJ_ATTR:"; break; }
			    case 0xA0000: { s += "RES_NOT_AVAIL:"; break; }
			    case 0xFE0000: { s += "SDO_ZERO_ERROR:"; break; }
			    case 0xFF0000: { s += "SDO_NO_RESSOURCES:"; break; }
		    }
		    // Only the low byte is switched on here, but the detail text can depend on the group
		    // found above. With low byte 1, group 0x10000 reads as no read permission (0x06010001
		    // gives ACCESS:UNSUPP_ACCESS:A_NO_READ_PERM.), while any other group reads as an
		    // invalid command specifier.
		    switch (result & 0xFF)
		    {
			    case 0x0:
			    {
				    // With no detail byte, the upper 16 bits decide. For example, 0x05040000 gives
				    // SERVICE:ILLEG_PARA:DS301:SDO protocol timed out.
				    UInt32 abortHigh = (result & 0xFFFF0000);
				    if (abortHigh == 0x05030000) s += "DS301:Toggle bit not alternated.";
				    else if (abortHigh == 0x05040000) s += "DS301:SDO protocol timed out.";
				    else s += "A_NO_DETAILS.";
				    return s;
			    }
			    case 0x1:
			    {
				    if (abortGroup == 0x10000) s += "A_NO_READ_PERM.";
				    else s += "A_CMD_SPEC_INVALID.";
				    return s;
			    }
			    case 0x2:
			    {
				    if (abortGroup == 0x10000) s += "A_NO_WRITE_PERM.";
				    else s += "A_SIZE_INVALID.";
				    return s;
			    }
			    // These low bytes leave the switch without returning and get the common suffix
			    // after it.
			    case 0x3: break;
			    case 0x4: break;
			    case 0x5: break;
			    case 0x6: break;
			    case 0x7: break;
			    case 0x8: break;
			    case 0x9: break;
			    case 0xA: break;
			    case 0xB: break;
			    case 0xC: break;
			    case 0xD: break;
			    case 0xE: break;
			    case 0xF: break;
			    case 0x10: { s += "A_INVALID_VAL."; return s; }
			    case 0x11: { s += "A_NONEXIST_SUBINDEX."; return s; }
			    case 0x12: { s += "A_LENGTH_TO_HIGH."; return s; }
			    case 0x13: { s += "A_LENGTH_TO_LOW."; return s; }
			    case 0x14: break;
			    case 0x15: break;
			    case 0x16: break;
			    case 0x17: break;
			    case 0x18: break;
			    case 0x19: break;
			    case 0x1A: break;
			    case 0x1B: break;
			    case 0x1C: break;
			    case 0x1D: break;
			    case 0x1E: break;
			    case 0x1F: break;
                case 0x20: { s += "A_NO_EXECUTION."; return s; }
		    }
		    s += "++TODO++";
		    return s;
	    }

        /// <summary>
        /// CanJobDispatcher calls this under its lock after marking the job canceled, so a
        /// completion that arrives later is dropped. It reads 0 as cancelled and clears the job's
        /// pending slot, and -1 as not found.
        /// </summary>
        public static Int32 CancelSdoJob(SdoJob job)
        {
            return Module1.CancelSdoJob(job.ConnectionId, job.JobId);
        }

        /// <summary>
        /// Takes the oldest finished job from the stack. Returns 1 when one was taken, 0 when none is
        /// waiting.
        /// </summary>
        public static Int32 GetNextJobResult(out UInt32 jobId, out UInt32 result, out UInt32 dataSize, out UInt64 value)
        {
            // CanJobDispatcher calls this in a loop while it returns more than 0 and matches jobId
            // against each session's two pending jobs. Results whose job is not found, or was
            // canceled, are dropped there.
            return Module1.GetNextJobResult(out jobId, out result, out dataSize, out value);
        }

        public static void GetSdoTransferProgress(UInt32 sdoConnectionId, out UInt32 index, out UInt32 subindex, out UInt32 domSize, out UInt32 restSize)
        {
            // CanJobDispatcher calls this under its lock, passing the session's connection id; all
            // four outputs come from the stack.
            Module1.GetSdoTransferProgress(sdoConnectionId, out index, out subindex, out domSize, out restSize);
        }

        /// <summary>
        /// Opens an SDO connection to the node and returns its session, not yet added to the
        /// dispatcher. 0 ok, -1 the node has a session already, -2 no free session, else a stack
        /// error code; session is null unless 0.
        /// </summary>
        public static Int32 OpenSdoSession(UInt32 nodeId, out SdoSession session)
        {
            UInt32 connId;
            // connId is used only when res is 0.
            Int32 res = Module1.OpenSdoConnection(nodeId, out connId);
            session = (res == 0) ? new SdoSession(nodeId, connId) : null;
            return res;
        }

        public static Int32 CloseSdoConnection(UInt32 sdoConnectionId)
        {
            // In the default unchecked context, ids above Int32.MaxValue arrive negative; for
            // example, 0x80000000 is passed as -2147483648.
            return Module1.CloseSdoConnection((Int32)sdoConnectionId);
        }

        public static Int32 OpenPdoConnection(Int32 pdoId, UInt32 cobId, UInt32 mappingSet)
        {
            return Module1.OpenPdoConnection(pdoId, cobId, mappingSet);
        }

        public static Int32 ClosePdoConnection(Int32 pdoId)
        {
            return Module1.ClosePdoConnection(pdoId);
        }

        public static Int32 CloseRtPdoConnection(Int32 pdoId)
        {
            return Module1.CloseRtPdoConnection(pdoId);
        }

        public static Int32 StopCanOpenStack()
        {
            // The stack is stopped before the handle reference is released, so the kernel event
            // stays open for as long as the stack might still signal it. Clearing the flag means a
            // second stop does not release again.
            Int32 res = Module1.StopCanOpenStack();
            if (_jobsUpdateRefCtd)
            {
                _jobsUpdateSafeHand.DangerousRelease();
                _jobsUpdateRefCtd = false;
            }
            return res;
        }

        /// <summary>
        /// The managed trace enums are cast to the callee's enums by value, so their numbers must
        /// stay in step. The same holds for SetTraceExtraInfo and SetTraceFlags.
        /// </summary>
        public static void SetTraceTarget(StackTraceTarget target)
        {
            Module1.SetObvonoStackTrace((E_TRACETO)target);
        }

        public static void SetTraceExtraInfo(Boolean enable, StackTraceTimeInfo timeInfo, Boolean includeThreadId)
        {
            Module1.SetObvonoStackTraceExtraInfo(enable?1:0, (E_TRACETIMEONFO)timeInfo, includeThreadId?1:0);
        }

        public static void SetTraceFlags(StackTraceFlag flags)
        {
            Module1.SetObvonoStackTraceFlags((E_TRACEFLG)flags);
        }


        public static void SetTimerTraceFilter(UInt32 timerMask)
        {
            Module1.SetTimerTraceFilter(timerMask);
        }

        public static void SetAllSlaveNodesToOperational()
        {
            Module1.SetAllSlaveNodesToOperational();
        }

        public static void LssChangeBitrate(UInt32 bitrateIndex)
        {
            Module1.LssChangeBitrate(bitrateIndex);
        }

        public static void SetHeartbeatProducerTime(UInt32 hearbeatTime)
        {
            Module1.SetHeartbeatProducerTime(hearbeatTime);
        }

        public static void LssActivateNewBitrate(UInt32 switchDelayMs)
        {
            Module1.LssActivateNewBitrate(switchDelayMs);
        }

        public static Boolean LssAssignNodeId(UInt32 nodeId)
        {
            // Any nonzero return counts as success.
            return (Module1.LssAssignNodeId(nodeId) != 0);
        }

        public static Int32 LssAssignNodeIdWithoutFastScan(UInt32 nodeId, UInt32 timeoutConfigNodeIdRequest, UInt32 timeoutStoreNodeId, UInt32 timeoutHeartBeatStateChange)
        {
            return Module1.LssAssignNodeIdWithoutFastScan(nodeId, timeoutConfigNodeIdRequest, timeoutStoreNodeId, timeoutHeartBeatStateChange);
        }

        public static void LssSetConfigMode()
        {
            Module1.LssSetConfigMode();
        }

        public static void LssSetWaitingMode()
        {
            Module1.LssSetWaitingMode();
        }

        public static UInt32 LssGetStateUnfiltered()
        {
            return Module1.LssGetStateUnfiltered();
        }

        public static void LssResetStateUnfiltered()
        {
            Module1.LssResetStateUnfiltered();
        }

        public static UInt32 ResetCommunication(UInt32 nodeId)
        {
            return Module1.ResetCommunication(nodeId);
        }

        /// <summary>
        /// Resets the communication of all nodes (node id 0).
        /// </summary>
        public static UInt32 ResetCommunication()
        {
            return ResetCommunication(0);
        }

        /// <summary>
        /// Fills nodeStates[nodeId - 1] with the NMT state byte of each node heard (0: none).
        /// </summary>
        public static void ReadNodeStates(Byte[] nodeStates)
        {
            Module1.ReadNodeStates(nodeStates);
        }

        /// <summary>
        /// Asks for a node that has no node id yet; returns an LssErrors value.
        /// </summary>
        public static Int32 LssIdentNonCfgNode()
        {
            return Module1.LssIdentNonCfgNode();
        }

        public static void DBG_ActivateDbgMode(UInt32 mode)
        {
            Module1.DBG_ActivateDbgMode(mode);
        }

        public static UInt64 GetTimestamp()
        {
            return Module1.Native_GetTimestamp();
        }

        /// <summary>
        /// Holds 0 until it is set here or filled by CalcFrequencyOfRdTsc; GetTimestamp does not
        /// read it.
        /// </summary>
        public static Double FrequencyOfRdTsc
        {
            get { return _frequencyOfRdTsc; }
            set { _frequencyOfRdTsc = value; }
        }

        public static void CalcFrequencyOfRdTsc()
        {
            _frequencyOfRdTsc = Module1.Native_FrequencyOfRdTsc();
        }

	    private static Double _frequencyOfRdTsc;

	    /// <summary>
	    /// Set by RunCanOpenStack and released by StopCanOpenStack. _jobsUpdateRefCtd is true only
	    /// while the reference taken by DangerousAddRef is held.
	    /// </summary>
	    private static Microsoft.Win32.SafeHandles.SafeWaitHandle _jobsUpdateSafeHand;
        private static Boolean _jobsUpdateRefCtd;
	    private static readonly String[] StackErrorTexts;
    }
}
