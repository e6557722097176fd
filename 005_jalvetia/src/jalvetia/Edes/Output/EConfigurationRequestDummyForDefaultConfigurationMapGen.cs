/*
 * Default map choices as uint, with the same numbers as the non-Gen variant but without 5.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EConfigurationRequestDummyForDefaultConfigurationMapGen : uint
    {
        EE_CONFIGURATION_MAP_GEN_NO1_HC = 1U,
        EE_CONFIGURATION_MAP_GEN_NO2_SCIM = 2U,
        EE_CONFIGURATION_MAP_GEN_NO4_SAJ = 4U,
        EE_CONFIGURATION_MAP_GEN_NO6_SPM = 6U,
        EE_CONFIGURATION_MAP_GEN_NO7_SINGLE_SWITCH_SCANNER = 7U
    }
}
