namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for HC
	/// </summary>
	public enum EInputConfigurationHc : uint
	{
		/// <summary>
		/// 1
		/// </summary>
		EE_HC_PROPORTIONAL_JOYSTICK_HC = 1,

		/// <summary>
		/// 2
		/// </summary>
		EE_HC_SWITCHED_JOYSTICK_HC = 2,

		/// <summary>
		/// 3
		/// </summary>
		EE_HC_3WAY_PROPORTIONAL_JOYSTICK_HC = 3,

		/// <summary>
		/// 4
		/// </summary>
		EE_HC_3WAY_SWITCHED_JOYSTICK_HC = 4
	}
}
