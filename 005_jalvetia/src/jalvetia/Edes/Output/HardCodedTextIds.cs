using System;
using System.Collections.Generic;


namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Static lookup from device-type Guids to display text ids. Keys must stay distinct: the
    /// collection initializer calls Add, so a repeated key throws while the static field is
    /// initialised, and every later use of the class then fails with a TypeInitializationException.
    /// Values may repeat: several device types, for example the X1 and GEN forms of one unit, share
    /// one text id on purpose.
    /// </summary>
    public class HardCodedTextIds
    {
        /// <summary>
        /// Hard hard code dictionary to text ids
        /// </summary>
        private static readonly Dictionary<Guids, uint> textIdLookup = new Dictionary<Guids, uint>()
        {
            { Guids._NONE_, 0 },
            { Guids.GUID_DEVT_PB120_QX1, 0x83E9008C },                 // PB120
            { Guids.GUID_DEVT_PB120_GEN, 0x83E914A1 },                 // PB120
            { Guids.GUID_DEVT_HC_QX1, 0x83E9008D },                    // HC
            { Guids.GUID_DEVT_AAM_QX1, 0x83E9008E },                   // AAM
            { Guids.GUID_DEVT_PB75_QX1, 0x83E9009F },                  // Powerbase 75
            { Guids.GUID_DEVT_SAJ_QX1, 0x83E900A0 },                   // Single Actuator Module
            { Guids.GUID_DEVT_AC_QX1, 0x83E900A1 },                    // Audible Coil Module
            { Guids.GUID_DEVT_SAC_QX1, 0x83E900A2 },                   // Survival Altitude Control
            { Guids.GUID_DEVT_AD_QX1, 0x83E900A3 },                    // Andon Driver
            { Guids.GUID_DEVT_ECM_QX1, 0x83E900A4 },                   // EBS Control Module
            { Guids.GUID_DEVT_PSM_QX1, 0x83E900A5 },                   // Power Supply Module
            { Guids.GUID_DEVT_SCIM_QX1, 0x83E900A6 },                  // SCIM II
            { Guids.GUID_DEVT_SPM_QX1, 0x83E900A7 },                   // Span Control Module
            { Guids.GUID_DEVT_LM_QX1, 0x83E900A8 },                    // Logic master (aka CAB P2)
            { Guids.GUID_DEVT_AM1_QX1, 0x83E900A9 },                   // Array Master power unit (pre - X2)
            { Guids.GUID_DEVT_AM2_QX1, 0x83E900AA },                   // Array Master drive unit (pre - X2)
            { Guids.GUID_DEVT_LAM_QX1, 0x83E900AB },                   // Linear array master - (CAB P2.5)
            { Guids.GUID_DEVT_HCL_QX1, 0x83E900AC },                   // HCL
            { Guids.GUID_DEVT_3RD_PARTY, 0x83E90240 },                 // 3rd Party Access
            { Guids.GUID_DEVT_PROGRAMMER_OBVONO_W, 0x83E9089D },         // obvono programmer(wheelchair
            { Guids.GUID_DEVT_PROGRAMMER_OBVONO_I, 0x83E908A3 },         // obvono programmer(inclined wheelchair)
            { Guids.GUID_DEVT_PROGRAMMER_OBVONO_A, 0x83E908A4 },         // obvono programmer(Attendant)
            { Guids.GUID_DEVT_PROGRAMMER_1313, 0x83E908A5 },           // Prog1313
            { Guids.GUID_DEVT_ESM_QX1, 0x83E90A47 },                   // EX2X (IM2) Seat Module
            { Guids.GUID_DEVT_CWS_LEFT_QX1, 0x83E90A49 },              // H324 (IM2) Left
            { Guids.GUID_DEVT_CWS_RIGHT_QX1, 0x83E90A4A },             // H324 (IM2) Right
            { Guids.GUID_DEVT_LOCAL, 0x83E90A8E },                     // Host - Programmer Address
            { Guids.GUID_DEVT_ESMT_QX1, 0x83E90C9A },                  // EX2XT (IM2) Seat Module
            { Guids.GUID_DEVT_PB75L_X1, 0x83E910E4 },                  // PB75L
            { Guids.GUID_DEVT_PB75A2L_X1, 0x83E910E5 },                // PB75A2L
            { Guids.GUID_DEVT_PB90A2L_X1, 0x83E910E6 },                // PB90A2 Legacy
            { Guids.GUID_DEVT_HCS_X1  , 0x83E910E7 },                  // LAP-AA
            { Guids.GUID_DEVT_HCS_GEN  , 0x83E910E7 },                 // LAP-AA
            { Guids.GUID_DEVT_HCS_V2_X1, 0x83E910E7 },                 // LAP-AA
            { Guids.GUID_DEVT_HCS_V2_GEN, 0x83E910E7  },               // LAP-AA
            { Guids.GUID_DEVT_HCB     , 0x83E912F9 },                  // HCB
            { Guids.GUID_DEVT_PB90A2_X1, 0x83E912F7 },                 // PB90A2
            { Guids.GUID_DEVT_LAM_GEN, 0x83E912FA },                   // LAM
            { Guids.GUID_DEVT_PROGRAMMER_1313_GEN, 0x83E912FC },       // Prog1313
            { Guids.GUID_DEVT_AM3_QX1, 0x83E912FF },                   // AM3
            { Guids.GUID_DEVT_AM3L_QX1, 0x83E91300 },                  // AM3 Linear
            { Guids.GUID_DEVT_AM3_GEN  , 0x83E912FF },                 // AM3
            { Guids.GUID_DEVT_SM2L_GEN, 0x83E91865 },                  // SM2L
            { Guids.GUID_DEVT_AM3L_GEN, 0x83E91300 },                  // AM3 Linear
            { Guids.GUID_DEVT_ESMT_GEN, 0x83E91310 },                  // EX3XT (IM2) Seat Module
            { Guids.GUID_DEVT_ESM_GEN, 0x83E9149A },                   // EX3X (IM2) Seat Module
            { Guids.GUID_DEVT_PB75A2_X1  , 0x83E9142F },               // PB75A2
            { Guids.GUID_DEVT_PB75_GEN  , 0x83E9009F },                // PB75
            { Guids.GUID_DEVT_PB90_X1 , 0x83E91431 },                  // PB90
            { Guids.GUID_DEVT_DM_GEN, 0x83E91488 },                    // DM
            { Guids.GUID_DEVT_PB90_E_GEN, 0x83E9149E },                // PB90 E
            { Guids.GUID_DEVT_AAM_GEN, 0x83E91495 },                   // AAM
            { Guids.GUID_DEVT_PB75A2_GEN, 0x83E9142F },                // PB75A2
            { Guids.GUID_DEVT_HCB_GEN, 0x83E9148F },                   // HCB
            { Guids.GUID_DEVT_HCB_A, 0x83E91490 },                     // HCB A (shortened)
            { Guids.GUID_DEVT_HCB_A_GEN, 0x83E91491 },                 // HCB A (shortened)
            { Guids.GUID_DEVT_HCB_AL, 0x83E91492 },                    // HCB AL
            { Guids.GUID_DEVT_HCB_AL_GEN, 0x83E91493 },                // HCB AL
            { Guids.GUID_DEVT_SAC_GEN, 0x83E900A2 },                   // SAC/SAM
            { Guids.GUID_DEVT_SCIM_GEN, 0x83E900A6 },                  // SCIM
            { Guids.GUID_DEVT_LM_GEN, 0x83E9149C },                    // Logic master (aka CAB P2)
            { Guids.GUID_DEVT_3RD_PARTY_ACCESS_X1, 0x83E90240 },       // 3rd Party Access
            { Guids.GUID_DEVT_PB90_GEN, 0x83E91431 },                  // PB90
            { Guids.GUID_DEVT_PB90A2_GEN, 0x83E912F7 },                // PB90A2
            { Guids.GUID_DEVT_LML_GEN, 0x83E914A2 },                   // LML
            { Guids.GUID_DEVT_AC_GEN, 0x83E900A1 },                    // AC/ACM
            { Guids.GUID_DEVT_SAJ_GEN, 0x83E900A0 },                   // SAJ
            { Guids.GUID_DEVT_ECM_GEN, 0x83E900A4 },                   // ECM
            { Guids.GUID_DEVT_SPM_GEN, 0x83E900A7 },                   // Span Control Module
            { Guids.GUID_DEVT_PB75_D_X1, 0x83E914A6 },                 // Powerbase 75
            { Guids.GUID_DEVT_PB75_D_GEN, 0x83E914A6 },                // Powerbase 75
            { Guids.GUID_DEVT_LML_X1, 0x83E91552 },                    // LML
            { Guids.GUID_DEVT_AM3_1_QX1  , 0x83E900A9 },               // First AM3, connected to SCIM
            { Guids.GUID_DEVT_AM3_1_GEN  , 0x83E900A9  },              // First AM3, connected to SCIM
            { Guids.GUID_DEVT_AM3_2_QX1  , 0x83E900AA  },              // Alternative AM3, connected to SYS_CAN
            { Guids.GUID_DEVT_AM3_2_GEN  , 0x83E900AA  },              // Alternative AM3, connected to SYS_CAN
            { Guids.GUID_DEVT_BMS_INVENTUS, 0x83E91833 },              // Inventus BMS
            { Guids.GUID_DEVT_BMS_DISCOVER, 0x83E91834 },              // Discover BMS
            { Guids.GUID_DEVT_PB140_X1  , 0x83E91A08  },               // Powerbase 140 serial (LCD text only)
            { Guids.GUID_DEVT_PB140_GEN , 0x83E91A08  },               // Powerbase 140 serial (LCD text only)
            { Guids.GUID_DEVT_PB140A2_GEN, 0x83E91A09  },              // Powerbase 140 Array Master 2.0 (LCD text only)
            { Guids.GUID_DEVT_PB140A2_X1, 0x83E91A09  }                // Powerbase 140 Array Master 2.0 (LCD text only)
        };

        /// <summary>
        /// Return a previously registered text id.
        /// </summary>
        /// <param name="key">Well known string id enumeration</param>
        /// <returns>Registered text guid id.</returns>
        public static uint GetTextId(Guids key)
        {
            // TryGetValue keeps an unregistered key from throwing KeyNotFoundException. The table
            // is never written after initialisation, so concurrent lookups need no lock.
            if (textIdLookup.TryGetValue(key, out uint value))
            {
                // A registered key can still yield 0, because Guids._NONE_ is entered with 0.
                return value;
            }

            // Unregistered keys also give 0, the same as _NONE_. Callers therefore cannot tell "no
            // device type" from "device type without text" by the return value alone; treat 0 as
            // "no text".
            return 0;   // return 0 for unregistered.
        }
    }
}
