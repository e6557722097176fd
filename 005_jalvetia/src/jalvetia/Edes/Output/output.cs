namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// ELanguageSelectionTypes
    /// </summary>
    public enum ELanguageSelection : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Values run without gaps from 0 to 6, so an unassigned ELanguageSelection reads as
        /// English rather than as an "unset" marker.
        /// </summary>
        EE_LANGUAGE_SELECTION_ENGLISH = 0,
        EE_LANGUAGE_SELECTION_DEUTSCH = 1,
        EE_LANGUAGE_SELECTION_ITALIANO = 2,
        EE_LANGUAGE_SELECTION_FRANCAIS = 3,
        EE_LANGUAGE_SELECTION_ESPANOL = 4,
        EE_LANGUAGE_SELECTION_PORTUGUES = 5,
        EE_LANGUAGE_SELECTION_NORSK = 6
#pragma warning restore CS1591
    }

    /// <summary>
    /// ELatchTypes
    /// </summary>
    public enum ELatchType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The two plus/minus latch types take 2 and 4, between the plain types, so the plain types
        /// sit at 0, 1, 3 and 5 and not in a packed run.
        /// </summary>
        EE_LATCH_TYPE_OFF = 0,
        EE_LATCH_TYPE_CRUISE = 1,
        EE_LATCH_TYPE_CRUISE_PLUS_MINUS = 2,
        EE_LATCH_TYPE_3_STEP = 3,
        EE_LATCH_TYPE_3_STEP_PLUS_MINUS = 4,
        EE_LATCH_TYPE_1_STEP = 5
#pragma warning restore CS1591
    }


    /// <summary>
    /// ELatchTypesFwd
    /// </summary>
    public enum ELatchTypeFwd : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Each member keeps the number of its ELatchType counterpart, so FWD_3_STEP (3) cast
        /// through uint becomes EE_LATCH_TYPE_3_STEP (3). Values 2 and 4, the plus/minus types,
        /// have no forward member.
        /// </summary>
        EE_LATCH_TYPE_FWD_OFF = 0,
        EE_LATCH_TYPE_FWD_CRUISE = 1,
        EE_LATCH_TYPE_FWD_3_STEP = 3,
        EE_LATCH_TYPE_FWD_1_STEP = 5
#pragma warning restore CS1591
    }


    /// <summary>
    /// ELatchTypesRev
    /// </summary>
    public enum ELatchTypeRev : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Only off (0) and one-step (5) exist for reverse, and both match their ELatchType
        /// numbers; any other ELatchType value cast here has no named member.
        /// </summary>
        EE_LATCH_TYPE_REV_OFF = 0,
        EE_LATCH_TYPE_REV_1_STEP = 5
