/*
 * Memory positions 1 to 6 are 6 to 11 and ALL is 12, so positions 7 and 8 resume at 13 and 14 to
 * step around it.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatMemoryFunctionGeneric : uint
    {
        EE_SMFG_MEMORY_POSITION_ALL = 12,
        EE_SMFG_MEMORY_POSITION_1 = 6,
        EE_SMFG_MEMORY_POSITION_2,
        EE_SMFG_MEMORY_POSITION_3,
        EE_SMFG_MEMORY_POSITION_4,
        EE_SMFG_MEMORY_POSITION_5,
        EE_SMFG_MEMORY_POSITION_6,
        EE_SMFG_MEMORY_POSITION_7 = 13,
        EE_SMFG_MEMORY_POSITION_8,
    };
}
