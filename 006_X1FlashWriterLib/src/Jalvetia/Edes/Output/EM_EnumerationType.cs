/*
 * Declares uint-backed enumerations for configuration choices in this namespace. Master enums such
 * as EInputConfiguration, EInputDeviceSelection, ELanguage, ELatchType and EIrNavigation number
 * their members implicitly from 0, in declaration order. Subset enums such as
 * EInputConfigurationScim or ELatchTypeFwd define each member as a master member cast to uint. A
 * subset value is therefore the same number as its master, and the two convert into each other by
 * casting through uint. Because master numbering is positional, a raw number cast to one of these
 * types keeps its meaning only while the master order stays unchanged.
 */
namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Value 0 is EE_ISA_UNDEFINED. The other 24 members are every ordered pair of two different
    /// axes from X, Y and Z, each axis with POS or NEG, numbered 1 to 24. Members are grouped by
    /// their first term in the order XPOS, XNEG, YPOS, YNEG, ZPOS, ZNEG, four per group. So value =
    /// 1 + 4 × group index + the position of the second term among its four choices. For example,
    /// EE_ISA_YPOS_ZNEG is 1 + 4×2 + 3 = 12.
    /// </summary>
    public enum EInclinationSensorAxis : uint
    {
        EE_ISA_UNDEFINED
        , EE_ISA_XPOS_YPOS
        , EE_ISA_XPOS_YNEG
        , EE_ISA_XPOS_ZPOS
        , EE_ISA_XPOS_ZNEG
        , EE_ISA_XNEG_YPOS
        , EE_ISA_XNEG_YNEG
        , EE_ISA_XNEG_ZPOS
        , EE_ISA_XNEG_ZNEG
        , EE_ISA_YPOS_XPOS
        , EE_ISA_YPOS_XNEG
        , EE_ISA_YPOS_ZPOS
        , EE_ISA_YPOS_ZNEG
        , EE_ISA_YNEG_XPOS
        , EE_ISA_YNEG_XNEG
        , EE_ISA_YNEG_ZPOS
        , EE_ISA_YNEG_ZNEG
        , EE_ISA_ZPOS_XPOS
        , EE_ISA_ZPOS_XNEG
        , EE_ISA_ZPOS_YPOS
        , EE_ISA_ZPOS_YNEG
        , EE_ISA_ZNEG_XPOS
        , EE_ISA_ZNEG_XNEG
        , EE_ISA_ZNEG_YPOS
        , EE_ISA_ZNEG_YNEG
    }

    /// <summary>
    /// Values run from 0 to 63 by position. HC takes 1–4, SCIM 5–23, AC 24 and AD 25–43. SAJ takes
    /// 44–47, the AD/SCIM two-switch and two-direction entries take 48–56, and the system,
    /// no-device and SPM entries take 57–63. Every subset enum, including EInputConfigurationSpm,
    /// takes its numbers from here. Inserting or removing a member shifts every later value, while
    /// appending after EE_SPM_SWITCHED_FOUR_PRESSURE (63) leaves existing numbers unchanged.
    /// </summary>
    public enum EInputConfiguration : uint
    {
        /// <summary>
        /// Being first gives this member 0, which is also the value of a default-initialized
        /// EInputConfiguration.
        /// </summary>
        EE_INPUT_CONFIGURATION_UNKNOWN				// Keep all unknown devices at the beginning of the list for easier compare to analog input devices
        , EE_HC_PROPORTIONAL_JOYSTICK                
        , EE_HC_SWITCHED_JOYSTICK                    
        , EE_HC_3WAY_PROPORTIONAL_JOYSTICK           
        , EE_HC_3WAY_SWITCHED_JOYSTICK               
        , EE_SCIM_PROPORTIONAL_COMPACT_JOYSTICK      
        , EE_SCIM_SWITCHED_COMPACT_JOYSTICK          
        , EE_SCIM_3WAY_PROPORTIONAL_COMPACT_JOYSTICK 
        , EE_SCIM_3WAY_SWITCHED_COMPACT_JOYSTICK     
        , EE_SCIM_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK
        , EE_SCIM_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK    
        , EE_SCIM_PROPORTIONAL_MINI_JOYSTICK         
        , EE_SCIM_SWITCHED_MINI_JOYSTICK             
        , EE_SCIM_3WAY_PROPORTIONAL_MINI_JOYSTICK	 
        , EE_SCIM_3WAY_SWITCHED_MINI_JOYSTICK        
        , EE_SCIM_3WAY_PROPORTIONAL_HEAD_MINI_JOYSTICK
        , EE_SCIM_3WAY_SWITCHED_HEAD_MINI_JOYSTICK    
        , EE_SCIM_2SWITCH_TASH                       
        , EE_SCIM_3SWITCH_TASH                       
        , EE_SCIM_4SWITCH_TASH                       
        , EE_SCIM_5SWITCH_TASH                       
        , EE_SCIM_3SWITCH_HEAD_ARRAY                 
        , EE_SCIM_4SWITCH_HEAD_ARRAY                 
        , EE_SCIM_5SWITCH_HEAD_ARRAY                 
        , EE_AC_PROPORTIONAL_JOYSTICK                
        , EE_AD_PROPORTIONAL_COMPACT_JOYSTICK        
        , EE_AD_SWITCHED_COMPACT_JOYSTICK            
        , EE_AD_3WAY_PROPORTIONAL_COMPACT_JOYSTICK   
        , EE_AD_3WAY_SWITCHED_COMPACT_JOYSTICK       
        , EE_AD_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK	// AD Hub 3-way Proportional Head Compact Joystick path
        , EE_AD_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK  
        , EE_AD_PROPORTIONAL_MINI_JOYSTICK
        , EE_AD_SWITCHED_MINI_JOYSTICK               
        , EE_AD_3WAY_PROPORTIONAL_MINI_JOYSTICK      
        , EE_AD_3WAY_SWITCHED_MINI_JOYSTICK          
        , EE_AD_3WAY_PROPORTIONAL_HEAD_MINI_JOYSTICK  
        , EE_AD_3WAY_SWITCHED_HEAD_MINI_JOYSTICK      
        , EE_AD_2SWITCH_TASH                         
        , EE_AD_3SWITCH_TASH                         
        , EE_AD_4SWITCH_TASH                         
        , EE_AD_5SWITCH_TASH                         
        , EE_AD_3SWITCH_HEAD_ARRAY                  
        , EE_AD_4SWITCH_HEAD_ARRAY                   
        , EE_AD_5SWITCH_HEAD_ARRAY                   
        , EE_SAJ_PROPORTIONAL_JOYSTICK               
        , EE_SAJ_SWITCHED_JOYSTICK                   
        , EE_SAJ_3WAY_PROPORTIONAL_JOYSTICK          
        , EE_SAJ_3WAY_SWITCHED_JOYSTICK              
        , EE_AD_2SWITCH_HEAD_ARRAY                   
        , EE_SCIM_2SWITCH_HEAD_ARRAY                 
        , EE_AD_TWO_DIRECTION_HEAD_JOYSTICK          
        , EE_SCIM_TWO_DIRECTION_HEAD_JOYSTICK        
        , EE_AD_NOT_USED_52							// Not used
        , EE_SCIM_TWO_DIRECTION_PROPORTIONAL_HEAD_JOYSTICK
        , EE_AD_TWO_DIRECTION_PROPORTIONAL_HEAD_JOYSTICK  
        , EE_SCIM_TWO_DIRECTION_SWITCHED_HEAD_JOYSTICK    
        , EE_AD_TWO_DIRECTION_SWITCHED_HEAD_JOYSTICK      
        , EE_SYSTEM_FALLBACK_WITH_OUT_MPI_SUPPORT		// All devices with System Fall Back support should be kept here
        , EE_AD_NO_MPI_DEVICE_CONNECTED
        , EE_SCIM_NO_MPI_DEVICE_CONNECTED
        , EE_SYSTEM_1SWITCH_SCANNER
        , EE_SYSTEM_INPUT_SELECTION
        , EE_SPM_SWITCHED_TWO_PRESSURE
        , EE_SPM_SWITCHED_FOUR_PRESSURE
    }

    /// <summary>
    /// Holds the SCIM entries as their master numbers: 59 for no device, 5–11 and 13 for joysticks,
    /// and 17–23 for TASH and head-array inputs. Master values 12, 14, 15, 16, 49, 51, 53 and 55
    /// have no member here. Casting one of them to this type gives an unnamed value, not an error.
    /// </summary>
    public enum EInputConfigurationScim : uint
	{
		/// <summary>
		/// The first member is 59, not 0, so member order does not follow numeric order, and a
		/// default-initialized field of this type holds 0, which names no member.
		/// </summary>
		EE_SCIM_NO_MPI_DEVICE_CONNECTED_SCIM = (uint)EInputConfiguration.EE_SCIM_NO_MPI_DEVICE_CONNECTED
		, EE_SCIM_PROPORTIONAL_COMPACT_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_PROPORTIONAL_COMPACT_JOYSTICK
		, EE_SCIM_SWITCHED_COMPACT_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_SWITCHED_COMPACT_JOYSTICK
		, EE_SCIM_3WAY_PROPORTIONAL_COMPACT_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_3WAY_PROPORTIONAL_COMPACT_JOYSTICK
		, EE_SCIM_3WAY_SWITCHED_COMPACT_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_3WAY_SWITCHED_COMPACT_JOYSTICK
		, EE_SCIM_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK
		, EE_SCIM_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK
		, EE_SCIM_PROPORTIONAL_MINI_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_PROPORTIONAL_MINI_JOYSTICK
		, EE_SCIM_3WAY_PROPORTIONAL_MINI_JOYSTICK_SCIM = (uint)EInputConfiguration.EE_SCIM_3WAY_PROPORTIONAL_MINI_JOYSTICK
		
		, EE_SCIM_2SWITCH_TASH_SCIM = (uint)EInputConfiguration.EE_SCIM_2SWITCH_TASH
		, EE_SCIM_3SWITCH_TASH_SCIM = (uint)EInputConfiguration.EE_SCIM_3SWITCH_TASH
		, EE_SCIM_4SWITCH_TASH_SCIM = (uint)EInputConfiguration.EE_SCIM_4SWITCH_TASH
		, EE_SCIM_5SWITCH_TASH_SCIM = (uint)EInputConfiguration.EE_SCIM_5SWITCH_TASH
		, EE_SCIM_3SWITCH_HEAD_ARRAY_SCIM = (uint)EInputConfiguration.EE_SCIM_3SWITCH_HEAD_ARRAY
		, EE_SCIM_4SWITCH_HEAD_ARRAY_SCIM = (uint)EInputConfiguration.EE_SCIM_4SWITCH_HEAD_ARRAY
		, EE_SCIM_5SWITCH_HEAD_ARRAY_SCIM = (uint)EInputConfiguration.EE_SCIM_5SWITCH_HEAD_ARRAY
	}

	/// <summary>
	/// Mirrors the SCIM subset with AD numbers: 58 for no device, 25–31 and 33 for joysticks, and
	/// 37–43 for TASH and head-array inputs. Master values 32, 34–36, 48, 50, 52, 54 and 56 are
	/// left out.
	/// </summary>
	public enum EInputConfigurationAd : uint
	{
		EE_AD_NO_MPI_DEVICE_CONNECTED_AD = (uint)EInputConfiguration.EE_AD_NO_MPI_DEVICE_CONNECTED
		, EE_AD_PROPORTIONAL_COMPACT_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_PROPORTIONAL_COMPACT_JOYSTICK
		, EE_AD_SWITCHED_COMPACT_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_SWITCHED_COMPACT_JOYSTICK
		, EE_AD_3WAY_PROPORTIONAL_COMPACT_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_3WAY_PROPORTIONAL_COMPACT_JOYSTICK
		, EE_AD_3WAY_SWITCHED_COMPACT_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_3WAY_SWITCHED_COMPACT_JOYSTICK
		, EE_AD_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_3WAY_PROPORTIONAL_HEAD_COMPACT_JOYSTICK
		, EE_AD_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_3WAY_SWITCHED_HEAD_COMPACT_JOYSTICK	// AD Hub 3-way Switched Head Compact Joystick path
		, EE_AD_PROPORTIONAL_MINI_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_PROPORTIONAL_MINI_JOYSTICK
		, EE_AD_3WAY_PROPORTIONAL_MINI_JOYSTICK_AD = (uint)EInputConfiguration.EE_AD_3WAY_PROPORTIONAL_MINI_JOYSTICK

		, EE_AD_2SWITCH_TASH_AD = (uint)EInputConfiguration.EE_AD_2SWITCH_TASH
		, EE_AD_3SWITCH_TASH_AD = (uint)EInputConfiguration.EE_AD_3SWITCH_TASH
		, EE_AD_4SWITCH_TASH_AD = (uint)EInputConfiguration.EE_AD_4SWITCH_TASH
		, EE_AD_5SWITCH_TASH_AD = (uint)EInputConfiguration.EE_AD_5SWITCH_TASH
		, EE_AD_3SWITCH_HEAD_ARRAY_AD = (uint)EInputConfiguration.EE_AD_3SWITCH_HEAD_ARRAY
		, EE_AD_4SWITCH_HEAD_ARRAY_AD = (uint)EInputConfiguration.EE_AD_4SWITCH_HEAD_ARRAY
		, EE_AD_5SWITCH_HEAD_ARRAY_AD = (uint)EInputConfiguration.EE_AD_5SWITCH_HEAD_ARRAY
	}

	/// <summary>
	/// Holds only value 24, so any other number cast to this type is unnamed.
	/// </summary>
	public enum EInputConfigurationAc : uint
	{
		EE_AC_PROPORTIONAL_JOYSTICK_AC = (uint)EInputConfiguration.EE_AC_PROPORTIONAL_JOYSTICK
	}

    /// <summary>
    /// Values 1–4, which are all four HC entries, in master order.
    /// </summary>
    public enum EInputConfigurationHc : uint
	{
		EE_HC_PROPORTIONAL_JOYSTICK_HC = (uint)EInputConfiguration.EE_HC_PROPORTIONAL_JOYSTICK
		,EE_HC_SWITCHED_JOYSTICK_HC = (uint)EInputConfiguration.EE_HC_SWITCHED_JOYSTICK
		, EE_HC_3WAY_PROPORTIONAL_JOYSTICK_HC = (uint)EInputConfiguration.EE_HC_3WAY_PROPORTIONAL_JOYSTICK
		, EE_HC_3WAY_SWITCHED_JOYSTICK_HC = (uint)EInputConfiguration.EE_HC_3WAY_SWITCHED_JOYSTICK
	}

	/// <summary>
	/// Values 44–47, which are all four SAJ entries, in master order.
	/// </summary>
	public enum EInputConfigurationSaj : uint
	{
		EE_SAJ_PROPORTIONAL_JOYSTICK_SAJ = (uint)EInputConfiguration.EE_SAJ_PROPORTIONAL_JOYSTICK
		,EE_SAJ_SWITCHED_JOYSTICK_SAJ = (uint)EInputConfiguration.EE_SAJ_SWITCHED_JOYSTICK
		,EE_SAJ_3WAY_PROPORTIONAL_JOYSTICK_SAJ = (uint)EInputConfiguration.EE_SAJ_3WAY_PROPORTIONAL_JOYSTICK
		, EE_SAJ_3WAY_SWITCHED_JOYSTICK_SAJ = (uint)EInputConfiguration.EE_SAJ_3WAY_SWITCHED_JOYSTICK
	}

    /// <summary>
    /// Holds only values 1 and 2, the same numbers as the first two members of
    /// EInputConfigurationHc. A value of either type therefore converts to the other unchanged by
    /// casting through uint.
    /// </summary>
    public enum EInputConfigurationHcs : uint
    {
        EE_HC_PROPORTIONAL_JOYSTICK_HCS = (uint)EInputConfiguration.EE_HC_PROPORTIONAL_JOYSTICK
        , EE_HC_SWITCHED_JOYSTICK_HCS = (uint)EInputConfiguration.EE_HC_SWITCHED_JOYSTICK
    }

    public enum EInputDeviceSelection : uint
	{
		EE_IDS_UNDEFINED
		, EE_IDS_DEFAULT_INPUT_MODULE
		, EE_IDS_LAST_DEVICE_USED
		, EE_IDS_INPUT_DEVICE_SELECTION_SCREEN
		, EE_IDS_POWER_ON_DEVICE
	}

	/// <summary>
	/// Values 1–4, which are every EInputDeviceSelection member except EE_IDS_UNDEFINED. A
	/// default-initialized field of this type holds 0 and names no member.
	/// </summary>
	public enum EInputDeviceSelectionProgrammer : uint
	{
		EE_IDSP_DEFAULT_INPUT_MODULE = (uint)EInputDeviceSelection.EE_IDS_DEFAULT_INPUT_MODULE
		, EE_IDSP_LAST_DEVICE_USED = (uint)EInputDeviceSelection.EE_IDS_LAST_DEVICE_USED
		, EE_IDSP_INPUT_DEVICE_SELECTION_SCREEN = (uint)EInputDeviceSelection.EE_IDS_INPUT_DEVICE_SELECTION_SCREEN
		, EE_IDSP_POWER_ON_DEVICE = (uint)EInputDeviceSelection.EE_IDS_POWER_ON_DEVICE
	}

	/// <summary>
	/// The explicit = 4 on EE_IDS_UP_DOWN equals its positional value, so it changes nothing as
	/// written. A member inserted above it would take 4 as well, because C# allows two members to
	/// share a value.
	/// </summary>
	public enum EInputDirectionSelection : uint
    {
        /// <summary>
        /// EInputDeviceSelection also uses the EE_IDS_ prefix. Enum members are scoped to their
        /// type, so the names do not clash, but EE_IDS_LEFT here and EE_IDS_UNDEFINED there are
        /// both 0.
        /// </summary>
        EE_IDS_LEFT
        , EE_IDS_RIGHT
        , EE_IDS_LEFT_RIGHT_LEFT
        , EE_IDS_RIGHT_LEFT_RIGHT
        , EE_IDS_UP_DOWN = 4
    }

    /// <summary>
    /// Values 0–3 only; EE_IDS_UP_DOWN (4) has no member here.
    /// </summary>
    public enum EInputDirectionSelectionChoice : uint
	{
		EE_IDSC_LEFT = (uint)EInputDirectionSelection.EE_IDS_LEFT
		, EE_IDSC_RIGHT = (uint)EInputDirectionSelection.EE_IDS_RIGHT
		, EE_IDSC_LEFT_RIGHT_LEFT = (uint)EInputDirectionSelection.EE_IDS_LEFT_RIGHT_LEFT
		, EE_IDSC_RIGHT_LEFT_RIGHT = (uint)EInputDirectionSelection.EE_IDS_RIGHT_LEFT_RIGHT
	}

	/// <summary>
	/// Pages take 0–4 and EE_INFS_DISABLED follows at 5. Adding a page before it would move the
	/// disabled value to 6.
	/// </summary>
	public enum EInformationSetup : uint
    {
        EE_INFS_PAGE_1
        , EE_INFS_PAGE_2
        , EE_INFS_PAGE_3
        , EE_INFS_PAGE_4
        , EE_INFS_PAGE_5
        , EE_INFS_DISABLED
    }
    /// <summary>
    /// Values 0–4 in declaration order, with EE_FCTT_HOLD at 0 as the default.
    /// </summary>
    public enum EFunctionType : uint
    {
        EE_FCTT_HOLD
        , EE_FCTT_TOGGLE_ON_OFF
        , EE_FCTT_COM_DEVICE
        , EE_FCTT_4_WAY_SCREEN
        , EE_FCTT_8_WAY_SCREEN
    }
    /// <summary>
    /// All 119 members are numbered implicitly from 0 to 118; blank lines and section comments
    /// inside do not affect any value. The per-jack double/long pairs run 20–31, and the block
    /// commented as using short and long HOLD runs 32–53, with the two reminder commands at 40 and
    /// 41. The toggle teach commands run 54–63, the hour-meter resets 64–84, and the quick setups
    /// and caster commands 85–88. EE_FCT_STEP_USER_COMMAND_HCB_JACK_1_LONG_COMMAND closes the list
    /// at 118.
    /// </summary>
    public enum EFunctionStepUserCommand : uint
    {
        /// <summary>
        /// UNDEFINED is 0 and thus the default. Related commands are not contiguous. PROFILE_1 and
        /// PROFILE_2 are 16 and 17, but PROFILE_3 and PROFILE_4 are 89 and 90. SLOT1–SLOT6 are
        /// 99–104, but SLOT7 and SLOT8 are 110 and 111. INPUT_TYPE_HCB is 109, away from the other
        /// input types at 7–13. None of these can be derived from another by a fixed offset.
        /// </summary>
        EE_FCT_STEP_USER_COMMAND_UNDEFINED
        , EE_FCT_STEP_USER_COMMAND_OK
        , EE_FCT_STEP_USER_COMMAND_CANCEL
        , EE_FCT_STEP_USER_COMMAND_YES
        , EE_FCT_STEP_USER_COMMAND_NO
        , EE_FCT_STEP_USER_COMMAND_ABORT
        , EE_FCT_STEP_USER_COMMAND_RETRY
        , EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_SCIM1_COMPACT_JS
        , EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_SCIM1_MINI_JS
        , EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_AD_COMPACT_JS
        , EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_AD_MINI_JS
        , EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_HC
        , EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_SAJ
        , EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_AC
        , EE_FCT_STEP_USER_COMMAND_MOTOR_LEFT
        , EE_FCT_STEP_USER_COMMAND_MOTOR_RIGHT
        , EE_FCT_STEP_USER_COMMAND_PROFILE_1
        , EE_FCT_STEP_USER_COMMAND_PROFILE_2
        , EE_FCT_STEP_USER_COMMAND_TRIP_METER
        , EE_FCT_STEP_USER_COMMAND_ODO_METER
        , EE_FCT_STEP_USER_COMMAND_HC_JACK_1_DOUBLE_COMMAND              // HC: double press"
        , EE_FCT_STEP_USER_COMMAND_HC_JACK_1_LONG_COMMAND                // HC: long press"
        , EE_FCT_STEP_USER_COMMAND_HC_JACK_2_DOUBLE_COMMAND              // HC: double press"
        , EE_FCT_STEP_USER_COMMAND_HC_JACK_2_LONG_COMMAND                // HC: long press"
        , EE_FCT_STEP_USER_COMMAND_ED_JACK_1_DOUBLE_COMMAND              // ED: double press"
        , EE_FCT_STEP_USER_COMMAND_ED_JACK_1_LONG_COMMAND                // ED: long press"
        , EE_FCT_STEP_USER_COMMAND_ED_JACK_2_DOUBLE_COMMAND              // ED: double press"
        , EE_FCT_STEP_USER_COMMAND_ED_JACK_2_LONG_COMMAND                // ED: long press"
        , EE_FCT_STEP_USER_COMMAND_SAJ_JACK_1_DOUBLE_COMMAND             // SAJ: double press"
        , EE_FCT_STEP_USER_COMMAND_SAJ_JACK_1_LONG_COMMAND               // SAJ: long press"
        , EE_FCT_STEP_USER_COMMAND_SAJ_JACK_2_DOUBLE_COMMAND             // SAJ: double press"
        , EE_FCT_STEP_USER_COMMAND_SAJ_JACK_2_LONG_COMMAND               // SAJ: long press"

        // The following commands uses short and long HOLD as well as double press and long press"

        , EE_FCT_STEP_USER_COMMAND_HC_DOUBLE_COMMAND                     // HC: double press
        , EE_FCT_STEP_USER_COMMAND_HC_LONG_COMMAND                       // HC: long press
        , EE_FCT_STEP_USER_COMMAND_SCIM1_MPI6_DOUBLE_COMMAND             // SCIM1: double press
        , EE_FCT_STEP_USER_COMMAND_SCIM1_MPI6_LONG_COMMAND               // SCIM1: long press
        , EE_FCT_STEP_USER_COMMAND_ED_MPI6_DOUBLE_COMMAND                // ED: double press
        , EE_FCT_STEP_USER_COMMAND_ED_MPI6_LONG_COMMAND                  // ED: long press
        , EE_FCT_STEP_USER_COMMAND_SCIM2_MPI6_DOUBLE_COMMAND             // SCIM2: double press
        , EE_FCT_STEP_USER_COMMAND_SCIM2_MPI6_LONG_COMMAND               // SCIM2: long press
        , EE_FCT_STEP_USER_COMMAND_CLEAR_AND_SET_SYSTEM_DAYS_REMINDER
        , EE_FCT_STEP_USER_COMMAND_CLEAR_AND_SET_DRIVEN_DISTANCE_REMINDER
        , EE_FCT_STEP_USER_COMMAND_AD_DOUBLE_COMMAND
        , EE_FCT_STEP_USER_COMMAND_AD_LONG_COMMAND
        , EE_FCT_STEP_USER_COMMAND_AC_DOUBLE_COMMAND
        , EE_FCT_STEP_USER_COMMAND_AC_LONG_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SCIM1_DOUBLE_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SCIM1_LONG_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SCIM2_DOUBLE_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SCIM2_LONG_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SNP_DOUBLE_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SNP_LONG_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SAJ_DOUBLE_COMMAND                    // SAJ: double press
        , EE_FCT_STEP_USER_COMMAND_SAJ_LONG_COMMAND                      // SAJ: long press

        // Toggle teach commands, should one-by-one correspond to the commands above in correct order!!
        // Note that they can be mixed and matched with all other commands as well
        , EE_FCT_STEP_USER_COMMAND_HC_TOGGLE_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_HC_TOGGLE_IN_SEAT_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_AD_TOGGLE_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_AD_TOGGLE_IN_SEAT_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SCIM1_TOGGLE_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SCIM1_TOGGLE_IN_SEAT_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SAJ_TOGGLE_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_SAJ_TOGGLE_IN_SEAT_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_HCL_TOGGLE_TEACH_COMMAND
        , EE_FCT_STEP_USER_COMMAND_HCL_TOGGLE_IN_SEAT_TEACH_COMMAND

        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_AFP_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_AFP_ARTICULATION_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_AFP_ELEVATION_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_BACK_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_10_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_1_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_2_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_3_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_4_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_5_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_6_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_7_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_8_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_CUSTOM_9_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_ELEVATE_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_ELEVATE_SCISSORS_SECOND_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_LEGS_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_LEG_LEFT_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_LEG_RIGHT_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_RECLINE_ACTUATOR
        , EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_TILT_ACTUATOR

        , EE_FCT_STEP_USER_COMMAND_4_PRESSURE_QUICK_SETUP

        , EE_FCT_STEP_USER_COMMAND_2_PRESSURE_QUICK_SETUP
        , EE_FCT_STEP_USER_COMMAND_SET_CASTER_STRAIGHT_LEFT
        , EE_FCT_STEP_USER_COMMAND_SET_CASTER_STRAIGHT_RIGHT

        , EE_FCT_STEP_USER_COMMAND_PROFILE_3                 // Not allowed to use..
        , EE_FCT_STEP_USER_COMMAND_PROFILE_4                 // .. instead use ..
        , EE_FCT_STEP_USER_COMMAND_SLOT1_FORWARD             // .. also not allowed, instead use EE_FCT_STEP_USER_COMMAND_SLOT1
        , EE_FCT_STEP_USER_COMMAND_SLOT1_REVERSE             // .. and so on... same with EE_FCT_STEP_USER_COMMAND_SLOT2_FORWARD, EE_FCT_STEP_USER_COMMAND_SLOT2_REVERSE and so on
        , EE_FCT_STEP_USER_COMMAND_SLOT2_FORWARD
        , EE_FCT_STEP_USER_COMMAND_SLOT2_REVERSE
        , EE_FCT_STEP_USER_COMMAND_SLOT3_FORWARD
        , EE_FCT_STEP_USER_COMMAND_SLOT3_REVERSE
        , EE_FCT_STEP_USER_COMMAND_SLOT4_FORWARD
        , EE_FCT_STEP_USER_COMMAND_SLOT4_REVERSE

        , EE_FCT_STEP_USER_COMMAND_SLOT1
        , EE_FCT_STEP_USER_COMMAND_SLOT2
        , EE_FCT_STEP_USER_COMMAND_SLOT3
        , EE_FCT_STEP_USER_COMMAND_SLOT4
        , EE_FCT_STEP_USER_COMMAND_SLOT5
        , EE_FCT_STEP_USER_COMMAND_SLOT6
        , EE_FCT_STEP_USER_COMMAND_SLOT5_FORWARD
        , EE_FCT_STEP_USER_COMMAND_SLOT5_REVERSE
        , EE_FCT_STEP_USER_COMMAND_SLOT6_FORWARD
        , EE_FCT_STEP_USER_COMMAND_SLOT6_REVERSE
        ,EE_FCT_STEP_USER_COMMAND_INPUT_TYPE_HCB
        ,EE_FCT_STEP_USER_COMMAND_SLOT7
        ,EE_FCT_STEP_USER_COMMAND_SLOT8
        ,EE_FCT_STEP_USER_COMMAND_SLOT7_FORWARD
        ,EE_FCT_STEP_USER_COMMAND_SLOT7_REVERSE
        ,EE_FCT_STEP_USER_COMMAND_SLOT8_FORWARD
        ,EE_FCT_STEP_USER_COMMAND_SLOT8_REVERSE
        ,EE_FCT_STEP_USER_COMMAND_RESET_HOUR_METER_ANTERIOR_TILT_ACTUATOR
        ,EE_FCT_STEP_USER_COMMAND_HCB_JACK_1_DOUBLE_COMMAND// HCB: double press"
        ,EE_FCT_STEP_USER_COMMAND_HCB_JACK_1_LONG_COMMAND  // HCB: long press
    }
    /// <summary>
    /// Values 0–7 by position, with EE_IRNAV_BACK_UP last at 7. None of the subset enums below
    /// includes EE_IRNAV_SCROLL_HORIZONTAL (5) or EE_IRNAV_SCROLL_VERTICAL (6).
    /// </summary>
    public enum EIrNavigation : uint
    {
        EE_IRNAV_SELECT
        , EE_IRNAV_SCROLL_UP
        , EE_IRNAV_SCROLL_DOWN
        , EE_IRNAV_SCROLL_LEFT
        , EE_IRNAV_SCROLL_RIGHT
        , EE_IRNAV_SCROLL_HORIZONTAL
        , EE_IRNAV_SCROLL_VERTICAL
        , EE_IRNAV_BACK_UP
    }
    /// <summary>
    /// Values 0 and 7 only, the pair that every directional subset below also contains.
    /// </summary>
    public enum EIrNavigationMode : uint
    {
        EE_IRNAV_MODE_SELECT = (uint)EIrNavigation.EE_IRNAV_SELECT
        , EE_IRNAV_MODE_BACK_UP = (uint)EIrNavigation.EE_IRNAV_BACK_UP
    }
    /// <summary>
    /// Forward, Reverse, Left and Right differ only in their middle member. That member takes 1, 2,
    /// 3 and 4 in turn, matching the four single-direction scroll values.
    /// </summary>
    public enum EIrNavigationForward : uint
    {
        EE_IRNAV_FORWARD_SELECT = (uint)EIrNavigation.EE_IRNAV_SELECT
        , EE_IRNAV_FORWARD_SCROLL_UP = (uint)EIrNavigation.EE_IRNAV_SCROLL_UP
        , EE_IRNAV_FORWARD_BACK_UP = (uint)EIrNavigation.EE_IRNAV_BACK_UP
    }
    public enum EIrNavigationReverse : uint
    {
        EE_IRNAV_REVERSE_SELECT = (uint)EIrNavigation.EE_IRNAV_SELECT
        , EE_IRNAV_REVERSE_SCROLL_DOWN = (uint)EIrNavigation.EE_IRNAV_SCROLL_DOWN
        , EE_IRNAV_REVERSE_BACK_UP = (uint)EIrNavigation.EE_IRNAV_BACK_UP
    }
    public enum EIrNavigationLeft : uint
    {
        EE_IRNAV_LEFT_SELECT = (uint)EIrNavigation.EE_IRNAV_SELECT
        , EE_IRNAV_LEFT_SCROLL_LEFT = (uint)EIrNavigation.EE_IRNAV_SCROLL_LEFT
        , EE_IRNAV_LEFT_BACK_UP = (uint)EIrNavigation.EE_IRNAV_BACK_UP
    }
    public enum EIrNavigationRight : uint
    {
        EE_IRNAV_RIGHT_SELECT = (uint)EIrNavigation.EE_IRNAV_SELECT
        , EE_IRNAV_RIGHT_SCROLL_RIGHT = (uint)EIrNavigation.EE_IRNAV_SCROLL_RIGHT
        , EE_IRNAV_RIGHT_BACK_UP = (uint)EIrNavigation.EE_IRNAV_BACK_UP
    }

    /// <summary>
    /// EE_JST_1_SWITCH is 0 and EE_JST_2_SWITCH is 1, so each value is one less than the switch
    /// count in its name.
    /// </summary>
    public enum EJackSwitchType : uint
    {
        EE_JST_1_SWITCH
        , EE_JST_2_SWITCH
    }
    /// <summary>
    /// Values 0–2, with EE_JSPT_OFF at 0 as the default.
    /// </summary>
    public enum EJackStopType : uint
    {
        EE_JSPT_OFF
        , EE_JSPT_DECEL_STOP
        , EE_JSPT_QUICK_STOP
    }
    /// <summary>
    /// Its EE_JST_ prefix repeats that of EJackSwitchType. Both are scoped to their own type, so
    /// EE_JST_NO here and EE_JST_1_SWITCH there are both 0 without a clash.
    /// </summary>
    public enum EJackSupervisionType : uint
    {
        EE_JST_NO
        , EE_JST_STOP
        , EE_JST_RESCUE
        , EE_JST_WARNING
    }
    /// <summary>
    /// EE_JC_SWITCHES is 0 and EE_JC_Keys is 1; C# names are case-sensitive, so the mixed-case
    /// member must be spelled exactly.
    /// </summary>
    public enum EJoystickClicks : uint
    {
        EE_JC_SWITCHES
        , EE_JC_Keys
    }
    /// <summary>
    /// Ten members numbered 0–9, with English at 0.
    /// </summary>
    public enum ELanguage : uint
    {
        EE_LANGUAGE_ENGLISH
        , EE_LANGUAGE_DEUTSCH
        , EE_LANGUAGE_ITALIANO
        , EE_LANGUAGE_FRANCAIS
        , EE_LANGUAGE_ESPANOL
        , EE_LANGUAGE_PORTUGUES
        , EE_LANGUAGE_NORSK
        , EE_LANGUAGE_LOPPU
        , EE_LANGUAGE_SVENSKA
        , EE_LANGUAGE_DANSK
    }

    /// <summary>
    /// Values 0–6 only. EE_LANGUAGE_LOPPU (7), EE_LANGUAGE_SVENSKA (8) and EE_LANGUAGE_DANSK (9)
    /// have no member here, so this set is a prefix of ELanguage.
    /// </summary>
    public enum ELanguageSelection : uint
	{
		EE_LANGUAGE_SELECTION_ENGLISH = (uint)ELanguage.EE_LANGUAGE_ENGLISH
		, EE_LANGUAGE_SELECTION_DEUTSCH = (uint)ELanguage.EE_LANGUAGE_DEUTSCH
		, EE_LANGUAGE_SELECTION_ITALIANO = (uint)ELanguage.EE_LANGUAGE_ITALIANO
		, EE_LANGUAGE_SELECTION_FRANCAIS = (uint)ELanguage.EE_LANGUAGE_FRANCAIS
		, EE_LANGUAGE_SELECTION_ESPANOL = (uint)ELanguage.EE_LANGUAGE_ESPANOL
		, EE_LANGUAGE_SELECTION_PORTUGUES = (uint)ELanguage.EE_LANGUAGE_PORTUGUES
		, EE_LANGUAGE_SELECTION_NORSK = (uint)ELanguage.EE_LANGUAGE_NORSK
	}

	/// <summary>
	/// Values 0–5, with each PLUS_MINUS variant directly after its base type, at 2 and 4.
	/// </summary>
	public enum ELatchType : uint
    {
        EE_LATCH_TYPE_OFF
        , EE_LATCH_TYPE_CRUISE
        , EE_LATCH_TYPE_CRUISE_PLUS_MINUS
        , EE_LATCH_TYPE_3_STEP
        , EE_LATCH_TYPE_3_STEP_PLUS_MINUS
        , EE_LATCH_TYPE_1_STEP
    }
    /// <summary>
    /// Values 0, 1, 3 and 5, which is every latch type except the two PLUS_MINUS variants. The
    /// numbers have gaps, so they cannot serve as a dense index.
    /// </summary>
    public enum ELatchTypeFwd : uint
    {
        EE_LATCH_TYPE_FWD_OFF = (uint)ELatchType.EE_LATCH_TYPE_OFF
        ,EE_LATCH_TYPE_FWD_CRUISE = (uint)ELatchType.EE_LATCH_TYPE_CRUISE
        ,EE_LATCH_TYPE_FWD_3_STEP = (uint)ELatchType.EE_LATCH_TYPE_3_STEP
        ,EE_LATCH_TYPE_FWD_1_STEP = (uint)ELatchType.EE_LATCH_TYPE_1_STEP
    }
    /// <summary>
    /// Values 0 and 5 only.
    /// </summary>
    public enum ELatchTypeRev : uint
    {
        EE_LATCH_TYPE_REV_OFF = (uint)ELatchType.EE_LATCH_TYPE_OFF
        , EE_LATCH_TYPE_REV_1_STEP = (uint)ELatchType.EE_LATCH_TYPE_1_STEP
    }
    /// <summary>
    /// States 0–10 by position. 0 is unknown, 1–5 are busy, ready and the three data/write-ready
    /// states, 6 is error, 7–9 are the three timeouts and 10 is the unhandled-object state.
    /// </summary>
    public enum EGobexState : uint
    {
        EE_GOBEX_STATE_UNKNOWN
        , EE_GOBEX_STATE_BUSY
        , EE_GOBEX_STATE_READY
        , EE_GOBEX_STATE_DATA_READY
        , EE_GOBEX_STATE_EXTENDED_DATA_READY
        , EE_GOBEX_STATE_EXTENDED_WRITE_READY
        , EE_GOBEX_STATE_ERROR
        , EE_GOBEX_STATE_GETDATA_TIMEOUT
        , EE_GOBEX_STATE_DATAREAD_TIMEOUT
        , EE_GOBEX_STATE_EXTENDEDDATAREAD_TIMEOUT
        , EE_GOBEX_STATE_UNHANDLED_OBJECT
    }
    /// <summary>
    /// Commands 0–5 with EE_GOBEX_COMMAND_UNKNOWN at 0, so a default-initialized command is UNKNOWN
    /// rather than READ.
    /// </summary>
    public enum EGobexCommand : uint
    {
        EE_GOBEX_COMMAND_UNKNOWN
        , EE_GOBEX_COMMAND_READ
        , EE_GOBEX_COMMAND_WRITE
        , EE_GOBEX_COMMAND_WRITE_EXTENDED
        , EE_GOBEX_COMMAND_FINISH
        , EE_GOBEX_COMMAND_CANCEL
    }
}