#pragma warning restore CS1591
    }

    /// <summary>
    /// ELightTypes
    /// </summary>
    public enum ELightType : uint
    {
#pragma warning disable CS1591
        EE_LIGHT_TYPE_BULB = 0,
        EE_LIGHT_TYPE_LED = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EListNavigationDirections
    /// </summary>
    public enum EListNavigationDirection : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// INACTIVE is 4, not 0, so a default or zeroed value means SCROLL_UP rather than "no
        /// navigation".
        /// </summary>
        EE_LND_SCROLL_UP = 0,
        EE_LND_BACK_UP = 1,
        EE_LND_SCROLL_DOWN = 2,
        EE_LND_SELECT = 3,
        EE_LND_INACTIVE = 4
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMappingModuleGenTypes
    /// </summary>
    public enum EMappingModulesGen : uint
    {
#pragma warning disable CS1591
        EE_MMO_UNDEFINED_GEN = 0,
        /// <summary>
        /// Every member except UNDEFINED has the top bit set, so its value is above int.MaxValue.
        /// The uint base type is what lets these hex literals compile.
        /// </summary>
        EE_MMO_AM5_GEN = 0x8012000B,
        EE_MMO_AM3_GEN = 0x80120030,
        EE_MMO_AM3L_GEN = 0x80120031,
        EE_MMO_AM2L_GEN = 0x80120018,
        EE_MMO_PB_GEN = 0x80120001
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMappingModuleQx1Types
    /// </summary>
    public enum EMappingModulesQx1 : uint
    {
#pragma warning disable CS1591
        EE_MMO_UNDEFINED_QX1 = 0,
        /// <summary>
        /// The low 16 bits of each member equal those of the same-named EMappingModulesGen member;
        /// only the high half differs. For example, AM3 is 0x0030 in both, with 0x8001 above it
        /// here and 0x8012 there.
        /// </summary>
        EE_MMO_AM5_QX1 = 0x8001000B,
        EE_MMO_AM3_QX1 = 0x80010030,
        EE_MMO_AM3L_QX1 = 0x80010031,
        /// <summary>
        /// AM2 and AM1 appear only in this Qx1 list; EMappingModulesGen has no member with low half
        /// 0x0017 or 0x0016.
        /// </summary>
        EE_MMO_AM2_QX1 = 0x80010017,
        EE_MMO_AM2L_QX1 = 0x80010018,
        EE_MMO_AM1_QX1 = 0x80010016,
        EE_MMO_PB_QX1 = 0x80010001
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMemoryPositions
    /// </summary>
    public enum EMemoryPosition : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Position n is stored as n for n from 1 to 8, and 0 means the feature is off.
        /// </summary>
        EE_MPO_DISABLED = 0,
        EE_MPO_POSITION_1 = 1,
        EE_MPO_POSITION_2 = 2,
        EE_MPO_POSITION_3 = 3,
        EE_MPO_POSITION_4 = 4,
        EE_MPO_POSITION_5 = 5,
        EE_MPO_POSITION_6 = 6,
        EE_MPO_POSITION_7 = 7,
        EE_MPO_POSITION_8 = 8
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMemorySeatingRestrictionType
    /// </summary>
    public enum EMemorySeatingRestrictionType : uint
    {
#pragma warning disable CS1591
        EE_MSRT_DISABLED = 0,      //MemorySeatingRestrictionType: None will be at all times available
        EE_MSRT_ENABLED = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMemorySlot
    /// </summary>
    public enum EMemorySlot : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The numbering is the same as EMemoryPosition, so EE_MPO_POSITION_3 cast through uint
        /// gives EE_MSL_SLOT_3.
        /// </summary>
        EE_MSL_DISABLED = 0,
        EE_MSL_SLOT_1 = 1,
        EE_MSL_SLOT_2 = 2,
        EE_MSL_SLOT_3 = 3,
        EE_MSL_SLOT_4 = 4,
        EE_MSL_SLOT_5 = 5,
        EE_MSL_SLOT_6 = 6,
        EE_MSL_SLOT_7 = 7,
        EE_MSL_SLOT_8 = 8
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMemorySlotTypes
    /// </summary>
    public enum EMemorySlotType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Values 0 to 5 have no gaps, and a zeroed field reads as standard memory seating.
        /// </summary>
        EE_MST_STANDARD_MEMORY_SEATING = 0,
        EE_MST_STANDARD_MEMORY_SEATING_WITH_HOME = 1,
        EE_MST_TWO_STAGE_MEMORY_SEATING = 2,
        EE_MST_TWO_STAGE_MEMORY_SEATING_WITH_HOME = 3,
        EE_MST_TWO_WAY_MEMORY_SEATING = 4,
        EE_MST_HOME_MEMORY_SEAT = 5
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMemorySlotTypesGen
    /// </summary>
    public enum EMemorySlotTypeQx1 : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// TWO_WAY is listed first but is 4. The numbers match EMemorySlotType member for member,
        /// so a default value here is STANDARD (0), not the first line.
        /// </summary>
        EE_MST_TWO_WAY_MEMORY_SEATING_QX1 = 4,
        EE_MST_STANDARD_MEMORY_SEATING_QX1 = 0,
        EE_MST_STANDARD_MEMORY_SEATING_WITH_HOME_QX1 = 1,
        EE_MST_TWO_STAGE_MEMORY_SEATING_QX1 = 2,
        EE_MST_TWO_STAGE_MEMORY_SEATING_WITH_HOME_QX1 = 3,
        EE_MST_HOME_MEMORY_SEAT_QX1 = 5
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMenuEntryPoints
    /// </summary>
    public enum EMenuEntryPoint : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Values 8 and 9 have no member, so SEAT at 10 is the only entry above AUXILIARY (7); a
        /// uint of 8 or 9 still casts but has no name.
        /// </summary>
        EE_MEP_LAST_USED = 0, 
        EE_MEP_HOME = 1, 
        EE_MEP_DRIVE1 = 2, 
        EE_MEP_DRIVE2 = 3, 
        EE_MEP_DRIVE3 = 4, 
        EE_MEP_DRIVE4 = 5, 
        EE_MEP_INPUT_DEVICE_SELECTION = 6, 
        EE_MEP_AUXILIARY = 7, 
        EE_MEP_SEAT = 10
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMenuEntryPointGen
    /// </summary>
    public enum EMenuEntryPointLe : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Each Le member reuses the EMenuEntryPoint number of the same name. HOME (1),
        /// INPUT_DEVICE_SELECTION (6) and AUXILIARY (7) have no Le member.
        /// </summary>
        EE_MEP_LAST_USED_LE = 0,
        EE_MEP_DRIVE1_LE = 2,
        EE_MEP_DRIVE2_LE = 3,
        EE_MEP_DRIVE3_LE = 4,
        EE_MEP_DRIVE4_LE = 5,
        EE_MEP_SEAT_LE = 10
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMenuNavigationMode
    /// </summary>
    public enum EMenuNavigationMode : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// MANUAL is 0, so an unassigned navigation mode is manual.
        /// </summary>
        EE_MNM_MANUAL = 0,
        EE_MNM_AUTO_REPEAT = 1,
        EE_MNM_AUTO_CHANGE = 2
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMetricSystems
    /// </summary>
    public enum EMetricSystem : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// US is 0, so an unassigned value selects the US system.
        /// </summary>
        EE_METRIC_SYSTEM_US = 0,
        EE_METRIC_SYSTEM_EU = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMileageIndicatorTypes
    /// </summary>
    public enum EMileageIndicatorType : uint
    {
#pragma warning disable CS1591
        EE_MILEAGE_INDICATOR_TRIP_METER = 0,
        EE_MILEAGE_INDICATOR_ODO_METER = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EModeJackCommandTypes
    /// </summary>
    public enum EModeJackCommandType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// From SLEEP onward these numbers are one lower than in EOnOffJackCommandType, which
        /// inserts POWER_OFF at 3. For example, HOME is 4 here, and a raw 4 read as
        /// EOnOffJackCommandType is SLEEP.
        /// </summary>
        EE_MJCT_PROFILE_CHANGE = 0,
        EE_MJCT_MODE_SHORTCUT = 1,
        EE_MJCT_TOGGLE = 2,
        EE_MJCT_SLEEP = 3,
        EE_MJCT_HOME = 4,
        EE_MJCT_INACTIVE = 5,
        EE_MJCT_ENTER_LOCK = 6
#pragma warning restore CS1591
    }


    /// <summary>
    /// EModeJackCommandTypesHcs
    /// </summary>
    public enum EModeJackCommandTypeHcs : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Numbers match EModeJackCommandType, with MODE_HCS taking 0 where that type has
        /// PROFILE_CHANGE. TOGGLE (2) and SLEEP (3) have no Hcs member.
        /// </summary>
        EE_MJCT_MODE_HCS = 0,
        EE_MJCT_MODE_SHORTCUT_HCS = 1,
        EE_MJCT_HOME_HCS = 4,
        EE_MJCT_INACTIVE_HCS = 5,
        EE_MJCT_ENTER_LOCK_HCS = 6
#pragma warning restore CS1591
    }

    /// <summary>
    /// EModeJackConfigurationType
    /// </summary>
    public enum EModeJackConfigurationType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The EE_MJCT_ prefix is also used in EModeJackCommandType. C# scopes member names to
        /// their enum, so the two types must be qualified and do not clash.
        /// </summary>
        EE_MJCT_JACK_CONFIGURATION = 0,
        EE_MJCT_MAPPED_IO = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EModuleMountingOrientations
    /// </summary>
    public enum EModuleMountingOrientation : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// UNDEFINED is 0, so an orientation that was never set is distinguishable from all six
        /// directions, 1 to 6.
        /// </summary>
        EE_MMO_UNDEFINED = 0,
        EE_MMO_UP = 1,
        EE_MMO_DOWN = 2,
        EE_MMO_LEFT = 3,
        EE_MMO_RIGHT = 4,
        EE_MMO_FORWARD = 5,
        EE_MMO_REVERSE = 6
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMouseClicks
    /// </summary>
    public enum EMouseClicks : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Values 0 to 15 have no gaps; the KEY members take 11 to 14, and DWELL is 15.
        /// </summary>
        EE_MC_SWITCHES = 0,
        EE_MC_BASE_TOGGLE = 1,
        EE_MC_BASE_AUTO = 2,
        EE_MC_BASE_HOLD = 3,
        EE_MC_MODE_TOGGLE = 4,
        EE_MC_MODE_AUTO = 5,
        EE_MC_MODE_HOLD = 6,
        EE_MC_DOUBLE_LEFT_TOGGLE = 7,
        EE_MC_DOUBLE_RIGHT_TOGGLE = 8,
        EE_MC_DOUBLE_LEFT_AUTO = 9,
        EE_MC_DOUBLE_RIGHT_AUTO = 10,
        EE_MC_KEY_TOGGLE = 11,
        EE_MC_KEY_AUTO = 12,
        EE_MC_KEY_HOLD = 13,
        EE_MC_KEYS = 14,
        EE_MC_DWELL = 15
#pragma warning restore CS1591
    }


    /// <summary>
    /// EMouseClicksGen
    /// </summary>
    public enum EMouseClicksGen : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Members keep the EMouseClicks numbers, so DWELL_GEN stays at 15. The four KEY values, 11
        /// to 14, have no Gen member and would cast to unnamed values.
        /// </summary>
        EE_MC_SWITCHES_GEN = 0,
        EE_MC_BASE_TOGGLE_GEN = 1,
        EE_MC_BASE_AUTO_GEN = 2,
        EE_MC_BASE_HOLD_GEN = 3,
        EE_MC_MODE_TOGGLE_GEN = 4,
        EE_MC_MODE_AUTO_GEN = 5,
        EE_MC_MODE_HOLD_GEN = 6,
        EE_MC_DOUBLE_LEFT_TOGGLE_GEN = 7,
        EE_MC_DOUBLE_RIGHT_TOGGLE_GEN = 8,
        EE_MC_DOUBLE_LEFT_AUTO_GEN = 9,
        EE_MC_DOUBLE_RIGHT_AUTO_GEN = 10,
        EE_MC_DWELL_GEN = 15
#pragma warning restore CS1591
    }

    /// <summary>
    /// EMpiEntryTypes
    /// </summary>
    public enum EMpiEntryType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The joystick axes and center take 0 to 2, ahead of the DIGITAL (3) and ANALOG (4) entry
        /// types.
        /// </summary>
        EE_MPI_JOYSTICK_X = 0,
		EE_MPI_JOYSTICK_Y = 1, 	
		EE_MPI_JOYSTICK_CENTER = 2,
		EE_MPI_DIGITAL = 3, 
		EE_MPI_ANALOG = 4
#pragma warning restore CS1591
    }


    /// <summary>
    /// EExternalDevice
    /// </summary>
    public enum EMpiExternalDevice : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The comma after the last member and the semicolon after the closing brace are both
        /// accepted by C# and change nothing.
        /// </summary>
        EE_EXTDEV_UNKNOWN   = 0,
        EE_EXTDEV_JOYSTICK  = 1,
        EE_EXTDEV_SWITCHES  = 2,
