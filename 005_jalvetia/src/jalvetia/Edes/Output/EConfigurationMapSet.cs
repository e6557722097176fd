/*
 * Configuration map set as uint: 0 is unknown, followed by two joystick variants.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EConfigurationMapSet : uint
    {
        EE_CFGMAP_SET_UNKNOWN = 0U,
        EE_CFGMAP_SET_PB_HCQ_AM_AC__HCQ_JOYSTICK = 1U,
        EE_CFGMAP_SET_PB_HCQ_AM_AC__HCQ_SWITCHED_JOYSTICK = 2U
    }
}
