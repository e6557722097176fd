namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Function step user commands
	/// </summary>
	public enum EFunctionStepUserCommand : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_UNDEFINED,

		/// <summary>
		/// 1
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_OK,

		/// <summary>
		/// 2
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_CANCEL,

		/// <summary>
		/// 3
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_YES,

		/// <summary>
		/// 4
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_NO,

		/// <summary>
		/// 5
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ABORT,

		/// <summary>
		/// 6
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RETRY,

		/// <summary>
		/// 7
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_SCIM1_COMPACT_JS,

		/// <summary>
		/// 8
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_SCIM1_MINI_JS,

		/// <summary>
		/// 9
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_AD_COMPACT_JS,

		/// <summary>
		/// 10
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_AD_MINI_JS,

		/// <summary>
		/// 11
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_HC,

		/// <summary>
		/// 12
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_SAJ,

		/// <summary>
		/// 13
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_AC,

		/// <summary>
		/// 14
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_MOTOR_LEFT,

		/// <summary>
		/// 15
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_MOTOR_RIGHT,

		/// <summary>
		/// 16
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_1,

		/// <summary>
		/// 17
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_2,

		/// <summary>
		/// 18
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_TRIP_METER,

		/// <summary>
		/// 19
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ODO_METER,

		/// <summary>
		/// 20
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_JACK_1_DOUBLE_COMMAND,

		/// <summary>
		/// 21
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_JACK_1_LONG_COMMAND,

		/// <summary>
		/// 22
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_JACK_2_DOUBLE_COMMAND,

		/// <summary>
		/// 23
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_JACK_2_LONG_COMMAND,

		/// <summary>
		/// 24
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ED_JACK_1_DOUBLE_COMMAND,

		/// <summary>
		/// 25
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ED_JACK_1_LONG_COMMAND,

		/// <summary>
		/// 26
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ED_JACK_2_DOUBLE_COMMAND,

		/// <summary>
		/// 27
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ED_JACK_2_LONG_COMMAND,

		/// <summary>
		/// 28
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_JACK_1_DOUBLE_COMMAND,

		/// <summary>
		/// 29
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_JACK_1_LONG_COMMAND,

		/// <summary>
		/// 30
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_JACK_2_DOUBLE_COMMAND,

		/// <summary>
		/// 31
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_JACK_2_LONG_COMMAND,

		/// <summary>
		/// 32
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_DOUBLE_COMMAND,

		/// <summary>
		/// 33
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_LONG_COMMAND,

		/// <summary>
		/// 34
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM1_MPI6_DOUBLE_COMMAND,

		/// <summary>
		/// 35
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM1_MPI6_LONG_COMMAND,

		/// <summary>
		/// 36
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ED_MPI6_DOUBLE_COMMAND,

		/// <summary>
		/// 37
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_ED_MPI6_LONG_COMMAND,

		/// <summary>
		/// 38
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM2_MPI6_DOUBLE_COMMAND,

		/// <summary>
		/// 39
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM2_MPI6_LONG_COMMAND,

		/// <summary>
		/// 40
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_CLEAR_AND_SET_SYSTEM_DAYS_REMINDER,

		/// <summary>
		/// 41
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_CLEAR_AND_SET_DRIVEN_DISTANCE_REMINDER,

		/// <summary>
		/// 42
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_AD_DOUBLE_COMMAND,

		/// <summary>
		/// 43
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_AD_LONG_COMMAND,

		/// <summary>
		/// 44
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_AC_DOUBLE_COMMAND,

		/// <summary>
		/// 45
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_AC_LONG_COMMAND,

		/// <summary>
		/// 46
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM1_DOUBLE_COMMAND,

		/// <summary>
		/// 47
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM1_LONG_COMMAND,

		/// <summary>
		/// 48
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM2_DOUBLE_COMMAND,

		/// <summary>
		/// 49
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM2_LONG_COMMAND,

		/// <summary>
		/// 50
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SNP_DOUBLE_COMMAND,

		/// <summary>
		/// 51
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SNP_LONG_COMMAND,

		/// <summary>
		/// 52
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_DOUBLE_COMMAND,

		/// <summary>
		/// 53
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_LONG_COMMAND,

		/// <summary>
		/// 54
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_TOGGLE_TEACH_COMMAND,

		/// <summary>
		/// 55
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HC_TOGGLE_IN_SEAT_TEACH_COMMAND,

		/// <summary>
		/// 56
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_AD_TOGGLE_TEACH_COMMAND,

		/// <summary>
		/// 57
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_AD_TOGGLE_IN_SEAT_TEACH_COMMAND,

		/// <summary>
		/// 58
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM1_TOGGLE_TEACH_COMMAND,

		/// <summary>
		/// 59
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SCIM1_TOGGLE_IN_SEAT_TEACH_COMMAND,

		/// <summary>
		/// 60
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_TOGGLE_TEACH_COMMAND,

		/// <summary>
		/// 61
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SAJ_TOGGLE_IN_SEAT_TEACH_COMMAND,

		/// <summary>
		/// 62
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HCL_TOGGLE_TEACH_COMMAND,

		/// <summary>
		/// 63
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HCL_TOGGLE_IN_SEAT_TEACH_COMMAND,

		/// <summary>
		/// 64
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_AFP_ACTUATOR,

		/// <summary>
		/// 65
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_AFP_ARTICULATION_ACTUATOR,

		/// <summary>
		/// 66
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_AFP_ELEVATION_ACTUATOR,

		/// <summary>
		/// 67
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_BACK_ACTUATOR,

		/// <summary>
		/// 68
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_10_ACTUATOR,

		/// <summary>
		/// 69
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_1_ACTUATOR,

		/// <summary>
		/// 70
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_2_ACTUATOR,

		/// <summary>
		/// 71
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_3_ACTUATOR,

		/// <summary>
		/// 72
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_4_ACTUATOR,

		/// <summary>
		/// 73
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_5_ACTUATOR,

		/// <summary>
		/// 74
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_6_ACTUATOR,

		/// <summary>
		/// 75
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_7_ACTUATOR,

		/// <summary>
		/// 76
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_8_ACTUATOR,

		/// <summary>
		/// 77
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_9_ACTUATOR,

		/// <summary>
		/// 78
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_ELEVATE_ACTUATOR,

		/// <summary>
		/// 79
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_ELEVATE_SCISSORS_SECOND_ACTUATOR,

		/// <summary>
		/// 80
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_LEGS_ACTUATOR,

		/// <summary>
		/// 81
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_LEG_LEFT_ACTUATOR,

		/// <summary>
		/// 82
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_LEG_RIGHT_ACTUATOR,

		/// <summary>
		/// 83
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_RECLINE_ACTUATOR,

		/// <summary>
		/// 84
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_TILT_ACTUATOR,

		/// <summary>
		/// 85
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_4_PRESSURE_QUICK_SETUP,

		/// <summary>
		/// 86
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_2_PRESSURE_QUICK_SETUP,

		/// <summary>
		/// 87
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SET_CASTER_STRAIGHT_LEFT,

		/// <summary>
		/// 88
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SET_CASTER_STRAIGHT_RIGHT,

		/// <summary>
		/// 89
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_3,

		/// <summary>
		/// 90
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_4,

		/// <summary>
		/// 91
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT1_FORWARD,

		/// <summary>
		/// 92
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT1_REVERSE,

		/// <summary>
		/// 93
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT2_FORWARD,

		/// <summary>
		/// 94
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT2_REVERSE,

		/// <summary>
		/// 95
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT3_FORWARD,

		/// <summary>
		/// 96
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT3_REVERSE,

		/// <summary>
		/// 97
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT4_FORWARD,

		/// <summary>
		/// 98
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT4_REVERSE,

		/// <summary>
		/// 99
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT1,

		/// <summary>
		/// 100
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT2,

		/// <summary>
		/// 101
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT3,

		/// <summary>
		/// 102
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT4,

		/// <summary>
		/// 103
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT5,

		/// <summary>
		/// 104
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT6,

		/// <summary>
		/// 105
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT5_FORWARD,

		/// <summary>
		/// 106
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT5_REVERSE,

		/// <summary>
		/// 107
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT6_FORWARD,

		/// <summary>
		/// 108
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT6_REVERSE,

		/// <summary>
		/// 109
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_HCB,

		/// <summary>
		/// 110
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT7,

		/// <summary>
		/// 111
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT8,

		/// <summary>
		/// 112
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT7_FORWARD,

		/// <summary>
		/// 113
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT7_REVERSE,

		/// <summary>
		/// 114
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT8_FORWARD,

		/// <summary>
		/// 115
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SLOT8_REVERSE,

		/// <summary>
		/// 116
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_ANTERIOR_TILT_ACTUATOR,

		/// <summary>
		/// 117
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HCB_JACK_1_DOUBLE_COMMAND,

		/// <summary>
		/// 118
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_HCB_JACK_1_LONG_COMMAND,

		/// <summary>
		/// 119
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_GEN_1,

		/// <summary>
		/// 120
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_GEN_2,

		/// <summary>
		/// 121
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_GEN_3,

		/// <summary>
		/// 122
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_PROFILE_GEN_4,

		/// <summary>
		/// 123
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_STANDER_ACTUATOR,

		/// <summary>
		/// 124
		/// </summary>
		EE_FCT_STEP_USER_COMMAND_SEAT_HOME
	}
}
