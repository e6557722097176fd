/*
 * Holds static lookup tables that turn numeric ids for modules, seat functions, inclination
 * sensors, module outputs and end switches into counts or display texts, plus a map from the
 * numbers 1 to 23 to seat function ids. ModuleNamesDefault, the two count tables and
 * SeatFunctionsForActuator are complete once the type is initialized. Each text table starts with
 * at most one entry, at key 0, and gets its real entries only when Localize runs and reads each
 * text from ObvonoResourceProvider. All tables are public mutable dictionaries shared by every
 * caller, so text lookups for real ids miss until Localize has run, and later calls replace the
 * texts in place.
 */
using System.Collections.Generic;
using Jalvetia.Obvono.Core.Utilities.Localization;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    ///     Provides main id and name of the modules, end switches etc.
    /// </summary>
    public static class Dependencies
    {
        #region modulesIds
        /// <summary>
        /// Maps a module name to its module id, and every nonzero id here is a key in both
        /// ActuatorsOutputNumber and EndSwitchesInputNumber, so two lookups resolve a name to its
        /// counts: "AM3" gives 2147549232, which gives 3 outputs and 6 end switch inputs. The empty
        /// name maps to 0, which has no entry in either count table.
        /// </summary>
        public static readonly Dictionary<string, uint> ModuleNamesDefault = new Dictionary<string, uint>()
        {
            {string.Empty, 0},
            {"AM5", 2147549195},
            { "AM3", 2147549232 },
            { "AM3L", 2147549233 },
            { "AM2", 2147549207 },
            { "AM2L", 2147549208 },
            { "AM1", 2147549206 },
            { "PB", 2147549185 }
        };
        #endregion modulesIds

        #region actuatorsOutputNumber
        /// <summary>
        /// Number of actuator outputs per module id. It holds more ids than ModuleNamesDefault:
        /// after the seven ids named there come further ids with the same counts (AM5 5, AM3 3, AM2
        /// 2), then six ids that appear in neither ModuleNamesDefault nor EndSwitchesInputNumber
        /// and have 2 outputs each.
        /// </summary>
        public static readonly Dictionary<uint, int> ActuatorsOutputNumber = new Dictionary<uint, int>
        {
            {2147549195,5},//AM5              Jalvetia_EX1_ProjectManager_BP
            {2147549206,1},//AM1              Jalvetia_EX1_Default
            {2147549207,2},//AM2              Jalvetia_EX1_Default
            {2147549232,3},//AM3              Jalvetia_EX1_LogicalMaster_BP
            {2147549233,3},//AM3Large         Jalvetia_EX1_Default_TBD
            {2147549208,2},//AM2Large         Jalvetia_EX1_Default_TBD
            {2147549185,2},//Powerbox         Jalvetia_EX1_Default

            //this are the 4.1.0
            {2148663307,5},//Am5              Jalvetia_EX1_ProjectManager_BP_4_0
            {2148663344,3},//Am3              Jalvetia_EX1_LogicalMaster_BP_4_0
            {2148663345,3},//AM3L             Jalvetia_EX1_LogicalMaster_BP_4_0
            {2148663320,2},//AM2              Jalvetia_EX1_Default_4_0
            {2148663297,2},//PB               Jalvetia_EX1_Default_4_0
            {2147549227,2},//PA                PA
            {2148663339,2},//PA1x5LC           PA_L
            {2147549223,2},//PC                PC
            {2147549242,2},//PCLC              PC_L
            {2148663354,2},//PCLC_4_0          PC_L_4_0
            {2147549222,2},//PET               PET
        };
        #endregion actuatorsOutputNumber

        #region endSwitchInputNumber
        /// <summary>
        /// Number of end switch inputs per module id, covering the same first twelve ids as
        /// ActuatorsOutputNumber but none of the six listed after them there, so a lookup for those
        /// ids here misses. Most entries carry twice the output count (AM5: 5 outputs, 10 inputs),
        /// but 2147549185 and 2148663297 carry 6 inputs for 2 outputs, so neither count can be
        /// derived from the other.
        /// </summary>
        public static readonly Dictionary<uint, int> EndSwitchesInputNumber = new Dictionary<uint, int>
        {
            {2147549195,10},//Am5              Jalvetia_EX1_ProjectManager_BP
            {2147549206,2},//Am1              Jalvetia_EX1_Default
            {2147549207,4},//AM2              Jalvetia_EX1_Default
            {2147549232,6},//AM3              Jalvetia_EX1_LogicalMaster_BP
            {2147549233,6},//AM3Large         Jalvetia_EX1_Default_TBD
            {2147549208,4},//AM2Large         Jalvetia_EX1_Default_TBD
            {2147549185,6},//Powerbox         Jalvetia_EX1_Default

            //this are the 4.1.0
            {2148663307,10},//Am5              Jalvetia_EX1_ProjectManager_BP_4_0
            {2148663344,6},//Am3              Jalvetia_EX1_LogicalMaster_BP_4_0
            {2148663345,6},//AM3L             Jalvetia_EX1_LogicalMaster_BP_4_0
            {2148663320,4},//AM2              Jalvetia_EX1_Default_4_0
            {2148663297,6},//PB               Jalvetia_EX1_Default_4_0
        };
        #endregion endSwitchInputNumber

        #region basicSeatFunctionIds
        /// <summary>
        /// Only the 0 placeholder exists until Localize adds 23 function ids, which are exactly the
        /// values of SeatFunctionsForActuator.
        /// </summary>
        public static readonly Dictionary<uint, string> BasicSeatFunctionIds = new Dictionary<uint, string>()
        {
            {0,"Undefined"},
        };
        #endregion basicSeatFunctionIds

        #region basicSeatInclinationSensorIds
        /// <summary>
        /// The empty text at key 0 is replaced with a resource text when Localize runs, and that
        /// call also adds two sensor ids.
        /// </summary>
        public static readonly Dictionary<uint, string> InclinationSensorIds = new Dictionary<uint, string>()
        {
            {0,""},
        };
        #endregion basicSeatInclinationSensorIds

        #region basicCustomSeatFunctionIds
        /// <summary>
        /// Holds the same ten user function ids that BasicSeatFunctionIds gets, but Localize builds
        /// their texts from a different resource prefix.
        /// </summary>
        public static readonly Dictionary<uint, string> BasicCustomSeatFunctionIds = new Dictionary<uint, string>()
        {
            {0,"Undefined"},
        };
        #endregion basicCustomSeatFunctionIds

        #region combinedSeatFunctionIds
        /// <summary>
        /// Localize never writes key 0 here, so it keeps the empty string, unlike the placeholder
        /// in InclinationSensorIds.
        /// </summary>
        public static readonly Dictionary<uint, string> CombinedSeatFunctionIds = new Dictionary<uint, string>()
        {
            {0, string.Empty},
        };
        #endregion combinedSeatFunctionIds

        #region moduleOutputs
        /// <summary>
        /// Key 0 maps to a string of spaces, and Localize adds five consecutive output ids labelled
        /// A1 to A5.
        /// </summary>
        public static readonly Dictionary<uint, string> ModuleOutputs = new Dictionary<uint, string>
        {
            {0,"         "},
        };
        #endregion moduleOutputs

        #region endSwitchIds
        /// <summary>
        /// Starts empty, so every lookup misses until Localize adds its eleven end switch texts.
        /// </summary>
        public static readonly Dictionary<uint, string> EndSwitchIds = new Dictionary<uint, string>
        {
        };
        #endregion endSwitchIds

        #region endSwitchIdsPhysical
        /// <summary>
        /// Starts empty like EndSwitchIds and gets ten physical switch texts from Localize.
        /// </summary>
        public static readonly Dictionary<uint, string> EndSwitchIdsPhysical = new Dictionary<uint, string>
        {
        };
        #endregion endSwitchIdsPhysical

        #region seatFunctionForActuator
        /// <summary>
        /// Maps the numbers 1 to 23 to seat function ids whose texts Localize stores in
        /// BasicSeatFunctionIds. For example, 1 gives 2213609473, whose text comes from
        /// Seat_SeatTilt, and 12 to 21 give the ids of user functions 1 to 10 in order.
        /// </summary>
        public static readonly Dictionary<uint, uint> SeatFunctionsForActuator = new Dictionary<uint, uint>()
        {
            { 7, 2213609488 },
            { 3, 2213609491 },
            { 6, 2213609479 },
            { 4, 2213609482 },
            { 5, 2213609485 },
            { 2, 2213609476 },
            { 1, 2213609473 },
            { 9, 2213609525 },
            { 10, 2213609573 },
            { 11, 2213609576 },
            { 8, 2213609533 },
            { 22, 2213609804 },
            { 23, 2213609850 },
            { 12, 2213609594 },
            { 13, 2213609597 },
            { 14, 2213609600 },
            { 15, 2213609603 },
            { 16, 2213609606 },
            { 17, 2213609609 },
            { 18, 2213609612 },
            { 19, 2213609615 },
            { 20, 2213609618 },
            { 21, 2213609621 },
        };
        #endregion seatFunctionForActuator

        #region Localize
        /// <summary>
        /// After changing the system langauge.
        /// </summary>
        public static void Localize()
        {
            // Every entry is written by indexer assignment, so a second call after a language
            // change overwrites the same keys and does not fail on duplicates. Keys are never
            // removed, and the shared format variable is reset before each numbered group.
            string format;

            #region basicSeatFunctionIds
            // These eleven ids are the targets of the numbers 1 to 11 in SeatFunctionsForActuator,
            // and each gets its own resource text.
            BasicSeatFunctionIds[2213609473] = ObvonoResourceProvider.FindResource("Seat_SeatTilt");
            BasicSeatFunctionIds[2213609485] = ObvonoResourceProvider.FindResource("Seat_SeatRightLeg");
            BasicSeatFunctionIds[2213609482] = ObvonoResourceProvider.FindResource("Seat_SeatLeftLeg");
            BasicSeatFunctionIds[2213609476] = ObvonoResourceProvider.FindResource("Seat_SeatRecline");
            BasicSeatFunctionIds[2213609479] = ObvonoResourceProvider.FindResource("Seat_SeatLegs");
            BasicSeatFunctionIds[2213609491] = ObvonoResourceProvider.FindResource("Seat_SeatElevate");
            BasicSeatFunctionIds[2213609525] = ObvonoResourceProvider.FindResource("Seat_SeatElevateScissors");
            BasicSeatFunctionIds[2213609488] = ObvonoResourceProvider.FindResource("Seat_SeatBack");
            BasicSeatFunctionIds[2213609533] = ObvonoResourceProvider.FindResource("Seat_SeatAfpElevation");
            BasicSeatFunctionIds[2213609576] = ObvonoResourceProvider.FindResource("Seat_SeatAfpArticulation");
            BasicSeatFunctionIds[2213609573] = ObvonoResourceProvider.FindResource("Seat_SeatAfp");

            // These two ids are the targets of 22 and 23 in SeatFunctionsForActuator.
            BasicSeatFunctionIds[2213609804] = ObvonoResourceProvider.FindResource("Seat_AnteriorTilt_Funct");
            BasicSeatFunctionIds[2213609850] = ObvonoResourceProvider.FindResource("Seat_Stander_Funct");

            // One resource text serves as prefix for ten ids that step by 3. For a text T,
            // 2213609594 gets "T 1" and 2213609621 gets "T 10".
            format = ObvonoResourceProvider.FindResource("Seat_UserFunction");
            BasicSeatFunctionIds[2213609594] = $"{format} 1";
            BasicSeatFunctionIds[2213609597] = $"{format} 2";
            BasicSeatFunctionIds[2213609600] = $"{format} 3";
            BasicSeatFunctionIds[2213609603] = $"{format} 4";
            BasicSeatFunctionIds[2213609606] = $"{format} 5";
            BasicSeatFunctionIds[2213609609] = $"{format} 6";
            BasicSeatFunctionIds[2213609612] = $"{format} 7";
            BasicSeatFunctionIds[2213609615] = $"{format} 8";
            BasicSeatFunctionIds[2213609618] = $"{format} 9";
            BasicSeatFunctionIds[2213609621] = $"{format} 10";
            #endregion basicSeatFunctionIds

            #region basicSeatInclinationSensorIds
            // Overwrites the empty placeholder at key 0, so after Localize an undefined sensor has
            // a visible text.
            InclinationSensorIds[0] = ObvonoResourceProvider.FindResource("Seat_Inclination_Undefined");
            InclinationSensorIds[2161246214] = ObvonoResourceProvider.FindResource("Seat_Inclination_Recline");
            InclinationSensorIds[2161246215] = ObvonoResourceProvider.FindResource("Seat_Inclination_ChairBase");
            #endregion basicSeatInclinationSensorIds

            #region basicCustomSeatFunctionIds
            // Uses the same ten ids and numbering as the user functions above, with the
            // Seat_SeatUser text as prefix.
            format = ObvonoResourceProvider.FindResource("Seat_SeatUser");
            BasicCustomSeatFunctionIds[2213609594] = $"{format} 1";
            BasicCustomSeatFunctionIds[2213609597] = $"{format} 2";
            BasicCustomSeatFunctionIds[2213609600] = $"{format} 3";
            BasicCustomSeatFunctionIds[2213609603] = $"{format} 4";
            BasicCustomSeatFunctionIds[2213609606] = $"{format} 5";
            BasicCustomSeatFunctionIds[2213609609] = $"{format} 6";
            BasicCustomSeatFunctionIds[2213609612] = $"{format} 7";
            BasicCustomSeatFunctionIds[2213609615] = $"{format} 8";
            BasicCustomSeatFunctionIds[2213609618] = $"{format} 9";
            BasicCustomSeatFunctionIds[2213609621] = $"{format} 10";
            #endregion basicCustomSeatFunctionIds

            #region combinedSeatFunctionIds
            // Each combined function id gets one resource text, and none of these ids is a value
            // of SeatFunctionsForActuator.
            CombinedSeatFunctionIds[2213609506] = ObvonoResourceProvider.FindResource("Seat_ReclineAndBack");
            CombinedSeatFunctionIds[2213609509] = ObvonoResourceProvider.FindResource("Seat_ReclineAndBackAndLegs");
            CombinedSeatFunctionIds[2213609503] = ObvonoResourceProvider.FindResource("Seat_ReclineAndLegs");
            CombinedSeatFunctionIds[2213609500] = ObvonoResourceProvider.FindResource("Seat_ReclineAndLLegAndRLeg");
            CombinedSeatFunctionIds[2213609497] = ObvonoResourceProvider.FindResource("Seat_LLegAndRLeg");
            CombinedSeatFunctionIds[2213609530] = ObvonoResourceProvider.FindResource("Seat_AfpArticulationAndElevation");
            CombinedSeatFunctionIds[2213609593] = ObvonoResourceProvider.FindResource("Seat_ReclineAndAfp");
            CombinedSeatFunctionIds[2213609582] = ObvonoResourceProvider.FindResource("Seat_ReclineAndBackAndAfp");
            CombinedSeatFunctionIds[2213609579] = ObvonoResourceProvider.FindResource("SeatReclineAndAfp");
            #endregion combinedSeatFunctionIds

            #region moduleOutputs
            // The consecutive ids 2147942423 to 2147942427 are labelled A1 to A5 in order, after
            // the Txt_Output text.
            format = ObvonoResourceProvider.FindResource("Txt_Output");
            ModuleOutputs[2147942423] = $"{format} A1";
            ModuleOutputs[2147942424] = $"{format} A2";
            ModuleOutputs[2147942425] = $"{format} A3";
            ModuleOutputs[2147942426] = $"{format} A4";
            ModuleOutputs[2147942427] = $"{format} A5";
            #endregion moduleOutputs

            #region endSwitchIds
            // The ids run without gaps from 2226126849 to 2226126859, and each maps to the
            // resource listed with it rather than to one numbered by id order.
            EndSwitchIds[2226126850] = ObvonoResourceProvider.FindResource("Seat_ElevateDown");
            EndSwitchIds[2226126849] = ObvonoResourceProvider.FindResource("Seat_TiltDown");
            EndSwitchIds[2226126855] = ObvonoResourceProvider.FindResource("Seat_SuspensionLock");
            EndSwitchIds[2226126859] = ObvonoResourceProvider.FindResource("Seat_AnteriorTilt");
            EndSwitchIds[2226126851] = ObvonoResourceProvider.FindResource("Seat_ElevateUp");
            EndSwitchIds[2226126852] = ObvonoResourceProvider.FindResource("Seat_Endswitch_1");
            EndSwitchIds[2226126853] = ObvonoResourceProvider.FindResource("Seat_Endswitch_3");
            EndSwitchIds[2226126854] = ObvonoResourceProvider.FindResource("Seat_Endswitch_4");
            EndSwitchIds[2226126856] = ObvonoResourceProvider.FindResource("Seat_Endswitch_7");
            EndSwitchIds[2226126857] = ObvonoResourceProvider.FindResource("Seat_Endswitch_8");
            EndSwitchIds[2226126858] = ObvonoResourceProvider.FindResource("Seat_Endswitch_9");
            #endregion endSwitchIds

            #region endSwitchIdsPhysical
            // The ids are not in switch order: 2161311836 is switch 1 and 2161311835 is switch 2.
            // Keep each pair as written when editing.
            EndSwitchIdsPhysical[2161311836] = ObvonoResourceProvider.FindResource("Txt_Switch_1");
            EndSwitchIdsPhysical[2161311835] = ObvonoResourceProvider.FindResource("Txt_Switch_2");
            EndSwitchIdsPhysical[2161311838] = ObvonoResourceProvider.FindResource("Txt_Switch_3");
            EndSwitchIdsPhysical[2161311837] = ObvonoResourceProvider.FindResource("Txt_Switch_4");
            EndSwitchIdsPhysical[2161311834] = ObvonoResourceProvider.FindResource("Txt_Switch_5");
            EndSwitchIdsPhysical[2161311833] = ObvonoResourceProvider.FindResource("Txt_Switch_6");
            EndSwitchIdsPhysical[2161311840] = ObvonoResourceProvider.FindResource("Txt_Switch_7");
            EndSwitchIdsPhysical[2161311839] = ObvonoResourceProvider.FindResource("Txt_Switch_8");
            EndSwitchIdsPhysical[2161311842] = ObvonoResourceProvider.FindResource("Txt_Switch_9");
            EndSwitchIdsPhysical[2161311841] = ObvonoResourceProvider.FindResource("Txt_Switch_10");
            #endregion endSwitchIdsPhysical
        }
        #endregion Localize
    }
}
