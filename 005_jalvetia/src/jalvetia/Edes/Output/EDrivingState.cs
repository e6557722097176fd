/*
 * Driving state flag as uint: 0 not driving, 1 driving.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDrivingState : uint
    {
        EE_DS_NOT_DRIVING = 0U,
        EE_DS_DRIVING = 1U
    }
}
