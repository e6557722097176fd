// Stand-in for the native CANopen stack's trace time information (cast from GalviTix.CanOpen.StackTraceTimeInfo,
// same values).

/// <summary>
/// Time stamp added to each trace line.
/// </summary>
public enum E_TRACETIMEONFO : int
{
    E_TRACETIMEINFO_NONE = 0,
    E_TRACETIMEINFO_MSTICK = 1,
    E_TRACETIMEINFO_PERFCTR = 2,
    E_TRACETIMEINFO_ABSOLUTE = 3
}
