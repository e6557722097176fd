// Stand-in for the native CANopen stack: the global class Module1 that 003's PortStack and msclr/interop call.
// Instead of a CAN adapter it reaches the simulated X1 system given to AttachSystem, and does the stack's SDO
// client work itself: SDO connections (sessions), at most two jobs per connection run on a background thread,
// results queued for GetNextJobResult with the event handle from RunCanOpenStack set whenever results are
// queued, NMT node states, LSS node-id assignment and bit-rate change, reset of communication.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Obvono.Stubs;

/// <summary>
/// The native stack. Return codes are the stack codes of PortStack.StackErrorTexts (0 ok); job results are 0,
/// 0xFFFFFFFF (node did not answer in time) or the SDO abort code of the node.
/// </summary>
public static unsafe class Module1
{
    private const int CO_OK = 0, CO_E_NOT_EXIST = 2, CO_E_ALREADY_EXIST = 3, CO_E_STATE = 4, CO_E_BUSY = 8,
        CO_E_DATA_LENGTH = 9, CO_E_NO_NETWORK = 11, CO_E_RANGE = 12, CO_E_HARDWARE_FAULT = 30, CO_E_UNKNOWN_NODE = 49,
        CO_E_BAD_NODEID = 51;
    private const int LSS_OK = 0, LSS_RES_NO_SLAVE_AWAIT_COM = 1;
    private const int SessionExists = -1, NoFreeSession = -2, JobNotFound = -1;
    private const int MaxSdoConnections = 32;
    private const int MaxJobsPerConnection = 2;
    private const uint ResultTimeout = 0xFFFFFFFF;

    /// <summary>
    /// kbit/s by CiA 305 bit-timing index (5 is reserved).
    /// </summary>
    private static readonly int[] Bitrates = { 1000, 800, 500, 250, 125, 0, 50, 20, 10 };

    private static readonly object _lock = new object();
    private static readonly AutoResetEvent _wake = new AutoResetEvent(false);
    private static readonly Stopwatch _clock = Stopwatch.StartNew();
    private static readonly Dictionary<uint, uint> _connections = new Dictionary<uint, uint>();
    private static readonly List<StackJob> _jobs = new List<StackJob>();
    private static readonly Queue<StackJob> _results = new Queue<StackJob>();
    private static readonly HashSet<int> _pdos = new HashSet<int>();

    private static SimulatedX1System _system;
    private static int _kbaud;
    private static bool _started;
    private static Thread _worker;
    private static EventWaitHandle _jobsUpdate;
    private static int _ownNodeId;
    private static bool _isMaster;
    private static tagCAN_API_SELECTION _api;
    private static int _channel;
    private static int _peakDevice;
    private static uint _heartbeatMs;
    private static int _pendingBitrateIndex = -1;
    private static E_TRACETO _traceTo;
    private static E_TRACEFLG _traceFlags;
    private static E_TRACETIMEONFO _traceTime;
    private static uint _timerTraceFilter;
    private static uint _dbgMode;

    /// <summary>
    /// Chooses the simulated system the stack talks to (the real stack would find a real bus).
    /// </summary>
    public static void AttachSystem(SimulatedX1System system)
    {
        lock (_lock)
        {
            _system = system;
        }
    }

    // ---- driver and stack ----

    public static void ConfigureNode(int nodeId, int asMaster, tagCAN_API_SELECTION api, int channel)
    {
        lock (_lock)
        {
            _ownNodeId = nodeId;
            _isMaster = asMaster != 0;
            _api = api;
            _channel = channel;
        }
    }

    public static void SetPeakApi4Device(int device)
    {
        _peakDevice = device;
    }

    public static int GetPeakApi4NetHandle()
    {
        return _api == tagCAN_API_SELECTION.CAN_API_PEAK ? _peakDevice : 0;
    }

    /// <summary>
    /// Number of nodes heard at that bit rate (0: none).
    /// </summary>
    public static int DetectCanBaud(int kbaud, int durationMillis)
    {
        lock (_lock)
        {
            int heard = 0;
            if (_system != null && kbaud == _system.Bitrate)
            {
                foreach (SimulatedNode node in _system.Nodes)
                {
                    if (node.NodeId != 0)
                        heard++;
                }
            }
            return heard;
        }
    }

