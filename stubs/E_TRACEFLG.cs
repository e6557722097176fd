// Stand-in for the native CANopen stack's trace flags (cast from GalviTix.CanOpen.StackTraceFlag, same bits).

/// <summary>
/// What the native stack traces; bits may be combined.
/// </summary>
[System.Flags]
public enum E_TRACEFLG : uint
{
    E_TRACEFLG_NONE = 0x00,
    E_TRACEFLG_CANDRV_RECV = 0x01,
    E_TRACEFLG_CANDRV_SEND = 0x02,
    E_TRACEFLG_CANDRV_UP = 0x04,
    E_TRACEFLG_CANDRV_DROP_COBID = 0x10,
    E_TRACEFLG_CANDRV_ERR = 0x40,
    E_TRACEFLG_CANDRV_FLOW = 0x80
}
