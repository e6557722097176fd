namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for SAJ
	/// </summary>
	public enum EInputConfigurationSaj : uint
	{
		/// <summary>
		/// 44
		/// </summary>
		EE_SAJ_PROPORTIONAL_JOYSTICK_SAJ = 44,

		/// <summary>
		/// 45
		/// </summary>
		EE_SAJ_SWITCHED_JOYSTICK_SAJ = 45,

		/// <summary>
		/// 46
		/// </summary>
		EE_SAJ_3WAY_PROPORTIONAL_JOYSTICK_SAJ = 46,

		/// <summary>
		/// 47
		/// </summary>
		EE_SAJ_3WAY_SWITCHED_JOYSTICK_SAJ = 47
	}
}