    public static int OpenCanDriver(int kbaud)
    {
        lock (_lock)
        {
            if (_system == null)
                return CO_E_HARDWARE_FAULT;
            if (kbaud <= 0 || Array.IndexOf(Bitrates, kbaud) < 0)
                return CO_E_RANGE;
            _kbaud = kbaud;
            return CO_OK;
        }
    }

    public static int StartCanOpenStack()
    {
        lock (_lock)
        {
            if (_kbaud == 0)
                return CO_E_NO_NETWORK;
            if (_started)
                return CO_E_STATE;
            _started = true;
            return CO_OK;
        }
    }

    /// <summary>
    /// Starts the stack thread; eventHandle is the raw handle of a manual-reset event that is set whenever
    /// results are queued.
    /// </summary>
    public static int RunCanOpenStack(void* eventHandle)
    {
        lock (_lock)
        {
            if (!_started)
                return CO_E_STATE;
            if (_worker != null)
                return CO_E_BUSY;
            _jobsUpdate = new EventWaitHandle(false, EventResetMode.ManualReset);
            _jobsUpdate.SafeWaitHandle = new SafeWaitHandle((IntPtr)eventHandle, false);
            _worker = new Thread(WorkerLoop);
            _worker.IsBackground = true;
            _worker.Name = "CANopen stack (simulated)";
            _worker.Start();
            return CO_OK;
        }
    }

    /// <summary>
    /// Stops the thread, drops connections, jobs and results, and closes the driver.
    /// </summary>
    public static int StopCanOpenStack()
    {
        Thread worker;
        lock (_lock)
        {
            _started = false;
            _kbaud = 0;
            _connections.Clear();
            _jobs.Clear();
            _results.Clear();
            _pdos.Clear();
            _jobsUpdate = null;
            worker = _worker;
            _worker = null;
        }
        _wake.Set();
        if (worker != null)
            worker.Join(1000);
        return CO_OK;
    }

    public static int DBG_TriggerTxQue()
    {
        _wake.Set();
        return CO_OK;
    }

    // ---- SDO ----

    /// <summary>
    /// 0 and the connection id, -1 if the node has a connection already, -2 if none is free, else a stack code.
    /// </summary>
    public static int OpenSdoConnection(uint nodeId, out uint connId)
    {
        connId = 0;
        lock (_lock)
        {
            if (!_started)
                return CO_E_STATE;
            if (nodeId < 1 || nodeId > 127)
                return CO_E_BAD_NODEID;
            if (_connections.ContainsValue(nodeId))
                return SessionExists;
            if (_connections.Count >= MaxSdoConnections)
                return NoFreeSession;
            uint id = 1;
            while (_connections.ContainsKey(id))
                id++;
            _connections[id] = nodeId;
            connId = id;
            return CO_OK;
        }
    }

    public static int CloseSdoConnection(int connId)
    {
        lock (_lock)
        {
            if (!_connections.Remove((uint)connId))
                return CO_E_NOT_EXIST;
            _jobs.RemoveAll(job => job.ConnId == (uint)connId);
            return CO_OK;
        }
    }

    /// <summary>
    /// Queues one job (non-zero: refused at once). buf is the caller's pinned buffer or null; without it a write
    /// takes dataSize bytes of value and a read answers in the value.
    /// </summary>
    public static int StartSdoJob(uint connId, uint jobId, int isWrite, uint index, uint sub, uint sdoTimeout, uint retries, uint dataSize, uint maxSize, ulong value, void* buf)
    {
        lock (_lock)
        {
            uint nodeId;
            if (!_started)
                return CO_E_STATE;
            if (!_connections.TryGetValue(connId, out nodeId))
                return CO_E_NOT_EXIST;
            if (_jobs.FindAll(job => job.ConnId == connId).Count >= MaxJobsPerConnection)
                return CO_E_BUSY;
            if (buf == null && isWrite != 0 && dataSize > sizeof(ulong))
                return CO_E_DATA_LENGTH;
            StackJob started = new StackJob();
            started.ConnId = connId;
            started.NodeId = nodeId;
            started.JobId = jobId;
            started.IsWrite = isWrite != 0;
            started.Index = index;
            started.Sub = sub;
            started.DataSize = dataSize;
            started.MaxSize = maxSize;
            started.Value = value;
            started.Buffer = (IntPtr)buf;
            started.Deadline = _clock.ElapsedMilliseconds + (long)sdoTimeout * (retries + 1);
            _jobs.Add(started);
        }
        _wake.Set();
        return CO_OK;
    }

