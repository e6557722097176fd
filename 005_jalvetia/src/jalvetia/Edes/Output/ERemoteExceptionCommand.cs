/*
 * Remote exception commands as a uint: 0 is the unknown default and 1 clears history.
 */
namespace Jalvetia.Edes.Output
{
    public enum ERemoteExceptionCommand : uint
    {
        EE_RE_CMD_UNKNOWN = 0,
        EE_RE_CMD_CLEAR_HISTORY,
    };
}