#pragma warning restore CS1591
    };


    /// <summary>
    /// ENavigationProfile
    /// </summary>
    public enum ENavigationProfile : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Although members are not listed in value order, the 52 numbers run from 0 to 51 with no
        /// gaps and no duplicates.
        /// </summary>
        EE_NAVP_NONE = 0,
        EE_NAVP_DRIVE1 = 1,
        EE_NAVP_DRIVE2 = 2,
        EE_NAVP_DRIVE3 = 3,
        EE_NAVP_DRIVE4 = 4,
        /// <summary>
        /// For SEAT1 to SEAT12 the value is the seat number plus 4, so SEAT7 is 11.
        /// </summary>
        EE_NAVP_SEAT1 = 5,
        EE_NAVP_SEAT2 = 6,
        EE_NAVP_SEAT3 = 7,
        EE_NAVP_SEAT4 = 8,
        EE_NAVP_SEAT5 = 9,
        EE_NAVP_SEAT6 = 10,
        EE_NAVP_SEAT7 = 11,
        EE_NAVP_SEAT8 = 12,
        EE_NAVP_SEAT9 = 13,
        EE_NAVP_SEAT10 = 14,
        EE_NAVP_SEAT11 = 15,
        EE_NAVP_SEAT12 = 16,
        /// <summary>
        /// From SEAT13 on, the value is the seat number plus 11, because 17 to 23 are taken by the
        /// non-seat profiles below. SEAT20 is 31, and SEAT40 is 51.
        /// </summary>
        EE_NAVP_SEAT13 = 24,
        EE_NAVP_SEAT14 = 25,
        EE_NAVP_SEAT15 = 26,
        EE_NAVP_SEAT16 = 27,
        EE_NAVP_SEAT17 = 28,
        EE_NAVP_SEAT18 = 29,
        EE_NAVP_SEAT19 = 30,
        EE_NAVP_SEAT20 = 31,
        EE_NAVP_SEAT21 = 32,
        EE_NAVP_SEAT22 = 33,
        EE_NAVP_SEAT23 = 34,
        EE_NAVP_SEAT24 = 35,
        EE_NAVP_SEAT25 = 36,
        EE_NAVP_SEAT26 = 37,
        EE_NAVP_SEAT27 = 38,
        EE_NAVP_SEAT28 = 39,
        EE_NAVP_SEAT29 = 40,
        EE_NAVP_SEAT30 = 41,
        EE_NAVP_SEAT31 = 42,
        EE_NAVP_SEAT32 = 43,
        EE_NAVP_SEAT33 = 44,
        EE_NAVP_SEAT34 = 45,
        EE_NAVP_SEAT35 = 46,
        EE_NAVP_SEAT36 = 47,
        EE_NAVP_SEAT37 = 48,
        EE_NAVP_SEAT38 = 49,
        EE_NAVP_SEAT39 = 50,
        EE_NAVP_SEAT40 = 51,
        /// <summary>
        /// These seven profiles fill 17 to 23, between SEAT12 (16) and SEAT13 (24). Sorting by
        /// value therefore places them in the middle of the seat profiles.
        /// </summary>
        EE_NAVP_HOME = 17,
        EE_NAVP_AUX_AND_SETTINGS = 18,
        EE_NAVP_INPUT_DEVICE_SELECTION = 19,
        EE_NAVP_FIRMWARE_UPDATE = 20,
        EE_NAVP_CLINIC_MODE = 21,
        EE_NAVP_LOCK = 22,
        EE_NAVP_STANDBYSELECT = 23,
