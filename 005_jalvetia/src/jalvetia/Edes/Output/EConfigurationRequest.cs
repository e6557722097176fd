/*
 * Configuration request codes backed by uint. Maps 1 to 11 are numbered in sequence. Fallback, the
 * input-selection entries and init use the widely spaced values 101, 103, 105, 109 and 200.
 * Because the range is not contiguous, a range check cannot validate a value; each value must be
 * tested on its own.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EConfigurationRequest : uint
    {
        EE_CONFIGURATION_UNKNOWN = 0U,
        EE_CONFIGURATION_MAP_NO1 = 1U,
        EE_CONFIGURATION_MAP_NO2 = 2U,
        EE_CONFIGURATION_MAP_NO3 = 3U,
        EE_CONFIGURATION_MAP_NO4 = 4U,
        EE_CONFIGURATION_MAP_NO5 = 5U,
        EE_CONFIGURATION_MAP_NO6 = 6U,
        EE_CONFIGURATION_MAP_NO7 = 7U,
        EE_CONFIGURATION_MAP_NO8 = 8U,
        EE_CONFIGURATION_MAP_NO9 = 9U,
        EE_CONFIGURATION_MAP_NO10 = 10U,
        EE_CONFIGURATION_MAP_NO11 = 11U,
        EE_CONFIGURATION_MAP_FALLBACK = 101U,
        EE_CONFIGURATION_MAP_CLINIC_INPUTSELECTON = 103U,
        EE_CONFIGURATION_MAP_CLINIC_INPUTSELECTON_OBSOLETE_NOW = 105U,
        EE_CONFIGURATION_MAP_INPUTSELECTON = 109U,
        EE_CONFIGURATION_INIT = 200U
    }
}
