/*
 * Declares three protobuf-net enums whose ProtoEnum names and values match their C# members, so
 * the schema names and wire numbers agree with the code. Each enum has a member at 0, which is
 * default(T) and so what an unset field of that type holds.
 */
using ProtoBuf;

namespace jalvetia.x1meta
{
    /// <summary>
    /// The numbers 0 to 4 are what is serialized, so renumbering a member changes how data that was
    /// already written decodes.
    /// </summary>
    [ProtoContract(Name = "X1DM_ACC_MODE")]
    public enum X1DM_ACC_MODE
    {
        [ProtoEnum(Name = "X1ACCMD_ALWAYS", Value = 0)]
        X1ACCMD_ALWAYS = 0,
        [ProtoEnum(Name = "X1ACCMD_DRIVE_INHIBIT", Value = 1)]
        X1ACCMD_DRIVE_INHIBIT = 1,
        [ProtoEnum(Name = "X1ACCMD_OUTPUT_INHIBIT", Value = 2)]
        X1ACCMD_OUTPUT_INHIBIT = 2,
        [ProtoEnum(Name = "X1ACCMD_CONFIGURABLE", Value = 3)]
        X1ACCMD_CONFIGURABLE = 3,
        [ProtoEnum(Name = "X1ACCMD_POWER_CYCLE_REQ", Value = 4)]
        X1ACCMD_POWER_CYCLE_REQ = 4,
    }

    [ProtoContract(Name = "X1DM_ENUMDEF_STYLE")]
    public enum X1DM_ENUMDEF_STYLE
    {
        /// <summary>
        /// Only the numbers are stored, so a stored 0 decodes back to X1ENUDS_UNDEFINED.
        /// </summary>
        [ProtoEnum(Name = "X1ENUDS_UNDEFINED", Value = 0)]
        X1ENUDS_UNDEFINED = 0,
        [ProtoEnum(Name = "X1ENUDS_ETORGUID", Value = 1)]
        X1ENUDS_ETORGUID = 1,
        [ProtoEnum(Name = "X1ENUDS_AUTOCNT", Value = 2)]
        X1ENUDS_AUTOCNT = 2,
        [ProtoEnum(Name = "X1ENUDS_AUTOSET", Value = 3)]
        X1ENUDS_AUTOSET = 3,
        [ProtoEnum(Name = "X1ENUDS_DESCRETE", Value = 4)]
        X1ENUDS_DESCRETE = 4,
    }

    /// <summary>
    /// New members need fresh numbers above 6, because reusing a number changes what stored data
    /// decodes to.
    /// </summary>
    [ProtoContract(Name = "X1DM_F32_KIND")]
    public enum X1DM_F32_KIND
    {
        [ProtoEnum(Name = "X1F32K_UNDEFINED", Value = 0)]
        X1F32K_UNDEFINED = 0,
        [ProtoEnum(Name = "X1F32K_FULL", Value = 1)]
        X1F32K_FULL = 1,
        [ProtoEnum(Name = "X1F32K_NO_DEC", Value = 2)]
        X1F32K_NO_DEC = 2,
        [ProtoEnum(Name = "X1F32K_ONE_DEC", Value = 3)]
        X1F32K_ONE_DEC = 3,
        [ProtoEnum(Name = "X1F32K_TWO_DEC", Value = 4)]
        X1F32K_TWO_DEC = 4,
        [ProtoEnum(Name = "X1F32K_THREE_DEC", Value = 5)]
        X1F32K_THREE_DEC = 5,
        [ProtoEnum(Name = "X1F32K_FOUR_DEC", Value = 6)]
        X1F32K_FOUR_DEC = 6,
    }
}