#pragma warning restore CS1591
    }

    /// <summary>
    /// ENetworkControlCommand
    /// </summary>
    public enum ENetworkControlCommand : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// UNDEFINED is 0, so a zeroed command is distinct from every node and network action, 1 to
        /// 10.
        /// </summary>
        EE_NMT_UNDEFINED = 0,
        EE_NMT_NODE_START = 1,
        EE_NMT_NODE_STOP = 2,
        EE_NMT_NODE_PREOP = 3,
        EE_NMT_NODE_RESET = 4,
        EE_NMT_COMM_RESET = 5,
        EE_NMT_CONTROL_STANDALONE = 6,
        EE_NMT_CONTROL_STOP_NETWORK_CHECK = 7,
        EE_NMT_CONTROL_CONFIRM_LOST_HEARTBEAT = 8,
        EE_NMT_CONTROL_STORE_LSS_CONFIG = 9,
        EE_NMT_CONTROL_RESET_LSS_CONFIG = 10
#pragma warning restore CS1591
    }

    /// <summary>
    /// ENetworkNotificationCommand
    /// </summary>
    public enum ENetworkNotificationCommand : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// This type shares the EE_NMT_ prefix with ENetworkControlCommand, but the numbers mean
        /// different things. 1 is NODE_START there and ENABLE_LOGICALMASTER here, so a value must
        /// not be cast from one to the other.
        /// </summary>
        EE_NMT_UNKNOWN = 0,
        EE_NMT_ENABLE_LOGICALMASTER = 1,
        EE_NMT_NODELIST_CHANGED = 2,
        EE_NMT_UNCONFIGURED_NODE = 3,
        EE_NMT_DUPLICATED_NODE = 4,
        EE_NMT_LSS_ACTIVE = 5
#pragma warning restore CS1591
    }

    /// <summary>
    /// ENormallyOpenNormallyClosed
    /// </summary>
    public enum ENormallyOpenNormallyClosed : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Normally open is 0, so an unassigned contact setting reads as normally open.
        /// </summary>
        EE_NO_NC_NOPEN = 0,
        EE_NO_NC_NCLOSED = 1
