/*
 * Deceleration behaviour as uint: 0 stop, 1 quick stop, 2 speed reduce.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDecelType : uint
    {
        EE_DT_DECEL_STOP = 0U,
        EE_DT_QUICK_STOP = 1U,
        EE_DT_SPEED_REDUCE = 2U
    }
}
