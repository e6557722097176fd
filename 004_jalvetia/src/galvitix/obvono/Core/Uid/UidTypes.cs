/*
 * Numeric type codes, stored as uint, for parameter and monitor values, split by data kind.
 */
namespace galvitix.obvono.Core.Uid
{
    public enum UidTypes : uint
    {

        UIDT_PARAM_UTF8_STRING = 0xCB,
        UIDT_MON_F32 = 0xDC,
        UIDT_MON_INT32 = 0xDD,
        UIDT_MON_ENUM = 0xDE,
        UIDT_MON_UTF8_STRING = 0xDF,
        UIDT_MON_HEX = 0xE0,

        /// <summary>
        /// Each MONS code is the MON code of the same kind plus 0xC8 (for example, 0xDC + 0xC8 =
        /// 0x1A4), and this group has no hex entry.
        /// </summary>
        UIDT_MONS_F32 = 0x1A4,
        UIDT_MONS_INT32 = 0x1A5,
        UIDT_MONS_ENUM = 0x1A6,
        UIDT_MONS_UTF8_STRING = 0x1A7
    }
}
