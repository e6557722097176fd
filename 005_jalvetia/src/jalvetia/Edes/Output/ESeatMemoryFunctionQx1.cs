/*
 * Memory slots 1 to 4 have the values 1 to 4, and ALL is 5, one past the last slot.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatMemoryFunctionQx1 : uint
    {
        EE_SMFQ_MEMORY_SLOT_ALL = 5,
        EE_SMFQ_MEMORY_SLOT_1 = 1,
        EE_SMFQ_MEMORY_SLOT_2,
        EE_SMFQ_MEMORY_SLOT_3,
        EE_SMFQ_MEMORY_SLOT_4,
    };
}
