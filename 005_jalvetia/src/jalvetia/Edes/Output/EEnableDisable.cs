/*
 * Enable flag as uint, where 0 is disabled and 1 is enabled.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EEnableDisable : uint
    {
        EE_ENADIS_DISABLED = 0U,
        EE_ENADIS_ENABLED = 1U
    }
}
