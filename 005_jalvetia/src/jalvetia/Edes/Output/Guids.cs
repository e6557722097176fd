namespace Jalvetia.Edes.Output
{

    /// <summary>
    /// Generated GUID table, restricted to the members that the code uses. Every value is a UID as
    /// laid out in <see cref="UidDef"/>: number in bits 0-15, type code in bits 16-30, GUID flag
    /// 0x80000000 in bit 31.
    /// Values come from the code where it gives them (noted per member). The rest are derived:
    /// device types use UIDT_DEVICE_TYPE_PRIDE (0x8001nnnn) for QX1/X1, unsuffixed and
    /// short-named types, and UIDT_DEVICE_TYPE_GENERIC (0x8012nnnn) for GEN types, with the same
    /// low part for the X1 and GEN forms of one unit (as in EMappingModulesGen/Qx1). Numbers
    /// 0x1000 and up are logical masters only (006 Device.IsLoMa counts bits 12-15 as master).
    /// Device type values that the code gives to units named otherwise (Dependencies.cs, the
    /// other two in Device.IsLoMa) are left free.
    /// Feature type guids looked up in the meta store are UIDT_PARAMT_ENUM, model parameters
    /// UIDT_PARAM_*, SDO data UIDT_PARAMS_NANOPB / UIDT_MONS_*, programmer objects
    /// UIDT_PROGRAMMER_OBJECT_*. All values are distinct: HardCodedTextIds uses them as keys.
    /// </summary>
    public enum Guids : uint
    {
        _NONE_ = 0U,

        // Device types, Pride (UIDT_DEVICE_TYPE_PRIDE)
        GUID_DEVT_PB_QX1 = 0x80010001,                  // EE_MMO_PB_QX1 (output.cs)
        GUID_DEVT_LOCAL = 0x80010003,                   // number of GUID_DEV_LOCAL (MonitorCANObjectGuids)
        GUID_DEVT_ESM_QX1 = 0x80010004,                 // number of GUID_DEV_ESM_QX1 (MonitorCANObjectGuids)
        GUID_DEVT_CWS_LEFT_QX1 = 0x80010005,            // number of GUID_DEV_CWS_LEFT_QX1 (MonitorCANObjectGuids)
        GUID_DEVT_CWS_RIGHT_QX1 = 0x80010006,           // number of GUID_DEV_CWS_RIGHT_QX1 (MonitorCANObjectGuids)
        GUID_DEVT_HC_QX1 = 0x8001000A,                  // 006 Device.IsLoMa; number of GUID_DEV_HC_QX1
        GUID_DEVT_SAJ_QX1 = 0x8001000D,                 // number of GUID_DEV_SAJ_QX1 (MonitorCANObjectGuids)
        GUID_DEVT_AC_QX1 = 0x8001000E,                  // number of GUID_DEV_AC_QX1 (MonitorCANObjectGuids)
        GUID_DEVT_AD_QX1 = 0x80010010,                  // 006 Device.IsLoMa; number of GUID_DEV_AD_QX1
        GUID_DEVT_ECM_QX1 = 0x80010011,                 // number of GUID_DEV_ECM_QX1_1 (MonitorCANObjectGuids)
        GUID_DEVT_SCIM_QX1 = 0x80010013,                // number of GUID_DEV_SCIM_QX1_1 (MonitorCANObjectGuids)
        GUID_DEVT_SPM_QX1 = 0x80010014,                 // number of GUID_DEV_SPM_QX1 (MonitorCANObjectGuids)
        GUID_DEVT_LM_QX1 = 0x80010015,                  // number of GUID_DEV_LM_QX1 (MonitorCANObjectGuids)
        GUID_DEVT_AM1_QX1 = 0x80010016,                 // EE_MMO_AM1_QX1 (output.cs), "AM1" in Dependencies
        GUID_DEVT_AM2_QX1 = 0x80010017,                 // EE_MMO_AM2_QX1 (output.cs), "AM2" in Dependencies
        GUID_DEVT_LAM_QX1 = 0x80010018,                 // EE_MMO_AM2L_QX1 (output.cs); GUID_DEV_LAM_QX1 has the same number
        GUID_DEVT_AM3_QX1 = 0x80010030,                 // EE_MMO_AM3_QX1 (output.cs), "AM3" in Dependencies
        GUID_DEVT_AM3L_QX1 = 0x80010031,                // EE_MMO_AM3L_QX1 (output.cs), "AM3L" in Dependencies
        GUID_DEVT_HCB = 0x80010037,                     // number of GUID_DEV_HCB (MonitorCANObjectGuids)
        GUID_DEVT_PB120_QX1 = 0x80010101,
        GUID_DEVT_AAM_QX1 = 0x80010102,
        GUID_DEVT_PB75_QX1 = 0x80010103,
        GUID_DEVT_SAC_QX1 = 0x80010104,
        GUID_DEVT_PSM_QX1 = 0x80010105,
        GUID_DEVT_HCL_QX1 = 0x80010106,
        GUID_DEVT_3RD_PARTY = 0x80010107,
        GUID_DEVT_PROGRAMMER_OBVONO_W = 0x80010108,
        GUID_DEVT_PROGRAMMER_OBVONO_I = 0x80010109,
        GUID_DEVT_PROGRAMMER_OBVONO_A = 0x8001010A,
        GUID_DEVT_PROGRAMMER_1313 = 0x8001010B,
        GUID_DEVT_ESMT_QX1 = 0x8001010C,
        GUID_DEVT_PB75L_X1 = 0x8001010D,
        GUID_DEVT_PB75A2L_X1 = 0x8001010E,
        GUID_DEVT_PB90A2L_X1 = 0x8001010F,
        GUID_DEVT_HCS_X1 = 0x80010110,
        GUID_DEVT_HCS_V2_X1 = 0x80010111,
        GUID_DEVT_HCB_A = 0x80010112,
        GUID_DEVT_HCB_AL = 0x80010113,
        GUID_DEVT_PB90A2_X1 = 0x80010114,
        GUID_DEVT_PB75A2_X1 = 0x80010116,
        GUID_DEVT_PB90_X1 = 0x80010117,
        GUID_DEVT_3RD_PARTY_ACCESS_X1 = 0x80010119,
        GUID_DEVT_LML_X1 = 0x8001011A,
        GUID_DEVT_PB75_D_X1 = 0x8001011B,
        GUID_DEVT_AM3_1_QX1 = 0x8001011C,
        GUID_DEVT_AM3_2_QX1 = 0x8001011D,
        GUID_DEVT_BMS_INVENTUS = 0x8001011E,
        GUID_DEVT_BMS_DISCOVER = 0x8001011F,
        GUID_DEVT_PB140_X1 = 0x80010120,
        GUID_DEVT_PB140A2_X1 = 0x80010121,
        PRIDE_SIP_GENERIC_16B = 0x80010122,

        // Device types, Generic (UIDT_DEVICE_TYPE_GENERIC); same number as the X1 form
        GUID_DEVT_ESM_GEN = 0x80120004,
        GUID_DEVT_SAJ_GEN = 0x8012000D,
        GUID_DEVT_AC_GEN = 0x8012000E,
        GUID_DEVT_ECM_GEN = 0x80120011,
        GUID_DEVT_DM_GEN = 0x80120012,                  // number of GUID_DEV_DM (MonitorCANObjectGuids)
        GUID_DEVT_SCIM_GEN = 0x80120013,
        GUID_DEVT_SPM_GEN = 0x80120014,
        GUID_DEVT_LM_GEN = 0x80120015,
        GUID_DEVT_LAM_GEN = 0x80120018,                 // EE_MMO_AM2L_GEN (output.cs), "AM2" 4.x in Dependencies
        GUID_DEVT_AM3_GEN = 0x80120030,                 // EE_MMO_AM3_GEN (output.cs), "Am3" 4.x in Dependencies
        GUID_DEVT_AM3L_GEN = 0x80120031,                // EE_MMO_AM3L_GEN (output.cs), "AM3L" 4.x in Dependencies
        GUID_DEVT_HCB_GEN = 0x80120037,
        GUID_DEVT_PB120_GEN = 0x80120101,
        GUID_DEVT_AAM_GEN = 0x80120102,
        GUID_DEVT_PB75_GEN = 0x80120103,
        GUID_DEVT_SAC_GEN = 0x80120104,
        GUID_DEVT_PROGRAMMER_1313_GEN = 0x8012010B,
        GUID_DEVT_ESMT_GEN = 0x8012010C,
        GUID_DEVT_HCS_GEN = 0x80120110,
        GUID_DEVT_HCS_V2_GEN = 0x80120111,
        GUID_DEVT_HCB_A_GEN = 0x80120112,
        GUID_DEVT_HCB_AL_GEN = 0x80120113,
        GUID_DEVT_PB90A2_GEN = 0x80120114,
        GUID_DEVT_SM2L_GEN = 0x80120115,
        GUID_DEVT_PB75A2_GEN = 0x80120116,
        GUID_DEVT_PB90_GEN = 0x80120117,
        GUID_DEVT_PB90_E_GEN = 0x80120118,
        GUID_DEVT_LML_GEN = 0x8012011A,
        GUID_DEVT_PB75_D_GEN = 0x8012011B,
        GUID_DEVT_AM3_1_GEN = 0x8012011C,
        GUID_DEVT_AM3_2_GEN = 0x8012011D,
        GUID_DEVT_PB140_GEN = 0x80120120,
        GUID_DEVT_PB140A2_GEN = 0x80120121,

        // Device types, short names (UIDT_DEVICE_TYPE_PRIDE): MIO modules and power bases
        PMParM = 0x80010201,
        PMMem = 0x80010202,
        DTe = 0x80010203,
        DTeM = 0x80010204,
        SpecialASAMRb = 0x80010205,
        SpecialASAMRbM = 0x80010206,
        SpecialASAMR2 = 0x80010207,
        SpecialASAMR2M = 0x80010208,
        SpecialASAMRK = 0x80010209,
        SpecialASAMRKM = 0x8001020A,
        SpecialASASimulation = 0x8001020B,
        SpecialASASimulationM = 0x8001020C,
        SpecialASASimulationMini = 0x8001020D,
        SpecialASAMMini = 0x8001020E,
        SpecialASAMMiniM = 0x8001020F,
        PPM24 = 0x80010210,
        PPM24M = 0x80010211,
        PPM24Aux = 0x80010212,
        PPM24AuxM = 0x80010213,
        PUSi10 = 0x80010214,
        PUSi10M = 0x80010215,
        PU_D_H = 0x80010216,
        PU_D_H_M = 0x80010217,
        PU_G = 0x80010218,
        PU_HS_M8_L = 0x80010219,
        PU_HS_M8_MS = 0x8001021A,
        PU_HS_M8_MSM = 0x8001021B,

        // Device types, short names (UIDT_DEVICE_TYPE_PRIDE): logical masters
        PM = 0x80011001,
        PMPar = 0x80011002,
        PMParMem = 0x80011003,
        IDTe = 0x80011004,
        IDTeM = 0x80011005,
        SpecialASAMR3 = 0x80011006,
        SpecialASAMR3M = 0x80011007,
        SpecialASASimulationMiniM = 0x80011008,
        AM = 0x80011009,
        AMM = 0x8001100A,
        PUM = 0x8001100B,
        PUMM = 0x8001100C,
        PUM_B = 0x8001100D,
        PUM_BM = 0x8001100E,

        // Parameter types looked up in the meta store (UIDT_PARAMT_ENUM)
        Pride_Par_SC = 0x80660001,
        Pride_Var_SC = 0x80660002,
        Par_LAC = 0x80660003,
        Par_BrushlessActuators_Configuration = 0x80660004,
        Defs_Par_MemoryFunction = 0x80660005,
        Defs_Rest_MemoryFunction = 0x80660006,
        Defs_Par_ChairDriveLimitType = 0x80660007,
        Var_ChairDriveLimit = 0x80660008,
        MF_Par_0078 = 0x80660009,
        MF_Var_0078 = 0x8066000A,
        Defs_Par_Generic_EndSwitchesConfiguration = 0x8066000B,
        Pride_Var_EndSwitches = 0x8066000C,
        Defs_Rest_AM_EndSwitches = 0x8066000D,
        Defs_Rest_PB_EndSwitches = 0x8066000E,
        Defs_Rest_AxeOrientationConfiguration_X = 0x8066000F,
        Defs_Rest_AxeOrientationConfiguration_Y = 0x80660010,
        Defs_Rest_AxeOrientationConfiguration_Z = 0x80660011,
        Par_IndicationMessage = 0x80660012,
        Pride_Par_Init_308 = 0x80660013,
        VirtualOutputReferenceEnumType = 0x80660014,

        // Model parameters (UIDT_PARAM_INT32)
        Defs_Par_IsChair4SpeedEnabled = 0x80C90001,

        // Gobex data read over SDO (UIDT_PARAMS_NANOPB, UIDT_MONS_ENUM, UIDT_MONS_HEX)
        GUID_PS_DEVICE_BRANDING = 0x81950001,
        GUID_PS_OEM_INCLUSION_LIST = 0x81950002,
        GUID_PS_SEAT_CONFIGURATION = 0x81950003,        // chosen here (the code reads it through device workers not in the tree): prineNia SeatConfig
        GUID_PS_MIO_MAPPING = 0x81950004,               // chosen here, as above: belviVel MappedIoConfig
        GUID_PS_BATTERY_STATISTIC = 0x81950005,         // chosen here, as above: BatteryStatisticData
        GUID_PS_IR_CONFIGURATION = 0x81950006,          // chosen here, as above: belviVel IRConfiguration
        GUID_PS_NET_TOPOLOGY = 0x81950007,              // chosen here: the system's devices over Bluetooth (BluetoothGobexHandler.ReadTopoDevices)
        PULSE_XL_DETECTION = 0x81A60001,
        CHARGER_ERRORS_HISTORY_DATA = 0x81A80001,

        // Programmer objects (UIDT_PROGRAMMER_OBJECT_ENUM, UIDT_PROGRAMMER_OBJECT_NANOPB)
        GUID_PROG_ACCESS_STATUS = 0x81E10001,
        GUID_PROG_ACTIVE_EXCEPTION_LIST = 0x81E30001
    }
}
