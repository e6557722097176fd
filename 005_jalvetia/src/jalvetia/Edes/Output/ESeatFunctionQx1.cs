/*
 * Subset of seat functions whose explicit values equal those in ESeatFunction. It ends at memory 6
 * (24) and has no combined, stander, memory 7 or memory 8 entries.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatFunctionQx1 : uint
    {
        EE_SFCT_UNKNOWN_QX1 = 0,
        EE_SFCT_TILT_QX1 = 1,
        EE_SFCT_RECLINE_QX1 = 2,
        EE_SFCT_ELEVATE_QX1 = 3,
        EE_SFCT_AFP_ARTICULATION_QX1 = 4,
        EE_SFCT_AFP_ELEVATION_QX1 = 5,
        EE_SFCT_AFP_QX1 = 6,
        EE_SFCT_AFP_ARTICULATION_AND_ELEVATION_QX1 = 7,
        EE_SFCT_LEFT_LEG_QX1 = 8,
        EE_SFCT_RIGHT_LEG_QX1 = 9,
        EE_SFCT_LEGS_QX1 = 10,
        EE_SFCT_LEFT_AND_RIGHT_LEG_QX1 = 11,
        EE_SFCT_RECLINE_AND_AFP_QX1 = 12,
        EE_SFCT_RECLINE_AND_AFP_ARTICULATION_AND_ELEVATION_QX1 = 13,
        EE_SFCT_RECLINE_AND_LEGS_QX1 = 14,
        EE_SFCT_RECLINE_AND_LEFT_AND_RIGHT_LEG_QX1 = 15,
        EE_SFCT_MEMORY_1_QX1 = 16,
        EE_SFCT_MEMORY_2_QX1 = 17,
        EE_SFCT_MEMORY_3_QX1 = 18,
        EE_SFCT_MEMORY_4_QX1 = 19,
        /// <summary>
        /// Skips 20 to 22, which ESeatFunction gives to the combined and stander entries that are
        /// absent here.
        /// </summary>
        EE_SFCT_MEMORY_5_QX1 = 23,
        EE_SFCT_MEMORY_6_QX1 = 24,
    };
}
