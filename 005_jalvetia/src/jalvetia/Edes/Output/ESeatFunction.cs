/*
 * Seat functions numbered implicitly from 0 (unknown). The Gen and Qx1 enums pin the same numbers
 * explicitly, so inserting or reordering members here breaks the match.
 */
namespace Jalvetia.Edes.Output
{
    public enum ESeatFunction : uint
    {
        EE_SFCT_UNKNOWN = 0,
        EE_SFCT_TILT,
        EE_SFCT_RECLINE,
        EE_SFCT_ELEVATE,
        EE_SFCT_AFP_ARTICULATION,
        EE_SFCT_AFP_ELEVATION,
        EE_SFCT_AFP,
        EE_SFCT_AFP_ARTICULATION_AND_ELEVATION,
        EE_SFCT_LEFT_LEG,
        EE_SFCT_RIGHT_LEG,
        EE_SFCT_LEGS,
        EE_SFCT_LEFT_AND_RIGHT_LEG,             
        EE_SFCT_RECLINE_AND_AFP,
        EE_SFCT_RECLINE_AND_AFP_ARTICULATION_AND_ELEVATION,
        EE_SFCT_RECLINE_AND_LEGS,
        EE_SFCT_RECLINE_AND_LEFT_AND_RIGHT_LEG,
        EE_SFCT_MEMORY_1,
        EE_SFCT_MEMORY_2,
        EE_SFCT_MEMORY_3,
        EE_SFCT_MEMORY_4,
        /// <summary>
        /// The combined and stander entries take 20 to 22, so memory 5 to 8 continue at 23 to 26
        /// rather than right after memory 4.
        /// </summary>
        EE_SFCT_TILT_COMBINED,
        EE_SFCT_ELEVATE_COMBINED,
        EE_SFCT_STANDER,
        EE_SFCT_MEMORY_5,
        EE_SFCT_MEMORY_6,
        EE_SFCT_MEMORY_7,
        EE_SFCT_MEMORY_8,
    };
}
