/*
 * Speed dial source as a uint: 0 is profile speed and 1 is speed pot.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESpeedDialType : uint
    {
        EE_SDT_PROFILE_SPEED = 0,
        EE_SDT_SPEED_POT,
    };
}
