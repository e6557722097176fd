/*
 * Beep setting as uint, from 0 disabled up to 3 command.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EBeepType : uint
    {
        EE_BPT_DISABLED = 0U,
        EE_BPT_BASIC = 1U,
        EE_BPT_ADVANCED = 2U,
        EE_BPT_COMMAND = 3U
    }
}
