/*
 * Subset of seat functions whose explicit values equal the implicit ones in ESeatFunction, so
 * converting through uint keeps the meaning. Members are listed by function rather than by number;
 * for example, tilt combined at 20 sits right after tilt at 1.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatFunctionGen : uint
    {
        EE_SFCT_UNKNOWN_GEN = 0,
        EE_SFCT_TILT_GEN = 1,
        EE_SFCT_TILT_COMBINED_GEN = 20,
        EE_SFCT_RECLINE_GEN = 2,
        EE_SFCT_ELEVATE_GEN = 3,
        EE_SFCT_ELEVATE_COMBINED_GEN = 21,
        EE_SFCT_AFP_ARTICULATION_GEN = 4,
        EE_SFCT_AFP_ELEVATION_GEN = 5,
        EE_SFCT_AFP_GEN = 6,
        EE_SFCT_AFP_ARTICULATION_AND_ELEVATION_GEN = 7,
        EE_SFCT_LEFT_LEG_GEN = 8,
        EE_SFCT_RIGHT_LEG_GEN = 9,
        EE_SFCT_LEGS_GEN = 10,
        EE_SFCT_LEFT_AND_RIGHT_LEG_GEN = 11,
        EE_SFCT_RECLINE_AND_AFP_GEN = 12,
        EE_SFCT_RECLINE_AND_AFP_ARTICULATION_AND_ELEVATION_GEN = 13,
        EE_SFCT_RECLINE_AND_LEGS_GEN = 14,
        EE_SFCT_RECLINE_AND_LEFT_AND_RIGHT_LEG_GEN = 15,
        EE_SFCT_MEMORY_1_GEN = 16,
        EE_SFCT_MEMORY_2_GEN = 17,
        EE_SFCT_MEMORY_3_GEN = 18,
        EE_SFCT_MEMORY_4_GEN = 19,
        /// <summary>
        /// Memory 5 and 6 take 23 and 24 because 20 to 22 belong to the combined and stander
        /// entries.
        /// </summary>
        EE_SFCT_MEMORY_5_GEN = 23,
        EE_SFCT_MEMORY_6_GEN = 24,
        EE_SFCT_STANDER_GEN = 22,
    };
}
