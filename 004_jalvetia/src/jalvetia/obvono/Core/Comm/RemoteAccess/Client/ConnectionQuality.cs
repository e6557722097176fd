/*
 * Connection quality grades, from Good (0) to Bad (3).
 */
namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client
{
    public enum ConnectionQuality
    {
        Good,
        Slow,
        VerySlow,
        Bad,
    }
}
