// Stand-in for the native CANopen stack's trace target (cast from GalviTix.CanOpen.StackTraceTarget, same values).

/// <summary>
/// Where the native stack writes its traces.
/// </summary>
public enum E_TRACETO : int
{
    E_TRACETO_NONE = 0,
    E_TRACETO_DEBUGOUT = 1,
    E_TRACETO_STDOUT = 2,
    E_TRACETO_STDERR = 3,
    E_TRACETO_FILE = 4,
    E_TRACETO_BUFFER = 5
}
