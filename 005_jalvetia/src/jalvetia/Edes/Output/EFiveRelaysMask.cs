/*
 * Five relays as bit positions: R1 is 1, R2 is 2, R3 is 4, R4 is 8 and R5 is 16, and each
 * combination is named by the sum of its bits. For example, R1_R3 is 1 + 4 = 5 and R2_R4_R5 is 2 +
 * 8 + 16 = 26. All 32 values from 0 to 31 are present, so a bitwise OR of members always lands on
 * a named value.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EFiveRelaysMask : uint
    {
        EE_FRM_0 = 0U,
        EE_FRM_R1 = 1U,
        EE_FRM_R2 = 2U,
        EE_FRM_R3 = 4U,
        EE_FRM_R4 = 8U,
        EE_FRM_R5 = 16U,
        EE_FRM_R1_R2 = 3U,
        EE_FRM_R1_R3 = 5U,
        EE_FRM_R1_R4 = 9U,
        EE_FRM_R1_R5 = 17U,
        EE_FRM_R2_R3 = 6U,
        EE_FRM_R2_R4 = 10U,
        EE_FRM_R2_R5 = 18U,
        EE_FRM_R3_R4 = 12U,
        EE_FRM_R3_R5 = 20U,
        EE_FRM_R4_R5 = 24U,
        EE_FRM_R1_R2_R3 = 7U,
        EE_FRM_R1_R2_R4 = 11U,
        EE_FRM_R1_R2_R5 = 19U,
        EE_FRM_R1_R3_R4 = 13U,
        EE_FRM_R1_R3_R5 = 21U,
        EE_FRM_R1_R4_R5 = 25U,
        EE_FRM_R2_R3_R4 = 14U,
        EE_FRM_R2_R3_R5 = 22U,
        EE_FRM_R2_R4_R5 = 26U,
        EE_FRM_R3_R4_R5 = 28U,
        EE_FRM_R1_R2_R3_R4 = 15U,
        EE_FRM_R1_R2_R3_R5 = 23U,
        EE_FRM_R1_R2_R4_R5 = 27U,
        EE_FRM_R1_R3_R4_R5 = 29U,
        EE_FRM_R2_R3_R4_R5 = 30U,
        EE_FRM_R1_R2_R3_R4_R5 = 31U
    }
}