    /// <summary>
    /// 0 if the job was still pending (it gives no result), -1 if it is not known (any more).
    /// </summary>
    public static int CancelSdoJob(uint connId, uint jobId)
    {
        lock (_lock)
        {
            int removed = _jobs.RemoveAll(job => job.ConnId == connId && job.JobId == jobId);
            return removed > 0 ? CO_OK : JobNotFound;
        }
    }

    /// <summary>
    /// Takes the oldest queued result: 1 if there was one, 0 if the queue is empty.
    /// </summary>
    public static int GetNextJobResult(out uint jobId, out uint result, out uint dataSize, out ulong value)
    {
        lock (_lock)
        {
            if (_results.Count == 0)
            {
                jobId = result = dataSize = 0;
                value = 0;
                return 0;
            }
            StackJob done = _results.Dequeue();
            jobId = done.JobId;
            result = done.Result;
            dataSize = done.DataSize;
            value = done.Value;
            return 1;
        }
    }

    /// <summary>
    /// The transfer the connection has under way: object, size, and bytes still to move (all 0 when idle).
    /// </summary>
    public static void GetSdoTransferProgress(uint connId, out uint index, out uint subindex, out uint domSize, out uint restSize)
    {
        lock (_lock)
        {
            StackJob job = _jobs.Find(pending => pending.ConnId == connId);
            index = job == null ? 0 : job.Index;
            subindex = job == null ? 0 : job.Sub;
            domSize = job == null ? 0 : job.IsWrite ? job.DataSize : job.MaxSize;
            restSize = domSize;
        }
    }

    // ---- PDO ----

    public static int OpenPdoConnection(int pdoId, uint cobId, uint mappingSet)
    {
        lock (_lock)
        {
            return _pdos.Add(pdoId) ? CO_OK : CO_E_ALREADY_EXIST;
        }
    }

    public static int ClosePdoConnection(int pdoId)
    {
        lock (_lock)
        {
            return _pdos.Remove(pdoId) ? CO_OK : CO_E_NOT_EXIST;
        }
    }

    public static int CloseRtPdoConnection(int pdoId)
    {
        return ClosePdoConnection(pdoId);
    }

    // ---- NMT ----

    /// <summary>
    /// NMT state byte of node i+1 in states[i] (0: not heard).
    /// </summary>
    public static void ReadNodeStates(byte[] states)
    {
        lock (_lock)
        {
            Array.Clear(states, 0, states.Length);
            if (!BusUp())
                return;
            foreach (SimulatedNode node in _system.Nodes)
            {
                if (node.NodeId >= 1 && node.NodeId <= states.Length)
                    states[node.NodeId - 1] = node.NmtState;
            }
        }
    }

    public static void SetAllSlaveNodesToOperational()
    {
        lock (_lock)
        {
            if (!BusUp())
                return;
            foreach (SimulatedNode node in _system.Nodes)
            {
                if (node.NodeId != 0)
                    node.NmtState = SimulatedNode.Operational;
            }
        }
    }

    public static void SetHeartbeatProducerTime(uint heartbeatTime)
    {
        _heartbeatMs = heartbeatTime;
    }

    /// <summary>
    /// NMT reset communication of one node, or of all with node id 0.
    /// </summary>
    public static uint ResetCommunication(uint nodeId)
    {
        lock (_lock)
        {
            if (!BusUp())
                return CO_E_NO_NETWORK;
            if (nodeId == 0)
            {
                foreach (SimulatedNode node in _system.Nodes)
                    node.ResetCommunication();
                return CO_OK;
            }
            SimulatedNode target = _system.FindNode(nodeId);
            if (target == null)
                return CO_E_UNKNOWN_NODE;
            target.ResetCommunication();
            return CO_OK;
        }
    }

    // ---- LSS ----

