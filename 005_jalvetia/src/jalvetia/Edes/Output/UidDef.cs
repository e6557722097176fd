using Jalvetia.Edes.Output;

namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Central table of UID bit layout and UID type codes. All members are const, so their values
    /// are copied into every calling assembly at compile time. Changing a value here takes effect
    /// only after the dependent assemblies are rebuilt. Every type code must stay unique, because
    /// types are told apart by value alone.
    /// </summary>
    public class UidDef
    {
        //////////////////////////////////////////////////////////////////////////
        // UID definition
        //
        //////////////////////////////////////////////////////////////////////////
        public const uint UidMaskNumber = 0xFFFF;
        /// <summary>
        /// A UID is one 32-bit value: the number in bits 0-15, the type in bits 16-30 and the GUID
        /// flag in bit 31. For example, type UIDT_PARAM_F32 (200) with number 5 gives (200 &lt;&lt;
        /// 16) | 5 = 0x00C80005, and with the flag set 0x80C80005.
        /// </summary>
        public const int UidTypeShift = 16;
        /// <summary>
        /// The type field is 15 bits wide, so type codes must stay at or below 0x7FFF (32767). The
        /// largest code below, 4000, fits. A larger code would spill into the GUID flag bit.
        /// </summary>
        public const uint UidMaskType = 0x7FFF0000;
        /// <summary>
        /// The top bit alone separates GUIDs from SUIDs; it is masked out of the type so that both
        /// kinds share one type space.
        /// </summary>
        public const uint UidMaskIsGuid = 0x80000000;

        /// <summary>
        /// All fields are zero here: type 0, number 0, flag clear. No type code below uses 0, so an
        /// invalid UID never decodes to a defined type.
        /// </summary>
        public const uint UidInvalid = 0x00000000;

        /// <summary>
        /// Qualifier values for the two UID kinds; the kind also shows in UidMaskIsGuid.
        /// </summary>
        public const uint UidqSuid = 0;
        public const uint UidqGuid = 1;
        //////////////////////////////////////////////////////////////////////////
        // Internal objects 
        //////////////////////////////////////////////////////////////////////////

        // General definitions
        public const uint UIDT_DEVICE_TYPE_PRIDE = 0x01;
        public const uint UIDT_DEVICE_ID = 0x02;
        public const uint UIDT_DEVICDE_INTERFACE = 0x03;
        public const uint UIDT_SOFTWARE = 0x04;
        public const uint UIDT_BB = 0x05;
        public const uint UIDT_BBCT = 0x06;
        public const uint UIDT_BBC = 0x07;
        public const uint UIDT_BBCR = 0x08;
        public const uint UIDT_BBCS = 0x09;

        // Functional block definitions
        public const uint UIDT_FUNC_BLOCKT = 0x0A;
        public const uint UIDT_FUNC_BLOCK = 0x0B;
        public const uint UIDT_FUNC_BLOCKR = 0x0C;
        public const uint UIDT_FUNC_BLOCKS = 0x0D;
        public const uint UIDT_FNBLOCK_ARRAY = 0x0E;

        public const uint UIDT_STMGR_DEVICE_TYPE = 0x0F;
        public const uint UIDT_TESTSW_DEVICE_TYPE = 0x10;

        // Configuration data structures, that are downloaded is split into a series of transactions
        public const uint UIDT_BBCS_CFG = 0x11;  // type for class BBCX_CFG, UIDs (instances) are the BB-UIDs

        /// <summary>
        /// Codes 0x01-0x12 are internal object types; the device-info and parameter families start
        /// at 50 and 100, which leaves this range free.
        /// </summary>
        public const uint UIDT_DEVICE_TYPE_GENERIC = 0x12;

        // Device info 
        public const uint UIDT_DEVICE_INFO_UINT32 = 50;
        public const uint UIDT_DEVICE_INFO_UTF8_STRING = 51;
        public const uint UIDT_DEVICE_INFO_SVERSION = 52;
        public const uint UIDT_DEVICE_INFO_DATA = 53;
        public const uint UIDT_DEVICE_INFO_DATA_ENUM = 54;

        // Reserved uids 
        // from catalog between 0 - 99


        // Obvono Generic
        public const uint EDES_TRIAL = 99;  // for future demand 


        // Parameters

        /// <summary>
        /// Parameter value type - BB ::= CommandHost::NodeParameterCommand	
        ///							SourceParameterCommand
        ///							PowerParameterCommand 
        ///							ParameterBlockState::=MsgWrite			
        /// </summary>
        /// <remarks>
        /// Generic Parameter value wrappers.
        /// They appear in the CAN messages that return a data value.
        /// <see cref="FloatData,UInt32Data,EnumData,StringData>
        /// </remarks>
        public const uint UIDT_PARAMT_F32 = 100;         // float		 
        /// <summary>
        /// The family members follow a fixed last digit: F32 ends in 0, INT32 in 1, ENUM in 2, UTF8
        /// string in 3 and HEX in 4. The same pattern holds in most families below, so a new family
        /// should keep these offsets.
        /// </summary>
        public const uint UIDT_PARAMT_INT32 = 101;         //int
        public const uint UIDT_PARAMT_ENUM = 102;         // enumerated
        public const uint UIDT_PARAMT_UTF8_STRING = 103;  // utf string 
        public const uint UIDT_PARAMT_HEX = 104;			// hex encoded
        public const uint UIDT_PARAMT_NANOPB = 105;	     // Google nanopb
        public const uint UIDT_PARAMT_UID = 106;


        //-----------------------------------------------------------------------
        // PDT, class PdtCatalog (used with or without LRU)
        //-----------------------------------------------------------------------
        public const uint UIDT_PDST_F32 = 110;	 	 // float 
        /// <summary>
        /// PDST (110-112) and PDMT (115-117) use the same last digits, offset by 5, for the same
        /// three value types.
        /// </summary>
        public const uint UIDT_PDST_INT32 = 111;	 	 // int
        public const uint UIDT_PDST_ENUM =  112;	 	 //enumerated   

        public const uint UIDT_PDMT_F32 = 115;  //float
        public const uint UIDT_PDMT_INT32 = 116;  // int
        public const uint UIDT_PDMT_ENUM = 117;  //enumerated 

        //-----------------------------------------------------------------------
        // Monitor. Type equals missing b in the
        // 8 bit BB code.
        //-----------------------------------------------------------------------
        public const uint UIDT_MONT_F32 = 120;		// float	
        /// <summary>
        /// The *T families at 1xx mirror the object-model families at 2xx: each code is exactly 100
        /// lower. For example, UIDT_MONT_F32 120 pairs with UIDT_MON_F32 220, and UIDT_INFOT_HEX
        /// 134 with UIDT_INFO_HEX 234. Keep this offset when adding a member to either side.
        /// </summary>
        public const uint UIDT_MONT_INT32 = 121;		//int
        public const uint UIDT_MONT_ENUM = 122;		// enumerated
        public const uint UIDT_MONT_UTF8_STRING = 123;		// utf string 
        public const uint UIDT_MONT_HEX = 124;		// hex encoded

        //-----------------------------------------------------------------------
        // Mon_status 
        //-----------------------------------------------------------------------
        public const uint UIDT_MONST_F32 = 125;		// float		 
        public const uint UIDT_MONST_INT32 = 126;		//int
        public const uint UIDT_MONST_ENUM = 127;		// enumerated

        //-----------------------------------------------------------------------
        // Display and Info are located after monitor and monitor_status
        // in order that least significant bit set discriminates against monsusers
        //-----------------------------------------------------------------------
        public const uint UIDT_INFOT_F32 = 130;		// float		 
        /// <summary>
        /// INFOT sits at 130-134, after MONT 120-124 and MONST 125-127, so the info family stays
        /// separate from both monitor ranges.
        /// </summary>
        public const uint UIDT_INFOT_INT32 = 131;		//int
        public const uint UIDT_INFOT_ENUM = 132;		// enumerated
        public const uint UIDT_INFOT_UTF8_STRING = 133;		// utf string 
        public const uint UIDT_INFOT_HEX = 134;		// hex encoded

        //Tree parameter
        public const uint UIDT_MENUT_TREE_PARAMETER = 135;
        /// <summary>
        /// Tree menu codes pair with 235/236, and the node tree 140-156 with 240-251, by the same
        /// +100 offset.
        /// </summary>
        public const uint UIDT_MENUT_TREE_MONITOR = 136;

        // Node tree data 
        public const uint UIDT_TREET_NODE = 140;
        public const uint UIDT_TREET_DETAIL_4WAY_SELECT = 141;
        public const uint UIDT_TREET_DETAIL_KEY_FIELD = 142;
        public const uint UIDT_TREET_DETAIL_LIST = 143;
        public const uint UIDT_TREET_DETAIL_LIST_WITH_VALUE = 144;
        public const uint UIDT_TREET_DETAIL_DRIVE = 145;
        public const uint UIDT_TREET_DETAIL_SEAT_STANDARD = 146;
        public const uint UIDT_TREET_DETAIL_SEAT_4WAY_DIRECT = 147;
        public const uint UIDT_TREET_DETAIL_PARAMETER = 148;
        public const uint UIDT_TREET_DETAIL_TIME_SETTING = 149;
        public const uint UIDT_TREET_DETAIL_LINK = 150;
        public const uint UIDT_TREET_DETAIL_GEN_AUX_CMD = 151;
        public const uint UIDT_TREET_DETAIL_MOUSE = 152;
        public const uint UIDT_TREET_DETAIL_CLICK_TO_PHONE = 153;
        public const uint UIDT_TREET_DETAIL_VOIC_OVER = 154;
        public const uint UIDT_TREET_DETAIL_GAME = 155;
        public const uint UIDT_TREET_DETAIL_PHOTO_ALBUM = 156;

        // UIDT_CONVENGT_CFG UIDs BBCS 
        public const uint UIDT_CONVENGT_CFG = 170;

        public const uint UIDT_BBCT_MAPPING = 180;

        // Enumeration definitions. The <COMPID>T must be the basis for the reference into RFT
        public const uint UIDT_ENUMT_ETYP = 190;
        public const uint UIDT_ENUMT_ETOR = 191;
        public const uint UIDT_ENUMT_DISPT = 192;


        //////////////////////////////////////////////////////////////////////////
        // Object model definitions
        //
        // Naming convention:
        //   Parameters		ParameterUid::= <compRole><value_type> 
        //   Monitors		MonitorUid	::= <compRole>MON<value_type>	UIDT_MONT_xx
        //   Displays		DisplayUid	::= <compRole>INFO<value_type>	UIDT_INFOT_xx
        //
        //
        //////////////////////////////////////////////////////////////////////////

        // Paramers 
        // Watch out, UIDT of PD and socket must match

        /// <summary>
        /// Used in PARAMETER_CATALOG_UID.ENTRIES
        /// Scalar parameter.  
        /// readonly float_data
        /// Access is constant and may not be set
        /// </summary>
        public const uint UIDT_PARAM_F32 = 200;		// float		 
        /// <summary>
        /// UIDT_PARAM_* (200-206) has the same last-digit layout as the UIDT_PARAMT_* wrappers at
        /// 100-106.
        /// </summary>
        public const uint UIDT_PARAM_INT32 = 201;		//int
        public const uint UIDT_PARAM_ENUM = 202;		// enumerated
        public const uint UIDT_PARAM_UTF8_STRING = 203;		// utf string 
        public const uint UIDT_PARAM_HEX = 204;		// hex encoded
        public const uint UIDT_PARAM_NANOPB = 205; //Google nanopb 
        public const uint UIDT_PARAM_UID_REFERENCE = 206;       // reference to one of the below UIDT. Used in ObjectMapping

        /// <summary>
        /// 207 is not assigned; the calibration codes take 208 and 209.
        /// </summary>
        public const uint UIDT_CALPAR_F32 = 208;		// calibration data	 
        public const uint UIDT_CALPAR_INT32 = 209;		// calibration data	

        // Process data. PD and socket used by parameter value access to SCL_CANOPEN
        // These are read only. The possible write directions are defined in the 
        // parameters
        public const uint UIDT_PD_ANALOGUE_INPUT = 210;
        /// <summary>
        /// Process-data codes 210-216 fill the gap between the parameter and monitor families. Keep
        /// them below 220.
        /// </summary>
        public const uint UIDT_PD_DIGITAL_INPUT = 211;
        public const uint UIDT_PD_VECTOR_INPUT = 212;
        public const uint UIDT_PD_UINCMD_EXECUTE = 213;
        public const uint UIDT_PD_UINCMD_STATE = 214;
        public const uint UIDT_PD_UINCMD_SCALAR = 215;
        public const uint UIDT_PD_UINCMD_VECTOR = 216;

        //-----------------------------------------------------------------------
        // Monitor. Type equals missing b in the
        // 8 bit BB code.
        //-----------------------------------------------------------------------
        public const uint UIDT_MON_F32 = 220;		// float		 
        public const uint UIDT_MON_INT32 = 221;		//int
        public const uint UIDT_MON_ENUM = 222;		// enumerated
        public const uint UIDT_MON_UTF8_STRING = 223;		// utf string 
        public const uint UIDT_MON_HEX = 224;		// hex encoded
        public const uint UIDT_MON_UID_REFERENCE = 225; //MonitorUid				
        public const uint UIDT_MON_BULK_ACCESS = 226;		// hex encoded

        //-----------------------------------------------------------------------
        // Display and Info are located after monitor and monitor_status
        // in order that least significant bit set discriminates against monsusers
        //-----------------------------------------------------------------------
        public const uint UIDT_INFO_F32 = 230;		// float		 
        public const uint UIDT_INFO_INT32 = 231;		//int
        public const uint UIDT_INFO_ENUM = 232;		// enumerated
        public const uint UIDT_INFO_UTF8_STRING = 233;		// utf string 
        public const uint UIDT_INFO_HEX = 234;		// hex encoded

        /// <summary>
        /// These pair with UIDT_MENUT_TREE_PARAMETER/MONITOR (135/136).
        /// </summary>
        public const uint UIDT_MENU_TREE_PARAMETER = 235;
        public const uint UIDT_MENU_TREE_MONITOR = 236;

        // Node tree data 
        public const uint UIDT_TREE_NODE = 240;
        public const uint UIDT_TREE_DETAIL_4WAY_SELECT = 241;
        public const uint UIDT_TREE_DETAIL_KEY_FIELD = 242;
        public const uint UIDT_TREE_DETAIL_LIST = 243;
        public const uint UIDT_TREE_DETAIL_LIST_WITH_VALUE = 244;
        public const uint UIDT_TREE_DETAIL_DRIVE = 245;
        public const uint UIDT_TREE_DETAIL_SEAT_STANDARD = 246;
        public const uint UIDT_TREE_DETAIL_SEAT_4WAY_DIRECT = 247;
        public const uint UIDT_TREE_DETAIL_PARAMETER = 248;
        public const uint UIDT_TREE_DETAIL_TIME_SETTING = 249;
        public const uint UIDT_TREE_DETAIL_LINK = 250;
        public const uint UIDT_TREE_DETAIL_GEN_AUX_CMD = 251;

        //system interface
        public const uint UIDT_SYSINT_F32 = 260;
        /// <summary>
        /// The system-interface family reuses the parameter layout (0 F32 to 6 UID reference) at
        /// 260-266.
        /// </summary>
        public const uint UIDT_SYSINT_INT32 = 261;
        public const uint UIDT_SYSINT_ENUM = 262;
        public const uint UIDT_SYSINT_UTF8_STRING = 263;
        public const uint UIDT_SYSINT_HEX = 264;
        public const uint UIDT_SYSINT_NANOPB = 265;
        public const uint UIDT_SYSINT_UID_REFERENCE = 266;

        // UIDT_CONVENG_CFG 
        public const uint UIDT_CONVENG_CFG = 270;
        
        // Blue tooth uids 270, 271, 272, 273, 274 removed, these interfaces are now specified using the AM framework 

        // Reserved objects
        public const uint UIDT_BBC_MAPPING = 280;
        /// <summary>
        /// 279 and 281 sit on either side of UIDT_BBC_MAPPING (280). Codes 270-283 are densely
        /// used: CONVENG 270, the 271-278 block, 279-281, and 282/283. Check for a clash before
        /// adding a value here.
        /// </summary>
        public const uint UIDT_CONVENG_OUTPUT_INDEX = 279;
        public const uint UIDT_CONVENG_INPUT_INDEX = 281;

        // These are legacy types. 10004140 will be deleted when the Qseries is replaced by the X-series.
        public const uint UIDT_UINCT = 271;  // forget in the new API, deprecated
        public const uint UIDT_UINCMD = 272;  // forget in the new API, deprecated
        public const uint UIDT_UIN_CMD_SET = 273;  // forget in the new API, deprecated


        public const uint UIDT_UINCET = 274;  // forget in the new API, deprecated
        /// <summary>
        /// 275-278 continue the 271-274 block without a gap, so nothing new fits between 270 and
        /// 283.
        /// </summary>
        public const uint UIDT_USER_INPUT_PROFILE_REFERENCE = 275;  // for the activate user input profile (UFB instance)
        public const uint UIDT_UFBPRF = 276; // enum - activate a profile 
        public const uint UIDT_UFBNAVT = 277; // enum - set up navigation after activation of user input profile

        //V8 For driving profile - 20022673, FCT_311
        public const uint UIDT_DRVPROF = 278;  // VM - EDES SW Object (not CAN)

        // Voice profiles - 20022675 FCT 311
        public const uint UIDT_UIN_VM = 282;   // VM - EDES SW Object
        public const uint UIDT_UIN_SM = 283;  //SM - EDES SW Object

        // In CiA 301 Objects
        //-----------------------------------------------------------------------
        // Parameter read response. <= 8 byte
        //-----------------------------------------------------------------------
        public const uint UIDT_PARAMR_F32 = 300;  // float		 
        /// <summary>
        /// The 3xx families (PARAMR 300, PDS 310, INFOR 330) keep the F32=0 to HEX=4 digit layout.
        /// PDS adds UINT32 at 5.
        /// </summary>
        public const uint UIDT_PARAMR_INT32 = 301;  // int
        public const uint UIDT_PARAMR_ENUM = 302;  // enumerated
        public const uint UIDT_PARAMR_STRING = 303;	// utf string	
        public const uint UIDT_PARAMR_HEX = 304;  // hex encoded

        //-----------------------------------------------------------------------
        // Process data SDO. SDO protocol pd read write
        //-----------------------------------------------------------------------
        public const uint UIDT_PDS_F32 = 310;		// float		 
        public const uint UIDT_PDS_INT32 = 311;		// int
        public const uint UIDT_PDS_ENUM = 312;		// enumerated
        public const uint UIDT_PDS_UTF8_STRING = 313;		// utf string	
        public const uint UIDT_PDS_HEX = 314;		// hex encoded	
        public const uint UIDT_PDS_UINT32 = 315;

        //-----------------------------------------------------------------------
        // Display.
        //-----------------------------------------------------------------------
        public const uint UIDT_INFOR_F32 = 330;		// float
        /// <summary>
        /// Display reads at 330 pair with the SDO display family at 430 by +100.
        /// </summary>
        public const uint UIDT_INFOR_INT32 = 331;		// int
        public const uint UIDT_INFOR_ENUM = 332;		// enumerated
        public const uint UIDT_INFOR_UTF8_STRING = 333;		// utf string 
        public const uint UIDT_INFOR_HEX = 334;		// hex encoded

        //-----------------------------------------------------------------------
        // Enumerations
        //-----------------------------------------------------------------------
        public const uint UIDT_CMDSTA_ENUM = 350;
        public const uint UIDT_NMT_NOTIFY_ENUM = 351;
        public const uint UIDT_NMT_CONTROL_ENUM = 352;
        public const uint UIDT_DEVICE_CONTROL_ENUM = 353;
        public const uint UIDT_DEVICE_STATE_ENUM = 354;

        public const uint UIDT_FILETRANSFER_ENUM = 360;
        public const uint UIDT_FILECOMMAND_ENUM = 361;
        public const uint UIDT_FILEARGUMENT_ENUM = 362;
        public const uint UIDT_FILESTATUS_ENUM = 363;

        public const uint UIDT_STARTMANAGER_STATE_ENUM = 380;
        public const uint UIDT_STARTMANAGER_COMMAND_ENUM = 381;

        /// <summary>
        /// The 4xx SDO families mirror the 3xx ones: PARAMS 400 against PARAMR 300, and INFOS 430
        /// against INFOR 330.
        /// </summary>
        public const uint UIDT_PARAMS_F32 = 400;			// float		 
        public const uint UIDT_PARAMS_INT32 = 401;			//int
        public const uint UIDT_PARAMS_ENUM = 402;			// enumerated
        public const uint UIDT_PARAMS_STRING = 403;			// utf string 
        public const uint UIDT_PARAMS_HEX = 404;			// hex encoded
        public const uint UIDT_PARAMS_NANOPB = 405;			// nanapb
        public const uint UIDT_PARAMS_UID_REFERENCE = 406;
        public const uint UIDT_CANOPEN_OBJECT_BY_OD_INDEX = 407;

        //-----------------------------------------------------------------------
        // Process data. SDO access catalog is per slave
        //-----------------------------------------------------------------------
        public const uint UIDT_PDM_F32 = 410;  // float 
        /// <summary>
        /// PDM 410-415 matches the layout of PDS 310-315, including UINT32 at 5.
        /// </summary>
        public const uint UIDT_PDM_INT32 = 411;  // int
        public const uint UIDT_PDM_ENUM = 412;  // enumerated
        public const uint UIDT_PDM_UTF8_STRING = 413;
        public const uint UIDT_PDM_HEX = 414;  // hex encoded
        public const uint UIDT_PDM_UINT32 = 415;


        //-----------------------------------------------------------------------
        // Monitor. Non Cyclic (SDO access).
        //-----------------------------------------------------------------------
        public const uint UIDT_MONS_F32 = 420;		// float		 
        public const uint UIDT_MONS_INT32 = 421;		//int
        public const uint UIDT_MONS_ENUM = 422;		// enumerated
        public const uint UIDT_MONS_UTF8_STRING = 423;		// utf string 
        public const uint UIDT_MONS_HEX = 424;		// hex encoded
        public const uint UIDT_MONS_BULK_ACCESS = 425;		// hex encoded

        //-----------------------------------------------------------------------
        // Displays. Non cyclic (SDO access)
        //-----------------------------------------------------------------------
        public const uint UIDT_INFOS_F32 = 430;		// float		 
        public const uint UIDT_INFOS_INT32 = 431;		//int
        public const uint UIDT_INFOS_ENUM = 432;		// enumerated
        public const uint UIDT_INFOS_UTF8_STRING = 433;		// utf string 
        public const uint UIDT_INFOS_HEX = 434;		// hex encoded
        public const uint UIDT_INFOS_UINT32 = 435;
        public const uint UIDT_INFOS_NANOPB = 436;		// nanapb

        // Program Objects
        public const uint UIDT_PROGRAMMER_OBJECT_INT32 = 480;		//int
        public const uint UIDT_PROGRAMMER_OBJECT_ENUM = 481;		// enumerated
        public const uint UIDT_PROGRAMMER_OBJECT_UTF8_STRING = 482;		// utf string 
        public const uint UIDT_PROGRAMMER_OBJECT_NANOPB = 483;		// obj with bytes
        public const uint UIDT_PROGRAMMER_OBJECT_HEX = 484;		// hex encoded
        public const uint UIDT_PROGRAMMER_OBJECT_UINT32 = 485;		// hex encoded

        public const uint UIDT_FCT_STEP = 490;
        public const uint UIDT_FCT = 491;

        //-----------------------------------------------------------------------
        // Reference popups
        //-----------------------------------------------------------------------
        public const uint UIDT_REF_POPUP_INFO = 500;
        /// <summary>
        /// Popups 500-502 and error-handling states 512-516 are separate blocks; 503-511 are
        /// unassigned.
        /// </summary>
        public const uint UIDT_REF_POPUP_WARNING = 501;
        public const uint UIDT_REF_POPUP_ERROR = 502;

        // states
        public const uint UIDT_EH_ANOMALY = 512;
        public const uint UIDT_EH_DEFECT = 513;
        public const uint UIDT_EH_ERROR = 514;
        public const uint UIDT_EH_FAULT = 515;
        public const uint UIDT_EH_FAILURE = 516;

        // System interfaces
        public const uint UIDT_SYS_STM_STATE_ID = 520;

        //-----------------------------------------------------------------------
        // Language out - 20010792 
        //-----------------------------------------------------------------------
        public const uint UIDT_LANGUAGE_FILE_TAG = 600;
        /// <summary>
        /// Codes from 1000 upward hold enumeration, resource and layout objects; 600/601 are the
        /// last assignments below that.
        /// </summary>
        public const uint UIDT_LANGUAGE = 601;

        //----------------------------------------------------------------------
        // Enumeration definition object
        //-----------------------------------------------------------------------
        public const uint UIDT_ENUMERATION_DEF = 1000;

        // RFT RSCE text resource objects
        public const uint UIDT_REF_TEXT = 1001;
        /// <summary>
        /// The resource-reference codes run 1001-1011 without gaps; add a new one at 1012.
        /// </summary>
        public const uint UIDT_REF_HELP_TEXT = 1002;
        public const uint UIDT_REF_INFO_OR_ERROR_TXT = 1003;

        //RFT OGFX Graphics representation
        public const uint UIDT_REF_SCREEN = 1004;
        public const uint UIDT_REF_SEG_SCREEN = 1005;
        public const uint UIDT_REF_LED_PATTERN = 1006;
        public const uint UIDT_REF_ICON = 1007;
        public const uint UIDT_REF_SOUNDE = 1008;
        // Added in v4 for OSKD Phase 1 alignment
        public const uint UIDT_REF_FUNCTION = 1009;

        // Added in v6
        public const uint UIDT_REF_GUI_TEXT = 1010;

        public const uint UIDT_REF_PROG_ICON = 1011;

        // Common layout specific enumerations
        //-----------------------------------------------------------------------
        // The display position for the  display in the art, positions upper-left, lower-left, upper-right, lower-right
        //-----------------------------------------------------------------------
        public const uint UIDT_DISPLAY_POSITIONS = 1100;

        //-----------------------------------------------------------------------
        // The various types of end switches
        //-----------------------------------------------------------------------
        public const uint UIDT_END_SWITCH_TYPES = 1200;

        public const uint UIDT_MEMORY_POSITION_TYPES = 1300;

        //object class
        public const uint UIDT_DEVICE_SLAVE_OBJECT = 2000;
        /// <summary>
        /// Object-class codes 2000-2015 are consecutive, mixing objects, status and command enums,
        /// and handshakes.
        /// </summary>
        public const uint UIDT_LOGICLAMASTER_OBJECT = 2001;
        public const uint UIDT_NETWORKMASTER_OBJECT = 2002;
        public const uint UIDT_FILETRANSFER_OBJECT = 2003;
        public const uint UIDT_FILETRANSFERS_OBJECT = 2004;
        public const uint UIDT_GOBEX_OBJECT = 2005;
        public const uint UIDT_GOBEXS_OBJECT = 2006;

        public const uint UIDT_GOBEX_STATUS_ENUM = 2007;
        public const uint UIDT_GOBEX_COMMAND_ENUM = 2008;
        public const uint UIDT_PROGRAMMER_OBJECT_HANDSHAKING = 2009;


        public const uint UIDT_DEVICE_SLAVE_OBJECT_HANDSHAKINGS = 2010;

        public const uint UIDT_DIAG_DATSCOPE_OBJMAP = 2011;

        public const uint UIDT_STARTMANAGER_OBJECT = 2012;

        public const uint UIDT_MEMORYDUMP_OBJECT = 2013;
        public const uint UIDT_VERSIONINFO_STRUCT = 2014;

        public const uint UIDT_REMOTE_EXCEPTION_OBJECT = 2015;

        // Bluetooth
        public const uint UIDT_BLUETOOTH_OBJECT_UINT32 = 3000;
        public const uint UIDT_BLUETOOTH_OBJECT_HEX = 3001;

        /// <summary>
        /// The Bluetooth block (3000/3001) and this code are the highest values and stay well
        /// inside the 15-bit type field.
        /// </summary>
        public const uint UIDT_IR_CONFIG_FILE = 4000;

    }
}
