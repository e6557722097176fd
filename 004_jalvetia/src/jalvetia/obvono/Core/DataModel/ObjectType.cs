/*
 * Numbers CANopen object types 0x00 to 0x06, with OBJECT_TYPE_INVALID at zero so that a default
 * value is invalid.
 */
namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// CANopen Object Typesfrom libedssharp
    /// </summary>
    public enum ObjectType
    {
        OBJECT_TYPE_INVALID = 0x00,
        OBJECT_TYPE_RPDO = 0x01,
        OBJECT_TYPE_TPDO = 0x02,
        OBJECT_TYPE_CSDO = 0x03,
        OBJECT_TYPE_SSDO = 0x04,
        OBJECT_TYPE_MRPDO = 0x05,
        OBJECT_TYPE_MTPDO = 0x06
    }
}