#pragma warning restore CS1591
    }


    /// <summary>
    /// ENotUsed_NotOperatingOnOffRequests
    /// </summary>
    public enum ENotUsed_NotOperatingOnOffRequest : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// UNDEFINED (0) and NONE (1) are separate members, so "never set" and "no request" can be
        /// told apart.
        /// </summary>
        EE_ONOFF_REQUEST_UNDEFINED	= 0,
        EE_ONOFF_REQUEST_NONE	= 1,

        //PRIMARY
        EE_ONOFF_REQUEST_LOW_KEY_LINE	= 2,
        /// <summary>
        /// Each source takes three numbers in ACTIVE, SHORT, LONG order: source k, counted from 0,
        /// starts at 3 + 3k, so mode-module ACTIVE is 12. These differ from EPowerUpReason; for
        /// example, secondary short is 7 here and 4 there.
        /// </summary>
        EE_ONOFF_REQUEST_PRIMARY_ACTIVE	= 3,
        EE_ONOFF_REQUEST_PRIMARY_SHORT	= 4,
        EE_ONOFF_REQUEST_PRIMARY_LONG	= 5,

        //SECONDARY
        EE_ONOFF_REQUEST_SECONDARY_ACTIVE	= 6,
        EE_ONOFF_REQUEST_SECONDARY_SHORT	= 7,
        EE_ONOFF_REQUEST_SECONDARY_LONG	= 8,

        //OO JACK
        EE_ONOFF_REQUEST_JACK_ON_OFF_ACTIVE	= 9,
        EE_ONOFF_REQUEST_JACK_ON_OFF_SHORT	= 10,
        EE_ONOFF_REQUEST_JACK_ON_OFF_LONG	= 11,

        //MODE MODULE
        EE_ONOFF_REQUEST_JACK_MODE_ACTIVE	= 12,
        EE_ONOFF_REQUEST_JACK_MODE_SHORT	= 13,
        EE_ONOFF_REQUEST_JACK_MODE_LONG	= 14,
        
        //BATTERY CHARGER
        EE_ONOFF_REQUEST_CHARGER_DISCONNECTED = 15,

        //BARTRONIC DEVICE
        EE_ONOFF_REQUEST_BB_DEVICE_IO_OPERATING = 101
#pragma warning restore  CS1591
    }

    /// <summary>
    /// EOkErrorUnknown
    /// </summary>
    public enum EOkErrorUnknown : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// UNKNOWN is 0, so a zeroed value is unknown rather than OK or ERROR.
        /// </summary>
        EE_OEU_UNKNOWN = 0,
        EE_OEU_OK = 1,
        EE_OEU_ERROR = 2
#pragma warning restore CS1591
    }

    /// <summary>
    /// EOnOff
    /// </summary>
    public enum EOnOff : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Here OFF is 0 and ON is 1, but EOnOffUnknown uses 1 for OFF and 2 for ON. Casting EOnOff
        /// ON through uint to EOnOffUnknown therefore gives OFF.
        /// </summary>
        EE_OO_OFF	= 0,
        EE_OO_ON	= 1

#pragma warning restore CS1591
    }

    /// <summary>
    /// EOnOffJackCommandTypesLE
    /// </summary>
    public enum EOnOffJackCommandEETypeLe : uint
    {
#pragma warning disable CS1591
		 /// <summary>
		 /// The four members keep EOnOffJackCommandType numbers, with MODE_LE at PROFILE_CHANGE's
		 /// 0. Values 1, 2, 4 and 5 have no Le member.
		 /// </summary>
		 EE_OOJCT_MODE_LE				= 0,	
		 EE_OOJCT_POWER_OFF_LE			= 3,	
		 EE_OOJCT_INACTIVE_LE			= 6,
		 EE_OOJCT_ENTER_LOCK_LE			=7,
		#pragma warning restore CS1591
	}


    /// <summary>
    /// EOnOffJackCommandTypes
    /// </summary>
    public enum EOnOffJackCommandType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// POWER_OFF at 3 pushes SLEEP, HOME, INACTIVE and ENTER_LOCK one above their
        /// EModeJackCommandType values, so the two jack command types cannot be converted by
        /// number.
        /// </summary>
        EE_OOJCT_PROFILE_CHANGE = 0,		// Shortcuts through onboard Onoffjack Map
        EE_OOJCT_MODE_SHORTCUT = 1,			// Shortcuts through onboard Onoffjack Map
        EE_OOJCT_TOGGLE = 2,				// Shortcut to toggle Operating Mode
        EE_OOJCT_POWER_OFF = 3,
        EE_OOJCT_SLEEP = 4,					// Deep Sleep Select
        EE_OOJCT_HOME = 5,
        EE_OOJCT_INACTIVE = 6,
        EE_OOJCT_ENTER_LOCK = 7
#pragma warning restore CS1591
    };


    /// <summary>
    /// EOnOffJackCommandTypesHcs
    /// </summary>
    public enum EOnOffJackCommandTypeHcs : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Numbers follow EOnOffJackCommandType, with MODE_HCS at 0. TOGGLE (2) and SLEEP (4) have
        /// no Hcs member.
        /// </summary>
        EE_OOJCT_MODE_HCS = 0,				// Shortcuts through onboard Onoffjack Map		
        EE_OOJCT_MODE_SHORTCUT_HCS = 1,		// Shortcuts through onboard Onoffjack Map	
        EE_OOJCT_POWER_OFF_HCS = 3,
        EE_OOJCT_HOME_HCS = 5,
        EE_OOJCT_INACTIVE_HCS = 6,
        EE_OOJT_ENTER_LOCK_HCS = 7
#pragma warning restore CS1591
    };

    /// <summary>
    /// EOnOffSwitchTypes
    /// </summary>
    public enum EOnOffSwitchType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// DISABLED is 0, and the emergency-stop variants take 2 to 4 above plain power mode (1).
        /// </summary>
        EE_OOST_DISABLED = 0,
        EE_OOST_POWER_MODE = 1,
        EE_OOST_EMERGENCY_STOP = 2,
        EE_OOST_EMERGENCY_STOP_POWER_MODE = 3,
        EE_OOST_EMERGENCY_STOP_POWER_MODE_TOGGLE = 4
#pragma warning restore CS1591
    }

    /// <summary>
    /// EOnOffUnknown
    /// </summary>
    public enum EOnOffUnknown : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// UNKNOWN is 0, so a value that was never set cannot be mistaken for OFF.
        /// </summary>
        EE_OOU_UNKNOWN = 0,
        EE_OOU_OFF = 1,
        EE_OOU_ON = 2
