/*
 * Soft key setup: user is 0 and pages 1 to 5 are 1 to 5, but disabled takes 6, so page 6 is 7.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESoftKeySetup : uint
    {
        EE_SKS_USER = 0,
        EE_SKS_PAGE_1,
        EE_SKS_PAGE_2,
        EE_SKS_PAGE_3,
        EE_SKS_PAGE_4,
        EE_SKS_PAGE_5,
        EE_SKS_DISABLED,
        EE_SKS_PAGE_6,
    };
}
