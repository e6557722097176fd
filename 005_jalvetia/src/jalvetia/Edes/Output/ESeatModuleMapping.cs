/*
 * Seat module mapping as a uint: 0 is multi and 1 is single.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatModuleMapping : uint
    {
        EE_MAPPING_TYPE_MULTI = 0,
        EE_MAPPING_TYPE_SINGLE
    };
}
