/*
 * Active input device codes as uint, sharing map numbers 1 to 7 with the default-map enums; the
 * declaration order is not the numeric order.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EConfigurationRequestDummyForActiveInputDevice : uint
    {
        EE_ACTIVE_MAP_NO0_UNKNOWN = 0U,
        EE_ACTIVE_MAP_NO5_AD = 5U,
        EE_ACTIVE_MAP_NO1_HC = 1U,
        EE_ACTIVE_MAP_NO2_SCIM = 2U,
        EE_ACTIVE_MAP_NO4_SAJ = 4U,
        EE_ACTIVE_MAP_NO6_SPM = 6U,
        EE_ACTIVE_MAP_NO7_SINGLE_SWITCH_SCANNER = 7U,
        EE_ACTIVE_MAP_NO3_AC = 3U
    }
}
