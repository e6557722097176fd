namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for AD
	/// </summary>
	public enum EInputConfigurationAd : uint
	{
		/// <summary>
		/// 58
		/// </summary>
		EE_AD_NO_MPI_DEVICE_CONNECTED_AD = 58,

		/// <summary>
		/// 25
		/// </summary>
		EE_AD_PROPORTIONAL_COMPACT_JOYSTICK_AD = 25,

		/// <summary>
		/// 26
		/// </summary>
		EE_AD_SWITCHED_COMPACT_JOYSTICK_AD = 26,

		/// <summary>
		/// 27
		/// </summary>
		EE_AD_3WAY_PROPORTIONAL_COMPACT_JOYSTICK_AD = 27,

		/// <summary>
		/// 28
		/// </summary>
		EE_AD_3WAY_SWITCHED_COMPACT_JOYSTICK_AD = 28,

		/// <summary>
		/// 29
		/// </summary>
		EE_AD_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK_AD = 29,

		/// <summary>
		/// 30
		/// </summary>
		EE_AD_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK_AD = 30,

		/// <summary>
		/// 31
		/// </summary>
		EE_AD_PROPORTIONAL_MINI_JOYSTICK_AD = 31,

		/// <summary>
		/// 33
		/// </summary>
		EE_AD_3WAY_PROPORTIONAL_MINI_JOYSTICK_AD = 33,

		/// <summary>
		/// 37
		/// </summary>
		EE_AD_2SWITCH_TASH_AD = 37,

		/// <summary>
		/// 38
		/// </summary>
		EE_AD_3SWITCH_TASH_AD = 38,

		/// <summary>
		/// 39
		/// </summary>
		EE_AD_4SWITCH_TASH_AD = 39,

		/// <summary>
		/// 40
		/// </summary>
		EE_AD_5SWITCH_TASH_AD = 40,

		/// <summary>
		/// 41
		/// </summary>
		EE_AD_3SWITCH_HEAD_ARRAY_AD = 41,

		/// <summary>
		/// 42
		/// </summary>
		EE_AD_4SWITCH_HEAD_ARRAY_AD = 42,

		/// <summary>
		/// 43
		/// </summary>
		EE_AD_5SWITCH_HEAD_ARRAY_AD = 43
	}
}
