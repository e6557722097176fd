/*
 * Mode command trigger as a uint: 0 is disabled, 1 double sip and 2 double puff.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESnpModeCommandConfiguration : uint
    {
        EE_SNP_MCC_DISABLE = 0,
        EE_SNP_MCC_DOUBLE_SIP,
        EE_SNP_MCC_DOUBLE_PUFF
    };
}