#pragma warning restore CS1591
    }

    /// <summary>
    /// EOperationMode
    /// </summary>
    public enum EOperationMode : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// SYNCED is 0, so an unassigned value is synced.
        /// </summary>
        EE_OMD_SYNCED = 0,
        EE_OMD_SEQUENTIAL = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EOperationTypes
    /// </summary>
    public enum EOperationType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// TOGGLE is 0, so an unassigned operation type toggles rather than picking a direction.
        /// </summary>
        EE_OPT_TOGGLE = 0,
        EE_OPT_FORWARD = 1,
        EE_OPT_REVERSE = 2
#pragma warning restore CS1591
    }

    /// <summary>
    /// EOutputFunctionTypes
    /// </summary>
    public enum EOutputFunction : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// NONE is 0, so a zeroed value selects neither drive nor seat.
        /// </summary>
        EE_OFCT_NONE = 0, 
        EE_OFCT_DRIVE = 1, 
        EE_OFCT_SEAT = 2
#pragma warning restore CS1591
    }
                                        
    /// <summary>
    /// EOutputFunctionDisableSource
    /// </summary>
    public enum EOutputFunctionDisableSource : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Values 0 to 19 have no gaps, and NONE at 0 is the only member that names no disable
        /// source.
        /// </summary>
        EE_OFDS_NONE = 0,
        EE_OFDS_SYSTEM_STATE = 1,
        EE_OFDS_PROGRAMMER_ACCESS = 2,
        EE_OFDS_DEFLECTED_INPUT_AFTER_LATCH_END = 3,
        EE_OFDS_JACK_SUPERVISION = 4,
        EE_OFDS_MPI_SUPERVISION = 5,
        EE_OFDS_MAPPED_IO_COMMAND = 6,
        EE_OFDS_INVALID_SWITCHED_INPUT_COMBINATION = 7,
        EE_OFDS_INPUT_SELECTION = 8,
        EE_OFDS_SYSTEM_SUPERVISION_ERROR = 9,
        EE_OFDS_CHARGER_INHIBIT = 10,
        EE_OFDS_BUS_VOLTAGE = 11,
        EE_OFDS_PRE_DRIVE_TEST = 12,
        EE_OFDS_ACTIVE_INPUT_DEVICE_NOT_CENTERED = 13,
        EE_OFDS_TEMPERATURE_OUT_OF_RANGE = 14,
        EE_OFDS_OVERVOLTAGE = 15,
        EE_OFDS_UNDERVOLTAGE = 16,
        EE_OFDS_PROPORTIONAL_INPUT_DEVICE_OUT_OF_RANGE = 17,
        EE_OFDS_1_SWITCH_TIMEOUT = 18,
        EE_OFDS_LATCH_ESTOP = 19,
#pragma warning restore CS1591
    }

    /// <summary>
    /// EPopupTypes
    /// </summary>
    public enum EPopupType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// NONE is 0, so a zeroed popup type shows no popup kind.
        /// </summary>
        EE_POPUPTYPE_NONE = 0,
        EE_POPUPTYPE_LOCKERROR = 1,
        EE_POPUPTYPE_INFORMATION = 2,
        EE_POPUPTYPE_REMINDER = 3,
        EE_POPUPTYPE_STOPERROR = 4,
        EE_POPUPTYPE_WARNING = 5,
        EE_POPUPTYPE_SEATING = 6
#pragma warning restore CS1591
    }

    /// <summary>
    /// EPowerUpReasons
    /// </summary>
    public enum EPowerUpReason : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The short/long pairs run in source order: source k, counted from 0, is short at 2 + 2k
        /// and long at 3 + 2k, so the On Off Jack pair is 6 and 7. Members 11, 13 and 14 are still
        /// defined and hold those numbers.
        /// </summary>
        EE_POWER_UP_REASON_UNDEFINED	= 0,
        EE_POWER_UP_REASON_KEY_LINE	= 1,// operation of the low key line
        EE_POWER_UP_REASON_PRIMARY_SHORT	= 2,// short operation of primary device
        EE_POWER_UP_REASON_PRIMARY_LONG	= 3,// long operation of primary device
        EE_POWER_UP_REASON_SECONDARY_SHORT	= 4,// short operation of secondary device
        EE_POWER_UP_REASON_SECONDARY_LONG	= 5,// long operation of secondary device
        EE_POWER_UP_REASON_JACK_ON_OFF_SHORT	= 6,// short operation of On Off Jack device
        EE_POWER_UP_REASON_JACK_ON_OFF_LONG	= 7,// long operation of On Off Jack device
        EE_POWER_UP_REASON_JACK_MODE_SHORT	= 8,// short operation of Mode Jack device
        EE_POWER_UP_REASON_JACK_MODE_LONG	= 9,// long operation of Mode Jack device
        EE_POWER_UP_REASON_CHARGER_CONNECTED = 10,// charger operation
        EE_POWER_UP_REASON_PENDING_OBSOLETE	= 11,
        EE_POWER_UP_REASON_REQUEST_PENDING	= 12,// no onoff request received yet but onoff pending
        EE_POWER_UP_REASON_OBSOLETE_1	= 13,
        EE_POWER_UP_REASON_OBSOLETE_2	= 14,
        EE_POWER_UP_REASON_SV_ERROR	= 15,
        /// <summary>
        /// The pending members follow the same source order at 16 + k, so the On Off Jack pending
        /// value is 18, matching its short/long pair 6 and 7.
        /// </summary>
        EE_POWER_UP_REASON_PRIMARY_PENDING	= 16,// active state of primary device
        EE_POWER_UP_REASON_SECONDARY_PENDING	= 17,// active state of secondary device
        EE_POWER_UP_REASON_JACK_ON_OFF_PENDING	= 18,// active state of On Off Jack device
        EE_POWER_UP_REASON_JACK_MODE_PENDING	= 19,
