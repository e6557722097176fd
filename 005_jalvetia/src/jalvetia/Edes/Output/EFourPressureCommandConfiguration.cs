/*
 * Four pressure command kinds as uint: hard sip, hard puff, soft sip and soft puff, numbered 0 to
 * 3.
 */
namespace Jalvetia.Edes.Output
{

    public enum EFourPressureCommandConfiguration : uint
    {
        EE_FPCC_HARD_SIP = 0U,
        EE_FPCC_HARD_PUFF = 1U,
        EE_FPCC_SOFT_SIP = 2U,
        EE_FPCC_SOFT_PUFF = 3U
    }
}
