/*
 * Declares three uint-backed enums with explicit values: one for actuators, a parallel actuator
 * enum whose members reuse those numbers, and one for drive restrictions. Because every member has
 * a fixed number, values can be cast to and from uint, or between the two actuator enums, without
 * depending on declaration order.
 */
using ProtoBuf;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Jalvetia.Edes.Output;

namespace Jalvetia.Edes.Output
{
    public enum EBbcActuator : uint
    {
        /// <summary>
        /// Zero is also the value an unassigned field of this type holds, so such a field reads as
        /// this member.
        /// </summary>
        EE_BBC_ACTUATOR_UNKNOWN = 0,
        EE_BBC_ACTUATOR_TILT = 1,
        EE_BBC_ACTUATOR_RECLINE = 2,
        EE_BBC_ACTUATOR_ELEVATE = 3,
        EE_BBC_ACTUATOR_LEG_LEFT = 4,
        EE_BBC_ACTUATOR_LEG_RIGHT = 5,
        EE_BBC_ACTUATOR_LEGS = 6,
        EE_BBC_ACTUATOR_BACK = 7,
        EE_BBC_ACTUATOR_AFP_ELEVATION = 8,
        EE_BBC_ACTUATOR_ELEVATE_SCISSORS_SECOND = 9,
        EE_BBC_ACTUATOR_AFP = 10,
        EE_BBC_ACTUATOR_AFP_ARTICULATION = 11,
        EE_BBC_ACTUATOR_CUSTOM_1 = 12,
        EE_BBC_ACTUATOR_CUSTOM_2 = 13,
        EE_BBC_ACTUATOR_CUSTOM_3 = 14,
        EE_BBC_ACTUATOR_CUSTOM_4 = 15,
        EE_BBC_ACTUATOR_CUSTOM_5 = 16,
        EE_BBC_ACTUATOR_CUSTOM_6 = 17,
        EE_BBC_ACTUATOR_CUSTOM_7 = 18,
        EE_BBC_ACTUATOR_CUSTOM_8 = 19,
        EE_BBC_ACTUATOR_CUSTOM_9 = 20,
        EE_BBC_ACTUATOR_CUSTOM_10 = 21,
        EE_BBC_ACTUATOR_ANTERIOR_TILT = 22,
        EE_BBC_ACTUATOR_STANDER = 23,
        /// <summary>
        /// Values jump from 23 to 1442177, so a range check such as value &lt;= 23 excludes these
        /// three members.
        /// </summary>
        EE_BBC_ACTUATOR_MULTILIFT_TILT = 1442177,
        EE_BBC_ACTUATOR_MULTILIFT_ELEVATE = 1442178,
        EE_BBC_AFP_AND_TILT_COMBINED = 1442179
    }


    /// <summary>
    /// Members use the same numbers as EBbcActuator but are listed in a different order. Values 9
    /// and 1442179 have no member here, so casting them in gives an unnamed value for which
    /// Enum.IsDefined returns false.
    /// </summary>
    public enum EBbcActuatorGen : uint
    {
        EE_BBC_ACTUATOR_UNKNOWN_GEN = 0,
        EE_BBC_ACTUATOR_TILT_GEN = 1,
        EE_BBC_ACTUATOR_ANTERIOR_TILT_GEN = 22,
        EE_BBC_ACTUATOR_MULTILIFT_TILT_GEN = 1442177,
        EE_BBC_ACTUATOR_RECLINE_GEN = 2,
        EE_BBC_ACTUATOR_ELEVATE_GEN = 3,
        EE_BBC_ACTUATOR_MULTILIFT_ELEVATE_GEN = 1442178,
        EE_BBC_ACTUATOR_LEG_LEFT_GEN = 4,
        EE_BBC_ACTUATOR_LEG_RIGHT_GEN = 5,
        EE_BBC_ACTUATOR_LEGS_GEN = 6,
        EE_BBC_ACTUATOR_BACK_GEN = 7,
        EE_BBC_ACTUATOR_AFP_ELEVATION_GEN = 8,
        EE_BBC_ACTUATOR_AFP_GEN = 10,
        EE_BBC_ACTUATOR_AFP_ARTICULATION_GEN = 11,
        EE_BBC_ACTUATOR_STANDER_GEN = 23,
        EE_BBC_ACTUATOR_CUSTOM_1_GEN = 12,
        EE_BBC_ACTUATOR_CUSTOM_2_GEN = 13,
        EE_BBC_ACTUATOR_CUSTOM_3_GEN = 14,
        EE_BBC_ACTUATOR_CUSTOM_4_GEN = 15,
        EE_BBC_ACTUATOR_CUSTOM_5_GEN = 16,
        EE_BBC_ACTUATOR_CUSTOM_6_GEN = 17,
        EE_BBC_ACTUATOR_CUSTOM_7_GEN = 18,
        EE_BBC_ACTUATOR_CUSTOM_8_GEN = 19,
        EE_BBC_ACTUATOR_CUSTOM_9_GEN = 20,
        EE_BBC_ACTUATOR_CUSTOM_10_GEN = 21
    }

    public enum EDriveRestriction : uint
    {
        /// <summary>
        /// Zero, the default value for this type, is the no-restriction member.
        /// </summary>
        EE_DRR_NONE = 0,
        EE_DRR_TILT_ELEVATE = 1,
        EE_DRR_RECLINE = 2,
        EE_DRR_ELEVATE = 3,
        EE_DRR_MULTIPLE = 4,
        EE_DRR_FLOOR_COLLISION_LOCKOUT = 5,
        EE_DRR_SUSPENSION_LOCK = 6
    }
}