#pragma warning restore CS1591
    }

    /// <summary>
    /// EPredefinedScanOrder
    /// </summary>
    public enum EPredefinedScanOrder : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The value packs three choices. Add 4 for 2-step, add 2 for 8 directions, and add 1 for
        /// counter-clockwise. For example, 5 = 4 + 0 + 1 is 2-step, 4-direction, counter-clockwise.
        /// </summary>
        EE_PSO_1_STEP_4_DIRECTION_CLOCKWISE	= 0,
        EE_PSO_1_STEP_4_DIRECTION_COUNTER_CLOCKWISE	= 1,
        EE_PSO_1_STEP_8_DIRECTION_CLOCKWISE	= 2,
        EE_PSO_1_STEP_8_DIRECTION_COUNTER_CLOCKWISE	= 3,
        EE_PSO_2_STEP_4_DIRECTION_CLOCKWISE	=4,
        EE_PSO_2_STEP_4_DIRECTION_COUNTER_CLOCKWISE	= 5,
        EE_PSO_2_STEP_8_DIRECTION_CLOCKWISE	= 6,
        EE_PSO_2_STEP_8_DIRECTION_COUNTER_CLOCKWISE = 7
#pragma warning restore CS1591
    }

    /// <summary>
    /// EPredefinedScanOrderGen
    /// </summary>
    public enum EPredefinedScanOrderGen : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The Gen values 0 to 3 follow the same pattern without the step bit: add 2 for 8
        /// directions and 1 for counter-clockwise. They match the 1-step numbers of
        /// EPredefinedScanOrder.
        /// </summary>
        EE_PSO_GEN_4_DIRECTION_CLOCKWISE = 0,
        EE_PSO_GEN_4_DIRECTION_COUNTER_CLOCKWISE = 1,
        EE_PSO_GEN_8_DIRECTION_CLOCKWISE = 2,
        EE_PSO_GEN_8_DIRECTION_COUNTER_CLOCKWISE = 3
