/*
 * Double command mode: 0 disables, and 1 and 2 enable left or right.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDoubleCommand : uint
    {
        EE_DCMD_DISABLE = 0U,
        EE_DCMD_ENABLE_LEFT = 1U,
        EE_DCMD_ENABLE_RIGHT = 2U
    }
}
