/*
 * Narrows EInputConfiguration to its two SPM entries, which are values 62 and 63.
 */
namespace Jalvetia.Edes.Output
{
	public enum EInputConfigurationSpm : uint
	{
		EE_SPM_SWITCHED_TWO_PRESSURE_SPM = (uint)EInputConfiguration.EE_SPM_SWITCHED_TWO_PRESSURE,
		EE_SPM_SWITCHED_FOUR_PRESSURE_SPM = (uint)EInputConfiguration.EE_SPM_SWITCHED_FOUR_PRESSURE,
	}
}
