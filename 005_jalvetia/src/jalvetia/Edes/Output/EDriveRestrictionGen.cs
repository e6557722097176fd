/*
 * Drive restriction cause as uint: 0 none, 1 to 3 single causes, 4 multiple.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDriveRestrictionGen : uint
    {
        EE_DRR_NONE_GEN = 0U,
        EE_DRR_TILT_ELEVATE_GEN = 1U,
        EE_DRR_RECLINE_GEN = 2U,
        EE_DRR_ELEVATE_GEN = 3U,
        EE_DRR_MULTIPLE_GEN = 4U
    }
}