    public static void LssSetConfigMode()
    {
        lock (_lock)
        {
            if (BusUp())
                _system.LssConfigurationMode = true;
        }
    }

    public static void LssSetWaitingMode()
    {
        lock (_lock)
        {
            if (_system != null)
                _system.LssConfigurationMode = false;
        }
    }

    /// <summary>
    /// 1 while the slaves are in configuration mode, else 0.
    /// </summary>
    public static uint LssGetStateUnfiltered()
    {
        lock (_lock)
        {
            return _system != null && _system.LssConfigurationMode ? 1u : 0u;
        }
    }

    public static void LssResetStateUnfiltered()
    {
        LssSetWaitingMode();
    }

    /// <summary>
    /// 0 if a node without node id answers, else 1 (no slave).
    /// </summary>
    public static int LssIdentNonCfgNode()
    {
        lock (_lock)
        {
            return BusUp() && _system.FindNonConfiguredNode() != null ? LSS_OK : LSS_RES_NO_SLAVE_AWAIT_COM;
        }
    }

    /// <summary>
    /// Fast scan: gives nodeId to one node without node id (it takes it at the next reset of communication).
    /// 1 if a node took it, 0 if none was found or the id is in use.
    /// </summary>
    public static int LssAssignNodeId(uint nodeId)
    {
        lock (_lock)
        {
            return AssignNodeId(nodeId) != null ? 1 : 0;
        }
    }

    /// <summary>
    /// Gives nodeId to the node in configuration mode, stores it and restarts the node. 0 ok, 1 no slave.
    /// </summary>
    public static int LssAssignNodeIdWithoutFastScan(uint nodeId, uint timeoutConfigNodeIdRequest, uint timeoutStoreNodeId, uint timeoutHeartBeatStateChange)
    {
        lock (_lock)
        {
            SimulatedNode node = _system != null && _system.LssConfigurationMode ? AssignNodeId(nodeId) : null;
            if (node == null)
                return LSS_RES_NO_SLAVE_AWAIT_COM;
            node.ResetCommunication();
            return LSS_OK;
        }
    }

    public static void LssChangeBitrate(uint bitrateIndex)
    {
        lock (_lock)
        {
            _pendingBitrateIndex = bitrateIndex < Bitrates.Length && Bitrates[bitrateIndex] != 0 ? (int)bitrateIndex : -1;
        }
    }

    /// <summary>
    /// The nodes switch to the bit rate set with LssChangeBitrate; the driver keeps its own until reopened.
    /// </summary>
    public static void LssActivateNewBitrate(uint switchDelayMs)
    {
        lock (_lock)
        {
            if (_pendingBitrateIndex >= 0 && BusUp())
                _system.Bitrate = Bitrates[_pendingBitrateIndex];
            _pendingBitrateIndex = -1;
        }
    }

    // ---- trace and misc ----

    public static void SetObvonoStackTrace(E_TRACETO target)
    {
        _traceTo = target;
    }

    public static void SetObvonoStackTraceExtraInfo(int enable, E_TRACETIMEONFO timeInfo, int includeThreadId)
    {
        _traceTime = enable != 0 ? timeInfo : E_TRACETIMEONFO.E_TRACETIMEINFO_NONE;
    }

    public static void SetObvonoStackTraceFlags(E_TRACEFLG flags)
    {
        _traceFlags = flags;
    }

    public static void SetTimerTraceFilter(uint timerMask)
    {
        _timerTraceFilter = timerMask;
    }

    public static void DBG_ActivateDbgMode(uint mode)
    {
        _dbgMode = mode;
    }

    public static ulong Native_GetTimestamp()
    {
        return (ulong)Stopwatch.GetTimestamp();
    }

    public static double Native_FrequencyOfRdTsc()
    {
        return Stopwatch.Frequency;
    }

    /// <summary>
    /// Frees a string the stack allocated.
    /// </summary>
    public static void jr(void* text)
    {
        if (text != null)
            Marshal.FreeHGlobal((IntPtr)text);
    }

    // ---- implementation ----

    /// <summary>
    /// The stack is started and the driver runs at the nodes' bit rate.
    /// </summary>
    private static bool BusUp()
    {
        return _started && _system != null && _kbaud == _system.Bitrate;
    }

