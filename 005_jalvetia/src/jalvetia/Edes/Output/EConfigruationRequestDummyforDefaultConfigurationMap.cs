/*
 * Default configuration map choices as uint, using the map numbers of EConfigurationRequest; 3 is
 * absent here, though EConfigurationRequestDummyForActiveInputDevice has it.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EConfigruationRequestDummyforDefaultConfigurationMap : uint
    {
        EE_CONFIGURATION_MAP_NO5_AD = 5U,
        EE_CONFIGURATION_MAP_NO1_HC = 1U,
        EE_CONFIGURATION_MAP_NO2_SCIM = 2U,
        EE_CONFIGURATION_MAP_NO4_SAJ = 4U,
        EE_CONFIGURATION_MAP_NO6_SPM = 6U,
        EE_CONFIGURATION_MAP_NO7_SINGLE_SWITCH_SCANNER = 7U
    }
}
