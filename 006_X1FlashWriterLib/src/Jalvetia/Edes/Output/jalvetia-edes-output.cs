namespace Jalvetia.Edes.Output {

    /// <summary>Describes which item was scanned. Used for activation scanning.</summary>
    public enum EScannedItem : uint {
        /// <summary>
        /// The codes are implicit and run from 0 (NONE) to 21 in declaration order. Inserting or
        /// reordering a member shifts every later code, and the codes must match those on the
        /// device. EScannedItemDrive relies on MODE = 10, STEP_2 = 12 and HOME = 13 staying where
        /// they are.
        /// </summary>
        EE_SCI_NONE,
        EE_SCI_UP,
        EE_SCI_UP_RIGHT,
        EE_SCI_RIGHT,
        EE_SCI_RIGHT_DOWN,
        EE_SCI_DOWN,
        EE_SCI_DOWN_LEFT,
        EE_SCI_LEFT,
        EE_SCI_LEFT_UP,
        EE_SCI_MOUSE_CLICK,
        EE_SCI_MODE,
        EE_SCI_EXIT,
        EE_SCI_STEP_2,
        EE_SCI_HOME,
        EE_SCI_ACCEPT,
        EE_SCI_CANCEL,
        EE_SCI_INCREMENT_FIELD_LEFT,
        EE_SCI_INCREMENT_FIELD_MIDDLE,
        EE_SCI_INCREMENT_FIELD_RIGHT,
        EE_SCI_DECREMENT_FIELD_LEFT,
        EE_SCI_DECREMENT_FIELD_MIDDLE,
        EE_SCI_DECREMENT_FIELD_RIGHT,
    }

    /// <summary>Describes which item is scanned during drive control. Same as EScannedItem, but without the events that don't occur during drive control.</summary>
    public enum EScannedItemDrive : uint {
        EE_SCID_NONE,
        EE_SCID_UP,
        EE_SCID_UP_RIGHT,
        EE_SCID_RIGHT,
        EE_SCID_RIGHT_DOWN,
        EE_SCID_DOWN,
        EE_SCID_DOWN_LEFT,
        EE_SCID_LEFT,
        EE_SCID_LEFT_UP,
        /// <summary>
        /// Only the directions 0 to 8 follow on implicitly. MODE, STEP_2 and HOME are pinned to 10,
        /// 12 and 13 so that each code equals the matching EScannedItem value. A cast between the
        /// two enums therefore keeps its meaning. The gaps at 9 (mouse click) and 11 (exit) are the
        /// EScannedItem events that never occur during drive control.
        /// </summary>
        EE_SCID_MODE = 10,
        EE_SCID_STEP_2 = 12,
        EE_SCID_HOME = 13,
    }

    /// <summary>Describes in which context the scanner is currently operating.</summary>
    public enum EScannerContext : uint {
        /// <summary>
        /// Implicit codes 0 to 21 in declaration order. New members must be appended so that the
        /// existing device codes stay unchanged.
        /// </summary>
        EE_SCC_NONE,
        EE_SCC_DRIVE_1,
        EE_SCC_DRIVE_2,
        EE_SCC_DRIVE_3,
        EE_SCC_DRIVE_4,
        EE_SCC_MENU,
        EE_SCC_SEAT,
        EE_SCC_IR,
        EE_SCC_VALUE_CHANGE,
        EE_SCC_TIME_SETTING_2,
        EE_SCC_TIME_SETTING_3,
        EE_SCC_BUTTONS_1_CONFIRM,
        EE_SCC_BUTTONS_1_CANCEL,
        EE_SCC_BUTTONS_2,
        EE_SCC_CLICK_TO_PHONE,
        EE_SCC_SWITCH_CONTROL,
        EE_SCC_MOUSE_MOVE,
        EE_SCC_MOUSE_CLICK,
        EE_SCC_HOME,
        EE_SCC_LOCK,
        EE_SCC_FOUR_DIRECTION,
        EE_SCC_EIGHT_DIRECTION,
    }

    /// <summary>Describes the screen background color.</summary>
    public enum EScreenBackground : uint {
        EE_BACKGROUND_NO,
        EE_BACKGROUND_BLACK,
        EE_BACKGROUND_BLUE,
        EE_BACKGROUND_GREEN,
        EE_BACKGROUND_PINK,
        EE_BACKGROUND_VIOLET,
        EE_BACKGROUND_RED,
    }

    /// <summary>Describes the direction in which an actuator is driven if one function of the seat (tilt, recline or elevate) is driven.  F.ex. ESD_REVERSE:- Recline/Tilt: recline down Elevate: down</summary>
    public enum ESeatActuatorDriveDirection : uint {
        EE_REVERSE,
        EE_FORWARD,
    }

    /// <summary>Describes the available seat functions.</summary>
    public enum ESeatFunction : uint {
        /// <summary>
        /// Implicit codes 0 to 21. ESeatFunctionGen pins its combined members to 20 and 21 to match
        /// this list, and ESeatFunctionQx1 mirrors 0 to 19. Reordering here breaks that
        /// correspondence.
        /// </summary>
        EE_SFCT_UNKNOWN,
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
        EE_SFCT_TILT_COMBINED,
        EE_SFCT_ELEVATE_COMBINED,
    }

    /// <summary>Describes the available generic seat functions.</summary>
    public enum ESeatFunctionGen : uint {
        EE_SFCT_UNKNOWN_GEN,
        EE_SFCT_TILT_GEN,
        /// <summary>
        /// Pinned to 20 so it matches EE_SFCT_TILT_COMBINED in ESeatFunction, which is the
        /// twenty-first member there (0 is UNKNOWN).
        /// </summary>
        EE_SFCT_TILT_COMBINED_GEN = 20,
        /// <summary>
        /// Must stay explicit. Without it, RECLINE_GEN would follow the 20 above and become 21,
        /// colliding with ELEVATE_COMBINED_GEN.
        /// </summary>
        EE_SFCT_RECLINE_GEN = 2,
        EE_SFCT_ELEVATE_GEN = 3,
        /// <summary>
        /// Pinned to 21 to match EE_SFCT_ELEVATE_COMBINED in ESeatFunction.
        /// </summary>
        EE_SFCT_ELEVATE_COMBINED_GEN = 21,
        /// <summary>
        /// Must stay explicit so the sequence restarts after 21. The rest then run 4 to 19 (for
        /// example, MEMORY_1_GEN = 16), giving each name the same code as in ESeatFunction.
        /// </summary>
        EE_SFCT_AFP_ARTICULATION_GEN = 4,
        EE_SFCT_AFP_ELEVATION_GEN,
        EE_SFCT_AFP_GEN,
        EE_SFCT_AFP_ARTICULATION_AND_ELEVATION_GEN,
        EE_SFCT_LEFT_LEG_GEN,
        EE_SFCT_RIGHT_LEG_GEN,
        EE_SFCT_LEGS_GEN,
        EE_SFCT_LEFT_AND_RIGHT_LEG_GEN,
        EE_SFCT_RECLINE_AND_AFP_GEN,
        EE_SFCT_RECLINE_AND_AFP_ARTICULATION_AND_ELEVATION_GEN,
        EE_SFCT_RECLINE_AND_LEGS_GEN,
        EE_SFCT_RECLINE_AND_LEFT_AND_RIGHT_LEG_GEN,
        EE_SFCT_MEMORY_1_GEN,
        EE_SFCT_MEMORY_2_GEN,
        EE_SFCT_MEMORY_3_GEN,
        EE_SFCT_MEMORY_4_GEN,
    }

    /// <summary>Describes the available qx1 seat functions.</summary>
    public enum ESeatFunctionQx1 : uint {
        /// <summary>
        /// Codes 0 to 19 equal the same names in ESeatFunction. The combined tilt and elevate
        /// functions (20, 21) have no QX1 counterpart.
        /// </summary>
        EE_SFCT_UNKNOWN_QX1,
        EE_SFCT_TILT_QX1,
        EE_SFCT_RECLINE_QX1,
        EE_SFCT_ELEVATE_QX1,
        EE_SFCT_AFP_ARTICULATION_QX1,
        EE_SFCT_AFP_ELEVATION_QX1,
        EE_SFCT_AFP_QX1,
        EE_SFCT_AFP_ARTICULATION_AND_ELEVATION_QX1,
        EE_SFCT_LEFT_LEG_QX1,
        EE_SFCT_RIGHT_LEG_QX1,
        EE_SFCT_LEGS_QX1,
        EE_SFCT_LEFT_AND_RIGHT_LEG_QX1,
        EE_SFCT_RECLINE_AND_AFP_QX1,
        EE_SFCT_RECLINE_AND_AFP_ARTICULATION_AND_ELEVATION_QX1,
        EE_SFCT_RECLINE_AND_LEGS_QX1,
        EE_SFCT_RECLINE_AND_LEFT_AND_RIGHT_LEG_QX1,
        EE_SFCT_MEMORY_1_QX1,
        EE_SFCT_MEMORY_2_QX1,
        EE_SFCT_MEMORY_3_QX1,
        EE_SFCT_MEMORY_4_QX1,
    }

    /// <summary>Describes which type of seat restriction shall be used in the vehicle.  Needs to be in sync with ESeatRestrictionActuator.</summary>
    public enum ESeatFunctionRestriction : uint {
        /// <summary>
        /// The first three codes (0 to 2) mean the same as ESeatRestrictionActuator. INHIBIT (3)
        /// has no actuator equivalent, so a value of 3 cannot be cast across.
        /// </summary>
        EE_RESTRICTION_TYPE_FORWARD_RESTRICTED,
        EE_RESTRICTION_TYPE_REVERSE_RESTRICTED,
        EE_RESTRICTION_TYPE_STOP,
        EE_RESTRICTION_TYPE_INHIBIT,
    }

    /// <summary>Describes the available seat memory functions.</summary>
    public enum ESeatMemoryFunctionGeneric : uint {
        /// <summary>
        /// ALL is listed first but valued 12. That is the code right after POSITION_6 (11), because
        /// the positions run 6 to 11.
        /// </summary>
        EE_SMFG_MEMORY_POSITION_ALL = 12,
        /// <summary>
        /// The reset to 6 must stay. Without it, POSITION_1 would follow ALL and become 13.
        /// </summary>
        EE_SMFG_MEMORY_POSITION_1 = 6,
        EE_SMFG_MEMORY_POSITION_2,
        EE_SMFG_MEMORY_POSITION_3,
        EE_SMFG_MEMORY_POSITION_4,
        EE_SMFG_MEMORY_POSITION_5,
        EE_SMFG_MEMORY_POSITION_6,
    }

    /// <summary>Describes the available QX1 seat memory functions.</summary>
    public enum ESeatMemoryFunctionQx1 : uint {
        /// <summary>
        /// ALL is 5, right after SLOT_4. No member has the value 0, so
        /// default(ESeatMemoryFunctionQx1) names no slot.
        /// </summary>
        EE_SMFQ_MEMORY_SLOT_ALL = 5,
        /// <summary>
        /// The reset to 1 must stay. Otherwise the slots would continue from ALL at 6 to 9.
        /// </summary>
        EE_SMFQ_MEMORY_SLOT_1 = 1,
        EE_SMFQ_MEMORY_SLOT_2,
        EE_SMFQ_MEMORY_SLOT_3,
        EE_SMFQ_MEMORY_SLOT_4,
    }

    /// <summary>Describes the seat module switch assignment mapping type.</summary>
    public enum ESeatModuleMapping : uint {
        EE_MAPPING_TYPE_MULTI,
        EE_MAPPING_TYPE_SINGLE,
    }

    /// <summary>Describes the supported types of seat navigation.</summary>
    public enum ESeatNavigation : uint {
        EE_SN_STANDARD,
        EE_SN_ADVANCED,
    }

    /// <summary>Describes the supported types of seat navigation.</summary>
    public enum ESeatNavigationGen : uint {
        EE_SNG_STANDARD,
        EE_SNG_2_WAY,
    }

    /// <summary>Describes which type of actuator restriction shall be used in the vehicle. Needs to be in sync with ESeatFunctionRestriction.</summary>
    public enum ESeatRestrictionActuator : uint {
        /// <summary>
        /// Codes 0 to 2 must stay aligned with the first three members of ESeatFunctionRestriction.
        /// </summary>
        EE_ACTUATOR_RESTRICTION_TYPE_FORWARD_RESTRICTED,
        EE_ACTUATOR_RESTRICTION_TYPE_REVERSE_RESTRICTED,
        EE_ACTUATOR_RESTRICTION_TYPE_STOP,
    }

    /// <summary>Describes the direction of the signal from the input device according to the angle of the chair base.</summary>
    public enum ESeatSwitchThresholdChairBase : uint {
        EE_SSTCB_CHAIR_BASE_ANGLE_GREATER_THAN,
        EE_SSTCB_CHAIR_BASE_ANGLE_LESS_THAN,
    }

    /// <summary>Describes the threshold at which the input from the signal is reported as active.</summary>
    public enum ESeatSwitchTreshold : uint {
        EE_TRESHOLD_EQUAL_GREATER_THAN,
        EE_TRESHOLD_LESS_THAN,
    }

    /// <summary>Describes the switch type of the input device.</summary>
    public enum ESeatSwitchType : uint {
        EE_SWITCH_TYPE_NORMALY_OPEN,
        EE_SWITCH_TYPE_NORMALY_CLOSED,
        EE_SWITCH_TYPE_ANALOG,
    }

    /// <summary>Describes the type of function that will be used to send a selected IR code or USB HID code.</summary>
    public enum ESendCodeDirectly : uint {
        EE_SCD_INACTIVE,
        EE_SCD_LONG,
        EE_SCD_SHORT,
    }

    /// <summary>This enumeration describes the buttons and shortcuts.</summary>
    public enum EShortcut : uint {
        EE_SHORTCUT_DISABLED,
        EE_SHORTCUT_DRIVE_1,
        EE_SHORTCUT_SEAT,
        EE_SHORTCUT_AUX_MENU,
        EE_SHORTCUT_CUSTOM_MIO,
    }

    /// <summary>Describes the signal type of the input device.</summary>
    public enum ESignalType : uint {
        EE_SIGNAL_TYPE_LOW_ACTIVE,
        EE_SIGNAL_TYPE_HIGH_ACTIVE,
    }

    /// <summary>Describes which kind of beep shall be made when SNP switch change state.</summary>
    public enum ESipAndPuffBeepType : uint {
        EE_SIPANDPUFF_BEEP_TYPE_OFF,
        EE_SIPANDPUFF_BEEP_TYPE_CONTINUOUS,
        EE_SIPANDPUFF_BEEP_TYPE_SHORT,
    }

    /// <summary>Describes the dual push change configuration.</summary>
    public enum ESnpModeCommandConfiguration : uint {
        EE_SNP_MCC_DISABLE,
        EE_SNP_MCC_DOUBLE_SIP,
        EE_SNP_MCC_DOUBLE_PUFF,
    }

    /// <summary>Describes the profiles of he Softkey funtioning when Shortcut "Aux-Menu" is selected.</summary>
    public enum ESoftKeyContext : uint {
        EE_SKC_UNDEFINED,
        EE_SKC_DRIVE,
        EE_SKC_SEAT,
        EE_SKC_BLUETOOTH,
        EE_SKC_HOME,
        EE_SKC_AUX_AND_SETTINGS,
        EE_SKC_MOUSE,
        EE_SKC_JOYSTICK,
        EE_SKC_SWITCH_CONTROL,
    }

    /// <summary>Describes the functions of the Softkeys.</summary>
    public enum ESoftKeyFunction : uint {
        /// <summary>
        /// INACTIVE is 0xF, not 0. A zero-initialised or unset value therefore reads as
        /// EE_SKF_SEAT_TILT, not as an inactive key.
        /// </summary>
        EE_SKF_INACTIVE = 0xF,
        EE_SKF_SEAT_TILT = 0x0,
        EE_SKF_SEAT_RECLINE = 0x1,
        EE_SKF_SEAT_ELEVATE = 0x2,
        EE_SKF_SEAT_LEGS = 0x3,
        /// <summary>
        /// Codes 0x0 to 0xE cover the first group. The further seat functions continue from 0x10
        /// upwards, past INACTIVE at 0xF. The members are written out of numeric order, so check
        /// for duplicates before picking a new code.
        /// </summary>
        EE_SKF_SEAT_AFP = 0x10,
        EE_SKF_SEAT_LEFT_LEG = 0x4,
        EE_SKF_SEAT_RIGHT_LEG = 0x5,
        EE_SKF_SEAT_LEFT_AND_RIGHT_LEG = 0x11,
        EE_SKF_SEAT_AFP_ARTICULATION = 0x12,
        EE_SKF_SEAT_AFP_ELEVATION = 0x13,
        EE_SKF_SEAT_AFP_ARTICULATION_AND_ELEVATION = 0x14,
        EE_SKF_SEAT_RECLINE_AND_LEGS = 0x15,
        EE_SKF_SEAT_RECLINE_AND_AFP = 0x16,
        EE_SKF_SEAT_RECLINE_AND_LEFT_LEG_AND_RIGHT_LEG = 0x17,
        EE_SKF_SEAT_RECLINE_AND_AFP_ARTICULATION_AND_AFP_ELEVATION = 0x18,
        EE_SKF_SEAT_CUSTOM_FUNCTION_1 = 0x19,
        EE_SKF_SEAT_CUSTOM_FUNCTION_2 = 0x1A,
        EE_SKF_SPEED_UP = 0x6,
        EE_SKF_SPEED_DOWN = 0x7,
        EE_SKF_LIGHT = 0x8,
        EE_SKF_INDICATOR_LEFT = 0x9,
        EE_SKF_INDICATOR_RIGHT = 0xA,
        EE_SKF_HOME = 0xB,
        EE_SKF_SETTINGS = 0xC,
        EE_SKF_BLUETOOTH = 0xD,
        EE_SKF_SEAT = 0xE,
        /// <summary>
        /// 0x1B is the highest code used here, and it has no counterpart in ESoftKeyFunctionGen.
        /// </summary>
        EE_SKF_PUDDLE_LIGHT_TOGGLE = 0x1B,
    }

    /// <summary>Describes the generic functions of the Softkeys.</summary>
    public enum ESoftKeyFunctionGen : uint {
        /// <summary>
        /// Every code equals the same-named member of ESoftKeyFunction, so a value can be cast
        /// between the two. As there, 0 is SEAT_TILT_GEN, and INACTIVE is 0xF.
        /// </summary>
        EE_SKF_INACTIVE_GEN = 0xF,
        EE_SKF_SEAT_TILT_GEN = 0x0,
        EE_SKF_SEAT_RECLINE_GEN = 0x1,
        EE_SKF_SEAT_ELEVATE_GEN = 0x2,
        EE_SKF_SEAT_LEGS_GEN = 0x3,
        EE_SKF_SEAT_AFP_GEN = 0x10,
        EE_SKF_SEAT_LEFT_LEG_GEN = 0x4,
        EE_SKF_SEAT_RIGHT_LEG_GEN = 0x5,
        EE_SKF_SEAT_LEFT_AND_RIGHT_LEG_GEN = 0x11,
        EE_SKF_SEAT_AFP_ARTICULATION_GEN = 0x12,
        EE_SKF_SEAT_AFP_ELEVATION_GEN = 0x13,
        EE_SKF_SEAT_AFP_ARTICULATION_AND_ELEVATION_GEN = 0x14,
        EE_SKF_SEAT_RECLINE_AND_LEGS_GEN = 0x15,
        EE_SKF_SEAT_RECLINE_AND_AFP_GEN = 0x16,
        EE_SKF_SEAT_RECLINE_AND_LEFT_LEG_AND_RIGHT_LEG_GEN = 0x17,
        EE_SKF_SEAT_RECLINE_AND_AFP_ARTICULATION_AND_AFP_ELEVATION_GEN = 0x18,
        EE_SKF_SEAT_CUSTOM_FUNCTION_1_GEN = 0x19,
        EE_SKF_SEAT_CUSTOM_FUNCTION_2_GEN = 0x1A,
        EE_SKF_SPEED_UP_GEN = 0x6,
        EE_SKF_SPEED_DOWN_GEN = 0x7,
        EE_SKF_LIGHT_GEN = 0x8,
        EE_SKF_INDICATOR_LEFT_GEN = 0x9,
        EE_SKF_INDICATOR_RIGHT_GEN = 0xA,
        EE_SKF_HOME_GEN = 0xB,
        EE_SKF_SETTINGS_GEN = 0xC,
        EE_SKF_BLUETOOTH_GEN = 0xD,
        EE_SKF_SEAT_GEN = 0xE,
    }

    /// <summary>Describes the pre-set softkey setups.</summary>
    public enum ESoftKeySetup : uint {
        EE_SKS_USER,
        EE_SKS_PAGE_1,
        EE_SKS_PAGE_2,
        EE_SKS_PAGE_3,
        EE_SKS_PAGE_4,
        EE_SKS_PAGE_5,
        EE_SKS_DISABLED,
    }

    /// <summary>Describes the speed dial type.</summary>
    public enum ESpeedDialType : uint {
        EE_SDT_PROFILE_SPEED,
        EE_SDT_SPEED_POT,
    }

    /// <summary>Describes the speed pot type.</summary>
    public enum ESpeedPotType : uint {
        EE_SPT_CONTINUOUS,
        EE_SPT_LIMITED_STROKE,
        EE_SPT_CONTINUOUS_FORWARD,
        EE_SPT_CONTINUOUS_REVERSE,
        EE_SPT_DISABLED,
    }

    /// <summary>Describes the global speed setting that the user selected, f.ex. in the control settings menu.</summary>
    public enum ESpeedScale : uint {
        EE_SPEED_SCALE_SLOW,
        EE_SPEED_SCALE_MEDIUM,
        EE_SPEED_SCALE_FAST,
    }

    /// <summary>Describes a command within the CCO start service. Detail can be found in the updated INH Software Update document.</summary>
    public enum EStartmanagerCommand : uint {
        /// <summary>
        /// One continuous sequence from 0 to 9, despite the mixed STARTMANAGER, UPDATERCOMMAND and
        /// OBVONO prefixes. For example, SOFTWAREUPDATE_REQUEST is 3 and REQUEST_BRANDING is 9.
        /// </summary>
        EE_STARTMANAGER_COMMAND_UNKNOWN,
        EE_STARTMANAGER_COMMAND_ABORT,
        EE_STARTMANAGER_COMMAND_APPLICATION_START_INHIBIT,
        EE_UPDATERCOMMAND_SOFTWAREUPDATE_REQUEST,
        EE_UPDATERCOMMAND_SOFTWAREUPDATE_MODE_REQUEST,
        EE_STARTMANAGER_COMMAND_START_TESTSOFTWARE,
        EE_OBVONO_COMMAND_CONFIGURABLE,
        EE_OBVONO_COMMAND_OPERATING,
        EE_OBVONO_COMMAND_REQUEST_POWER_CYCLE,
        EE_STARTMANAGER_COMMAND_REQUEST_BRANDING,
    }

    /// <summary>Describes an object within the CCO start service print/sdo. Detail can be found in the updated INH Software Update document.</summary>
    public enum EStartmanagerObject : uint {
        EE_STARTMANAGER_OBJECT_UNKNOWN,
        EE_STARTMANAGER_OBJECT_STATUS,
        EE_STARTMANAGER_OBJECT_COMMAND,
        EE_STARTMANAGER_OBJECT_DATA,
        EE_STARTMANAGER_OBJECT_DATASIZE,
        EE_STARTMANAGER_OBJECT_TRANSFER_BLOCKSIZE,
    }

    /// <summary>Describes the state of the INH start manager.</summary>
    public enum EStartmanagerState : uint {
        /// <summary>
        /// Codes 0 to 10 in declaration order. UNKNOWN is 0, so it is also the value of a state
        /// that was never set.
        /// </summary>
        EE_STARTMANAGER_STATE_UNKNOWN,
        EE_STARTMANAGER_STATE_IDLE,
        EE_STARTMANAGER_STATE_DOWNLOAD,
        EE_STARTMANAGER_STATE_CRC_CHECK,
        EE_STARTMANAGER_STATE_FINISHED,
        EE_STARTMANAGER_STATE_ABORTED,
        EE_STARTMANAGER_STATE_SKIP,
        EE_STARTMANAGER_STATE_WAIT_BUFFER,
        EE_STARTMANAGER_STATE_BUFFER_READY,
        EE_STARTMANAGER_STATE_WAIT_APP_BUFFER,
        EE_STARTMANAGER_STATE_APP_BUFFER_READY,
    }

    /// <summary>Describes the method used form wake up.</summary>
    public enum EStartupSource : uint {
        /// <summary>
        /// Codes 0 to 22 in declaration order. For example, KEYLINE is 1 and HCS_CHARGER is 22.
        /// </summary>
        EE_STARTUP_SOURCE_UNKNOWN,
        EE_STARTUP_SOURCE_KEYLINE,
        EE_STARTUP_SOURCE_HCQ_SIDLEVER,
        EE_STARTUP_SOURCE_HCQ_ONOFF_JACK,
        EE_STARTUP_SOURCE_HCQ_MODE_JACK,
        EE_STARTUP_SOURCE_HCQ_CHARGER,
        EE_STARTUP_SOURCE_ADQ_ONOFF_BUTTON,
        EE_STARTUP_SOURCE_ADQ_ONOFF_JACK,
        EE_STARTUP_SOURCE_ADQ_MODE_JACK,
        EE_STARTUP_SOURCE_ADQ_CHARGER,
        EE_STARTUP_SOURCE_SCIM_MPI_P6_MODE_ONOFF,
        EE_STARTUP_SOURCE_SAJ_ONOFF_BUTTON,
        EE_STARTUP_SOURCE_SAJ_ONOFF_JACK,
        EE_STARTUP_SOURCE_SAJ_MODE_JACK,
        EE_STARTUP_SOURCE_AC_ONOFF_BUTTON,
        EE_STARTUP_SOURCE_AC_ONOFF_JACK,
        EE_STARTUP_SOURCE_AC_MODE_JACK,
        EE_STARTUP_SOURCE_PB_CHARGER,
        EE_STARTUP_SOURCE_LONG_ON,
        EE_STARTUP_SOURCE_HCS_ONOFF_BUTTON,
        EE_STARTUP_SOURCE_HCS_ONOFF_JACK,
        EE_STARTUP_SOURCE_HCS_MODE_JACK,
        EE_STARTUP_SOURCE_HCS_CHARGER,
    }

    /// <summary>Describes the wake up types of the HCS SAJ.</summary>
    public enum ESystemWakeUpHcSajType : uint {
        EE_SWUHST_MODE,
        EE_SWUHST_LEFT,
        EE_SWUHST_RIGHT,
        EE_SWUHST_LEFT_RIGHT_LEFT,
        EE_SWUHST_RIGHT_LEFT_RIGHT,
    }

    /// <summary>Describes the wake up types of the SNP.</summary>
    public enum ESystemWakeUpSnpType : uint {
        EE_SWUSNPT_LONG_PUFF,
        EE_SWUSNPT_LONG_SIP,
    }

    /// <summary>Describes the wake up types.</summary>
    public enum ESystemWakeUpType : uint {
        EE_SWUT_D_SUB_MODE,
        EE_SWUT_LEFT,
        EE_SWUT_RIGHT,
        EE_SWUT_LEFT_RIGHT_LEFT,
        EE_SWUT_RIGHT_LEFT_RIGHT,
    }

    /// <summary>Describes the definition of the 0 degree tilt angle.</summary>
    public enum ETiltAngleDefinition : uint {
        EE_TAD_0_DEGREE,
        EE_TAD_MINUS_90_DEGREE,
        EE_TAD_90_DEGREE,
        EE_TAD_180_DEGREE,
        /// <summary>
        /// 0x7F marks an undefined definition. It is not the next code after 180 degrees, which is
        /// 3. Codes 4 to 126 are unused.
        /// </summary>
        EE_TAD_DEF_UNDEFINED = 0x7F,
    }

    /// <summary>Describes the direction the angle increases in.</summary>
    public enum ETiltAngleDirection : uint {
        EE_TAD_CLOCKWISE,
        EE_TAD_COUNTERCLOCKWISE,
        /// <summary>
        /// 0x7F marks an undefined direction, as in ETiltAngleDefinition. Codes 2 to 126 are
        /// unused.
        /// </summary>
        EE_TAD_DIR_UNDEFINED = 0x7F,
    }

    /// <summary>Describes possible tilt seat sensor types.</summary>
    public enum ETiltLogicalSensorId_OnHold : uint {
        EE_TLS_UNDEFINED,
        EE_TLS_SEAT_RECLINE,
        EE_TLS_CHAIR_BASE,
    }

    /// <summary>Describes two pressure commands configurations.</summary>
    public enum ETwoPressureCommandConfiguration : uint {
        EE_TPCC_SIP_CONTINUOUS,
        EE_TPCC_PUFF_CONTINUOUS,
        EE_TPCC_SIP_SHORT_CONTINUOUS,
        EE_TPCC_PUFF_SHORT_CONTINUOUS,
    }

    /// <summary>Describes the validity of this object.</summary>
    public enum EValidInvalid : uint {
        /// <summary>
        /// INVALID is 0, so a value that was never set reads as invalid.
        /// </summary>
        EE_VIV_INVALID,
        EE_VIV_VALID,
    }

    /// <summary>Describes the state of the Infinity Hub voltage divider state and therefore the joystick signals.</summary>
    public enum EVoltageDivider : uint {
        /// <summary>
        /// Code 0 is DISABLE_3_3V and code 1 is ENABLE_12V. A default value therefore selects the
        /// 3.3 V setting.
        /// </summary>
        EE_DISABLE_3_3V,
        EE_ENABLE_12V,
    }

    /// <summary>Describes the possible weights.</summary>
    public enum EWeight : uint {
        EE_WEIGHT_LIGHT,
        EE_WEIGHT_MIDDLE,
        EE_WEIGHT_HEAVY,
    }

    /// <summary>Describes the possible weights considered in slope compensation.</summary>
    public enum EWeightCompensation : uint {
        /// <summary>
        /// The four weight bands take codes 0 to 3 in ascending order.
        /// </summary>
        EE_WTC_BELOW_50_KG,
        EE_WTC_50_TO_100_KG,
        EE_WTC_100_TO_150_KG,
        EE_WTC_ABOVE_150_KG,
    }

    /// <summary>Describes the type of the non-sasceptible wheelchair.</summary>
    public enum EWheelchairType : uint {
        EE_WCT_FRONT_WHEEL,
        EE_WCT_MID_WHEEL,
        EE_WCT_REAR_WHEEL,
    }

    /// <summary>Describes the possbile selections of yes and no.</summary>
    public enum EYesNo : uint {
        /// <summary>
        /// NO is 0, so a value that was never set reads as no.
        /// </summary>
        EE_YN_NO,
        EE_YN_YES,
    }
}
