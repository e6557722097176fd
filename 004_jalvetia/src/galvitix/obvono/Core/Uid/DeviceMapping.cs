/*
 * Gives nodes numeric identifiers by role, as uint constants. Some members are limits or markers
 * rather than nodes. Several names share a value, so code that compares values cannot tell those
 * names apart.
 */
namespace galvitix.obvono.Core.Uid
{
    public enum DeviceMapping : uint
    {
        /// <summary>
        /// Shares value 1 with NODE_ID_POWER_BASE, so both names convert to the same number and a
        /// switch cannot list both as separate cases.
        /// </summary>
        NODE_ID_NETWORK_MASTER = 1,
        NODE_ID_POWER_BASE = 1,
        NODE_ID_LOGICAL_MASTER = 2, // 0x00000002
        NODE_ID_HAND_CONTROL_AS_SLAVE = 10, // 0x0000000A
        NODE_ID_ADVANCED_DISPLAY_AS_SLAVE = 11, // 0x0000000B
        NODE_ID_STANDALONE_JOYSTICK = 4, // 0x00000004
        NODE_ID_ATTENDANT_CONTROL = 8, // 0x00000008
        NODE_ID_SPECIALTY_CONTROL_INPUT_MODULE = 5, // 0x00000005
        NODE_ID_SIP_AND_PUFF_MODULE = 6, // 0x00000006
        NODE_ID_ENVIRONMENT_CONTROL_MODULE = 7, // 0x00000007
        NODE_ID_ACTUATOR_MODULE = 3, // 0x00000003
        NODE_ID_LIGHT_ACTUATOR_MODULE = 9, // 0x00000009
        NODE_ID_ENHANCED_SWITCH_MODULE = 12, // 0x0000000C
        NODE_ID_SPECIALTY_CONTROL_INPUT_MODULE_2 = 13, // 0x0000000D
        NODE_ID_ACTUATOR_MODULE_2 = 14, // 0x0000000E
        NODE_ID_LIGHT_ACTUATOR_MODULE_2 = 15, // 0x0000000F
        NODE_ID_POWER_BASE_AS_SLAVE = 17, // 0x00000011
        NODE_ID_ENVIRONMENT_CONTROL_MODULE_2 = 18, // 0x00000012
        /// <summary>
        /// These five run from 23 to 27, below the plain passive range of 33 to 44 further down.
        /// </summary>
        NODE_ID_PASSIVE_NODE_1_HACK = 23, // 0x00000017
        NODE_ID_PASSIVE_NODE_2_HACK = 24, // 0x00000018
        NODE_ID_PASSIVE_NODE_3_HACK = 25, // 0x00000019
        NODE_ID_PASSIVE_NODE_4_HACK = 26, // 0x0000001A
        NODE_ID_PASSIVE_NODE_5_HACK = 27, // 0x0000001B
        NODE_ID_CHARGING_DEVICE = 28, // 0x0000001C
        NODE_ID_BATTERY_PACK = 29, // 0x0000001D
        NODE_ID_CASTER_WHEEL_SENSOR_LEFT_QX1 = 30, // 0x0000001E
        NODE_ID_CASTER_WHEEL_SENSOR_RIGHT_QX1 = 31, // 0x0000001F
        /// <summary>
        /// Equal to NODE_ID_CASTER_WHEEL_SENSOR_RIGHT_QX1, so a value of 31 matches both names.
        /// </summary>
        NODE_ID_MAX_FOR_EX1_ACTIVE_NODES = 31, // 0x0000001F
        NODE_ID_PASSIVE_NODE_1 = 33, // 0x00000021
        NODE_ID_PASSIVE_NODE_2 = 34, // 0x00000022
        NODE_ID_PASSIVE_NODE_3 = 35, // 0x00000023
        NODE_ID_PASSIVE_NODE_4 = 36, // 0x00000024
        NODE_ID_PASSIVE_NODE_5 = 37, // 0x00000025
        NODE_ID_PASSIVE_NODE_6 = 38, // 0x00000026
        NODE_ID_PASSIVE_NODE_7 = 39, // 0x00000027
        NODE_ID_PASSIVE_NODE_8 = 40, // 0x00000028
        NODE_ID_PASSIVE_NODE_9 = 41, // 0x00000029
        NODE_ID_PASSIVE_NODE_10 = 42, // 0x0000002A
        NODE_ID_PASSIVE_NODE_11 = 43, // 0x0000002B
        NODE_ID_PASSIVE_NODE_12 = 44, // 0x0000002C
        NODE_ID_PROGRAMMING_DEVICE = 49, // 0x00000031
        /// <summary>
        /// Declared out of numeric order, and Enum.GetValues sorts members by value, so iterating
        /// over them does not follow this listing.
        /// </summary>
        NODE_ID_START_MANAGER = 16, // 0x00000010
        NODE_ID_DATA_SCOPE = 50, // 0x00000032
        NODE_ID_MAX = 127, // 0x0000007F
        /// <summary>
        /// 255 is the largest value that fits in one byte, well above NODE_ID_MAX of 127.
        /// </summary>
        NODE_ID_INVALID = 255, // 0x000000FF
        MAX_NUM_DEVICE = 32, // 0x00000020
    }
}
