/*
 * Backup camera mode as uint: 0 disabled, 1 enabled, 2 automatic.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EBackupCameraType : uint
    {
        EE_BCT_DISABLED = 0U,
        EE_BCT_ENABLED = 1U,
        EE_BCT_AUTO = 2U
    }
}