    private static SimulatedNode AssignNodeId(uint nodeId)
    {
        if (!BusUp() || nodeId < 1 || nodeId > 127)
            return null;
        foreach (SimulatedNode used in _system.Nodes)
        {
            if (used.NodeId == nodeId || used.PendingNodeId == nodeId)
                return null;
        }
        SimulatedNode node = _system.FindNonConfiguredNode();
        if (node != null)
            node.PendingNodeId = nodeId;
        return node;
    }

    private static void WorkerLoop()
    {
        while (true)
        {
            int waitMs;
            lock (_lock)
            {
                if (Thread.CurrentThread != _worker)
                    return;
                waitMs = RunDueJobs();
            }
            _wake.WaitOne(waitMs);
        }
    }

    /// <summary>
    /// Runs, in order, every job whose node answers or whose time is up, and returns the ms until the next
    /// deadline.
    /// </summary>
    private static int RunDueJobs()
    {
        long now = _clock.ElapsedMilliseconds;
        long next = long.MaxValue;
        bool queued = false;
        for (int i = 0; i < _jobs.Count; )
        {
            StackJob job = _jobs[i];
            SimulatedNode node = BusUp() ? _system.FindNode(job.NodeId) : null;
            if (node != null && node.NmtState == SimulatedNode.Stopped)
                node = null;
            if (node == null && now < job.Deadline)
            {
                next = Math.Min(next, job.Deadline);
                i++;
                continue;
            }
            _jobs.RemoveAt(i);
            Run(job, node);
            _results.Enqueue(job);
            queued = true;
        }
        if (queued && _jobsUpdate != null)
            _jobsUpdate.Set();
        return next == long.MaxValue ? Timeout.Infinite : (int)Math.Max(1, next - now);
    }

    private static void Run(StackJob job, SimulatedNode node)
    {
        uint size = 0;
        ulong value = 0;
        if (node == null)
        {
            job.Result = ResultTimeout;
        }
        else if (job.IsWrite)
        {
            byte[] data = new byte[job.DataSize];
            if (job.Buffer != IntPtr.Zero)
                Marshal.Copy(job.Buffer, data, 0, data.Length);
            else
                for (int b = 0; b < data.Length; b++)
                    data[b] = (byte)(job.Value >> (8 * b));
            job.Result = node.Write(job.Index, job.Sub, data);
            size = job.Result == 0 ? job.DataSize : 0;
        }
        else
        {
            byte[] data;
            job.Result = node.Read(job.Index, job.Sub, out data);
            uint room = job.Buffer != IntPtr.Zero ? job.MaxSize : Math.Min(job.MaxSize, sizeof(ulong));
            if (job.Result == 0 && data.Length > room)
                job.Result = SdoAbort.OutOfMemory;
            if (job.Result == 0)
            {
                size = (uint)data.Length;
                if (job.Buffer != IntPtr.Zero)
                    Marshal.Copy(data, 0, job.Buffer, data.Length);
                else
                    for (int b = 0; b < data.Length; b++)
                        value |= (ulong)data[b] << (8 * b);
            }
        }
        job.DataSize = size;
        job.Value = value;
        Trace(string.Format("SDO {0} node {1} {2:X4}.{3} job {4}: {5:X8}", job.IsWrite ? "write" : "read", job.NodeId, job.Index, job.Sub, job.JobId, job.Result));
    }

    private static void Trace(string line)
    {
        if ((_traceFlags & E_TRACEFLG.E_TRACEFLG_CANDRV_FLOW) == 0)
            return;
        if (_traceTime != E_TRACETIMEONFO.E_TRACETIMEINFO_NONE)
            line = (_traceTime == E_TRACETIMEONFO.E_TRACETIMEINFO_ABSOLUTE ? DateTime.Now.ToString("HH:mm:ss.fff") : _clock.ElapsedMilliseconds.ToString()) + " " + line;
        if (_traceTo == E_TRACETO.E_TRACETO_STDOUT)
            Console.Out.WriteLine(line);
        else if (_traceTo == E_TRACETO.E_TRACETO_STDERR)
            Console.Error.WriteLine(line);
        else if (_traceTo == E_TRACETO.E_TRACETO_DEBUGOUT)
            Debug.WriteLine(line);
    }
}
