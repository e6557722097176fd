/*
 * Has only two values, 0 none and 6 suspension lock, so 1 to 5 are unnamed.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EDriveRestrictionPri : uint
    {
        EE_DRR_NONE_PRI = 0U,
        EE_DRR_SUSPENSION_LOCK_PRI = 6U
    }
}
