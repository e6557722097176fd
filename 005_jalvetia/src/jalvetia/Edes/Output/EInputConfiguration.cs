namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration
	/// </summary>
	public enum EInputConfiguration : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_INPUT_CONFIGURATION_UNKNOWN,

		/// <summary>
		/// 1
		/// </summary>
		EE_HC_PROPORTIONAL_JOYSTICK,

		/// <summary>
		/// 2
		/// </summary>
		EE_HC_SWITCHED_JOYSTICK,

		/// <summary>
		/// 3
		/// </summary>
		EE_HC_3WAY_PROPORTIONAL_JOYSTICK,

		/// <summary>
		/// 4
		/// </summary>
		EE_HC_3WAY_SWITCHED_JOYSTICK,

		/// <summary>
		/// 5
		/// </summary>
		EE_SCIM_PROPORTIONAL_COMPACT_JOYSTICK,

		/// <summary>
		/// 6
		/// </summary>
		EE_SCIM_SWITCHED_COMPACT_JOYSTICK,

		/// <summary>
		/// 7
		/// </summary>
		EE_SCIM_3WAY_PROPORTIONAL_COMPACT_JOYSTICK,

		/// <summary>
		/// 8
		/// </summary>
		EE_SCIM_3WAY_SWITCHED_COMPACT_JOYSTICK,

		/// <summary>
		/// 9
		/// </summary>
		EE_SCIM_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK,

		/// <summary>
		/// 10
		/// </summary>
		EE_SCIM_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK,

		/// <summary>
		/// 11
		/// </summary>
		EE_SCIM_PROPORTIONAL_MINI_JOYSTICK,

		/// <summary>
		/// 12
		/// </summary>
		EE_SCIM_SWITCHED_MINI_JOYSTICK,

		/// <summary>
		/// 13
		/// </summary>
		EE_SCIM_3WAY_PROPORTIONAL_MINI_JOYSTICK,

		/// <summary>
		/// 14
		/// </summary>
		EE_SCIM_3WAY_SWITCHED_MINI_JOYSTICK,

		/// <summary>
		/// 15
		/// </summary>
		EE_SCIM_3WAY_PROPORTIONAL_HEAD_MINI_JOYSTICK,

		/// <summary>
		/// 16
		/// </summary>
		EE_SCIM_3WAY_SWITCHED_HEAD_MINI_JOYSTICK,

		/// <summary>
		/// 17
		/// </summary>
		EE_SCIM_2SWITCH_TASH,

		/// <summary>
		/// 18
		/// </summary>
		EE_SCIM_3SWITCH_TASH,

		/// <summary>
		/// 19
		/// </summary>
		EE_SCIM_4SWITCH_TASH,

		/// <summary>
		/// 20
		/// </summary>
		EE_SCIM_5SWITCH_TASH,

		/// <summary>
		/// 21
		/// </summary>
		EE_SCIM_3SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 22
		/// </summary>
		EE_SCIM_4SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 23
		/// </summary>
		EE_SCIM_5SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 24
		/// </summary>
		EE_AC_PROPORTIONAL_JOYSTICK,

		/// <summary>
		/// 25
		/// </summary>
		EE_AD_PROPORTIONAL_COMPACT_JOYSTICK,

		/// <summary>
		/// 26
		/// </summary>
		EE_AD_SWITCHED_COMPACT_JOYSTICK,

		/// <summary>
		/// 27
		/// </summary>
		EE_AD_3WAY_PROPORTIONAL_COMPACT_JOYSTICK,

		/// <summary>
		/// 28
		/// </summary>
		EE_AD_3WAY_SWITCHED_COMPACT_JOYSTICK,

		/// <summary>
		/// 29
		/// </summary>
		EE_AD_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK,

		/// <summary>
		/// 30
		/// </summary>
		EE_AD_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK,

		/// <summary>
		/// 31
		/// </summary>
		EE_AD_PROPORTIONAL_MINI_JOYSTICK,

		/// <summary>
		/// 32
		/// </summary>
		EE_AD_SWITCHED_MINI_JOYSTICK,

		/// <summary>
		/// 33
		/// </summary>
		EE_AD_3WAY_PROPORTIONAL_MINI_JOYSTICK,

		/// <summary>
		/// 34
		/// </summary>
		EE_AD_3WAY_SWITCHED_MINI_JOYSTICK,

		/// <summary>
		/// 35
		/// </summary>
		EE_AD_3WAY_PROPORTIONAL_HEAD_MINI_JOYSTICK,

		/// <summary>
		/// 36
		/// </summary>
		EE_AD_3WAY_SWITCHED_HEAD_MINI_JOYSTICK,

		/// <summary>
		/// 37
		/// </summary>
		EE_AD_2SWITCH_TASH,

		/// <summary>
		/// 38
		/// </summary>
		EE_AD_3SWITCH_TASH,

		/// <summary>
		/// 39
		/// </summary>
		EE_AD_4SWITCH_TASH,

		/// <summary>
		/// 40
		/// </summary>
		EE_AD_5SWITCH_TASH,

		/// <summary>
		/// 41
		/// </summary>
		EE_AD_3SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 42
		/// </summary>
		EE_AD_4SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 43
		/// </summary>
		EE_AD_5SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 44
		/// </summary>
		EE_SAJ_PROPORTIONAL_JOYSTICK,

		/// <summary>
		/// 45
		/// </summary>
		EE_SAJ_SWITCHED_JOYSTICK,

		/// <summary>
		/// 46
		/// </summary>
		EE_SAJ_3WAY_PROPORTIONAL_JOYSTICK,

		/// <summary>
		/// 47
		/// </summary>
		EE_SAJ_3WAY_SWITCHED_JOYSTICK,

		/// <summary>
		/// 48
		/// </summary>
		EE_AD_2SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 49
		/// </summary>
		EE_SCIM_2SWITCH_HEAD_ARRAY,

		/// <summary>
		/// 50
		/// </summary>
		EE_AD_TWO_DIRECTION_HEAD_JOYSTICK,

		/// <summary>
		/// 51
		/// </summary>
		EE_SCIM_TWO_DIRECTION_HEAD_JOYSTICK,

		/// <summary>
		/// 52
		/// </summary>
		EE_AD_NOT_USED_52,

		/// <summary>
		/// 53
		/// </summary>
		EE_SCIM_TWO_DIRECTION_PROPORTIONAL_HEAD_JOYSTICK,

		/// <summary>
		/// 54
		/// </summary>
		EE_AD_TWO_DIRECTION_PROPORTIONAL_HEAD_JOYSTICK,

		/// <summary>
		/// 55
		/// </summary>
		EE_SCIM_TWO_DIRECTION_SWITCHED_HEAD_JOYSTICK,

		/// <summary>
		/// 56
		/// </summary>
		EE_AD_TWO_DIRECTION_SWITCHED_HEAD_JOYSTICK,

		/// <summary>
		/// 57
		/// </summary>
		EE_SYSTEM_FALLBACK_WITH_OUT_MPI_SUPPORT,

		/// <summary>
		/// 58
		/// </summary>
		EE_AD_NO_MPI_DEVICE_CONNECTED,

		/// <summary>
		/// 59
		/// </summary>
		EE_SCIM_NO_MPI_DEVICE_CONNECTED,

		/// <summary>
		/// 60
		/// </summary>
		EE_SYSTEM_1SWITCH_SCANNER,

		/// <summary>
		/// 61
		/// </summary>
		EE_SYSTEM_INPUT_SELECTION,

		/// <summary>
		/// 62
		/// </summary>
		EE_SPM_SWITCHED_TWO_PRESSURE,

		/// <summary>
		/// 63
		/// </summary>
		EE_SPM_SWITCHED_FOUR_PRESSURE,

		/// <summary>
		/// 64
		/// </summary>
		EE_TPSA_PROPORTIONAL_JOYSTICK,

		/// <summary>
		/// 65
		/// </summary>
		EE_TPSA_SWITCHED_JOYSTICK,

		/// <summary>
		/// 66
		/// </summary>
		EE_TPSA_NO_MPI_DEVICE_CONNECTED
	}
}