#pragma warning restore CS1591
    }

    /// <summary>
    /// EPressure
    /// </summary>
    public enum EPressure : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The stored value is an index, not the number in the name: PRESSURE_2 is 0 and PRESSURE_4
        /// is 1.
        /// </summary>
        EE_PRESSURE_2 = 0,
        EE_PRESSURE_4 = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileAllModes
    /// </summary>
    public enum EProfileAllModes : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The modes take 0 to 6 with no gaps, and DISABLED is 0.
        /// </summary>
        EE_PAM_DISABLED = 0,
        EE_PAM_INDOOR_SLOW = 1,
        EE_PAM_INDOOR_MODERATE = 2,
        EE_PAM_OUTDOOR_MODERATE = 3,
        EE_PAM_OUTDOOR_FAST = 4,
        EE_PAM_SEAT = 5,
        EE_PAM_AUXILIARY = 6
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileAttendantModes
    /// </summary>
    public enum EProfileAttendantModes : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Each member keeps its EProfileAllModes number. The outdoor modes (3 and 4) have no
        /// attendant member.
        /// </summary>
        EE_PACM_DISABLED = 0,
        EE_PACM_INDOOR_SLOW = 1,
        EE_PACM_INDOOR_MODERATE = 2,
        EE_PACM_SEAT = 5,
        EE_PACM_AUXILIARY = 6
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileDisplayOrderFour
    /// </summary>
    public enum EProfileDisplayOrderFour : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Positions 1 to 4 are stored as 0 to 3, and DISABLE is 4, one past the last position. A
        /// zeroed value therefore means first position, not disabled.
        /// </summary>
        EE_PROFILE_DISPLAY_ORDER_FOUR_1 = 0,
        EE_PROFILE_DISPLAY_ORDER_FOUR_2 = 1,
        EE_PROFILE_DISPLAY_ORDER_FOUR_3 = 2,
        EE_PROFILE_DISPLAY_ORDER_FOUR_4 = 3,
        EE_PROFILE_DISPLAY_ORDER_FOUR_DISABLE = 4
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileDisplayOrderTwo
    /// </summary>
    public enum EProfileDisplayOrderTwo : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Positions 1 and 2 are stored as 0 and 1, with DISABLE at 2, so zero again means first
        /// position.
        /// </summary>
        EE_PROFILE_DISPLAY_ORDER_TWO_1 = 0,
        EE_PROFILE_DISPLAY_ORDER_TWO_2 = 1,
        EE_PROFILE_DISPLAY_ORDER_TWO_DISABLE = 2
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileGroupType
    /// </summary>
    public enum EProfileGroupType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The value is not the count in the name: TWO is 0 and FOUR is 1.
        /// </summary>
        EE_PGT_TWO = 0,
        EE_PGT_FOUR = 1
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileIcon
    /// </summary>
    public enum EProfileIcon : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The six icons take 0 to 5, so a zeroed value is the green circle.
        /// </summary>
        EE_PI_GREEN_CIRCLE = 0,
        EE_PI_PURPLE_PENTAGON = 1,
        EE_PI_WHITE_SQUARE = 2,
        EE_PI_RED_TRIANGLE = 3,
        EE_PI_BLUE_CROSS = 4,
        EE_PI_YELLOW_STAR = 5
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileLabelTypes
    /// </summary>
    public enum EProfileLabelType : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// NUMBER is 0, so an unassigned label type shows a number.
        /// </summary>
        EE_PLT_NUMBER = 0,
        EE_PLT_TEXT = 1,
        EE_PLT_ICON = 2,
        EE_PLT_SYMBOL = 3
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileLabelTypesGen
    /// </summary>
    public enum EProfileLabelTypeGen : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// The numbers match EProfileLabelType. TEXT (1) has no Gen member, so a 1 cast here has no
        /// name.
        /// </summary>
        EE_PLT_NUMBER_GEN = 0,
        EE_PLT_ICON_GEN = 2,
        EE_PLT_SYMBOL_GEN = 3
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileSpecialModes
    /// </summary>
    public enum EProfileSpecialModes : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// These keep the EProfileAllModes numbers. INDOOR_MODERATE (2) and OUTDOOR_FAST (4) have
        /// no special-mode member.
        /// </summary>
        EE_PSM_DISABLED = 0,
        EE_PSM_INDOOR_SLOW = 1,
        EE_PSM_OUTDOOR_MODERATE = 3,
        EE_PSM_SEAT = 5,
        EE_PSM_AUXILIARY = 6
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProfileText
    /// </summary>
    public enum EProfileText : uint
    {
#pragma warning disable CS1591

        /// <summary>
        /// Texts take 0 to 7 with no gaps, so a zeroed value selects the indoor text.
        /// </summary>
        EE_PT_INDOOR = 0,
        EE_PT_OUTDOOR = 1,
        EE_PT_SLOW = 2,
        EE_PT_FAST = 3,
        EE_PT_SCHOOL = 4,
        EE_PT_WORK = 5,
        EE_PT_RAMP = 6,
        EE_PT_SPORT = 7
#pragma warning restore CS1591

    }

    /// <summary>
    /// EProgrammerAccessCommand
    /// </summary>
    public enum EProgrammerAccessCommand : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Values 5, 6, 8 and 9 have no member. A uint of 5 still casts, and its ToString gives
        /// "5". Command numbers differ from EProgrammerAccessStatus: SET_STATE_NORMAL is 3 while
        /// status NORMAL is 6.
        /// </summary>
        EE_PROGRAMMER_ACCESS_COMMAND_UNDEFINED          = 0,
        EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_SOFTWARE_UPDATE = 1,
        EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_POWER_OFF_CYCLE_REQUIRED = 2,
        EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_NORMAL   = 3,
        EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_DRIVE_INHIBIT = 4,
        EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_OUTPUT_INHIBIT = 7,
        EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE = 10,
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProgrammerAccessStatus
    /// </summary>
    public enum EProgrammerAccessStatus : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Status values 0 to 17 have no gaps, and INIT is 0. Each WAIT_FOR state has its own
        /// number with no fixed offset from its target: WAIT_FOR_DRIVE_INHIBITED is 7 against
        /// DRIVE_INHIBITED at 5, and WAIT_FOR_CONFIGURABLE is 9 against CONFIGURABLE at 1.
        /// </summary>
        EE_PROGRAMMER_ACCESS_STATUS_INIT                = 0,
        EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE        = 1,
        EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE = 2,
        EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_POWER_CYCLE = 3,
        EE_PROGRAMMER_ACCESS_STATUS_OUTPUT_INHIBITED    = 4,
        EE_PROGRAMMER_ACCESS_STATUS_DRIVE_INHIBITED     = 5,  
        EE_PROGRAMMER_ACCESS_STATUS_NORMAL              = 6,
        EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_DRIVE_INHIBITED = 7,
        EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_OUTPUT_INHIBITED = 8,
        EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_CONFIGURABLE = 9,
        EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_SOFTWARE_UPDATE = 10,
        EE_PROGRAMMER_ACCESS_STATUS_NOT_READY =         11,
        EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_APPLICATION_UPDATE = 12,
        EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_LIFE_OPERATION = 13,
        EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_NORMAL = 14,
        EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_NORMAL_INHIBITED = 15,
        EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_CONFIGURABLE = 16,
        EE_PROGRAMMER_ACCESS_STATUS_MANUFACTURING_TEST_EXTERNAL = 17,
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProgrammerAuthenticationCommand
    /// </summary>
    public enum EProgrammerAuthenticationCommand : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// UNDEFINED is 0, so a zeroed command requests no authentication action.
        /// </summary>
        EE_PROGRAMMER_AUTHENTICATION_COMMAND_UNDEFINED              = 0,
        EE_PROGRAMMER_AUTHENTICATION_COMMAND_UNSUBSCRIBE            = 1,
        EE_PROGRAMMER_AUTHENTICATION_COMMAND_RETRY                  = 2,
        EE_PROGRAMMER_AUTHENTICATION_COMMAND_DISABLE_AUTHENTICATION_TIMEOUT = 3,
#pragma warning restore CS1591
    }

    /// <summary>
    /// EProgrammerAuthenticationStatus
    /// </summary>
    public enum EProgrammerAuthenticationStatus : uint
    {
#pragma warning disable CS1591
        /// <summary>
        /// Statuses take 0 to 6 with no gaps, and UNDEFINED at 0 is what an unassigned status
        /// holds.
        /// </summary>
        EE_PROGRAMMER_AUTHENTICATION_STATUS_UNDEFINED               = 0,
        EE_PROGRAMMER_AUTHENTICATION_STATUS_NOT_READY               = 1,
        EE_PROGRAMMER_AUTHENTICATION_STATUS_READY_FOR_AUTHENTICATION = 2,
        EE_PROGRAMMER_AUTHENTICATION_STATUS_CHALLENGE_READY         = 3,
        EE_PROGRAMMER_AUTHENTICATION_STATUS_AUTHENTICATED           = 4,
        EE_PROGRAMMER_AUTHENTICATION_STATUS_AUTHENTICATION_FAILED   = 5,
        EE_PROGRAMMER_AUTHENTICATION_STATUS_WAIT_FOR_USER_ENTRY     = 6,
#pragma warning restore CS1591
    }
}
