namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for SCIM
	/// </summary>
	public enum EInputConfigurationScim : uint
	{
		/// <summary>
		/// 59
		/// </summary>
		EE_SCIM_NO_MPI_DEVICE_CONNECTED_SCIM = 59,

		/// <summary>
		/// 5
		/// </summary>
		EE_SCIM_PROPORTIONAL_COMPACT_JOYSTICK_SCIM = 5,

		/// <summary>
		/// 6
		/// </summary>
		EE_SCIM_SWITCHED_COMPACT_JOYSTICK_SCIM = 6,

		/// <summary>
		/// 7
		/// </summary>
		EE_SCIM_3WAY_PROPORTIONAL_COMPACT_JOYSTICK_SCIM = 7,

		/// <summary>
		/// 8
		/// </summary>
		EE_SCIM_3WAY_SWITCHED_COMPACT_JOYSTICK_SCIM = 8,

		/// <summary>
		/// 9
		/// </summary>
		EE_SCIM_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK_SCIM = 9,

		/// <summary>
		/// 10
		/// </summary>
		EE_SCIM_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK_SCIM = 10,

		/// <summary>
		/// 11
		/// </summary>
		EE_SCIM_PROPORTIONAL_MINI_JOYSTICK_SCIM = 11,

		/// <summary>
		/// 13
		/// </summary>
		EE_SCIM_3WAY_PROPORTIONAL_MINI_JOYSTICK_SCIM = 13,

		/// <summary>
		/// 17
		/// </summary>
		EE_SCIM_2SWITCH_TASH_SCIM = 17,

		/// <summary>
		/// 18
		/// </summary>
		EE_SCIM_3SWITCH_TASH_SCIM = 18,

		/// <summary>
		/// 19
		/// </summary>
		EE_SCIM_4SWITCH_TASH_SCIM = 19,

		/// <summary>
		/// 20
		/// </summary>
		EE_SCIM_5SWITCH_TASH_SCIM = 20,

		/// <summary>
		/// 21
		/// </summary>
		EE_SCIM_3SWITCH_HEAD_ARRAY_SCIM = 21,

		/// <summary>
		/// 22
		/// </summary>
		EE_SCIM_4SWITCH_HEAD_ARRAY_SCIM = 22,

		/// <summary>
		/// 23
		/// </summary>
		EE_SCIM_5SWITCH_HEAD_ARRAY_SCIM = 23
	}
}
