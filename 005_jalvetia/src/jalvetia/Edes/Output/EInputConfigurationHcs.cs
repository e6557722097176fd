namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for HC single input
	/// </summary>
	public enum EInputConfigurationHcs : uint
	{
		/// <summary>
		/// 1
		/// </summary>
		EE_HC_PROPORTIONAL_JOYSTICK_HCS = 1,

		/// <summary>
		/// 2
		/// </summary>
		EE_HC_SWITCHED_JOYSTICK_HCS = 2
	}
}
