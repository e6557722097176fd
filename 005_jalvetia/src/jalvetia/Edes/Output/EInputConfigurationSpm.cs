namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for SPM
	/// </summary>
	public enum EInputConfigurationSpm : uint
	{
		/// <summary>
		/// 62
		/// </summary>
		EE_SPM_SWITCHED_TWO_PRESSURE_SPM = 62,

		/// <summary>
		/// 63
		/// </summary>
		EE_SPM_SWITCHED_FOUR_PRESSURE_SPM = 63
	}
}
