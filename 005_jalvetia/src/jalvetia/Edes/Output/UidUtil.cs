/*
 * Classifies 32-bit uids by a type code stored in their upper half. Each check masks the uid with
 * 0x7FFF0000, shifts it right 16 bits and compares the resulting 15-bit code for equality with one
 * constant. Every public UidIsXxx method is a static, stateless wrapper over the private static
 * IsUidType, so callers can test a raw uint without creating an instance. Bit 31 and the low 16
 * bits never affect the answer. The constructor only stores a uid for the private instance
 * helpers, which forward to the same static extraction. A uid whose code is not listed, such as
 * 0x0000, satisfies none of the predicates.
 */
#pragma warning disable CS1591

namespace Jalvetia.Edes.Output
{
    /// <summary>
    /// Holds no state besides the stored uid, and none of the public checks read it. Every
    /// predicate can be called as UidUtil.UidIsXxx(uid).
    /// </summary>
    public class UidUtil
    {
        /// <summary>
        /// Uid captured by the constructor. It is assigned only there and is read only by the two
        /// private instance helpers.
        /// </summary>
        private uint uint32_;
        /// <summary>
        /// Accepts any uint without validation. A uid whose type code matches no constant is stored
        /// unchanged.
        /// </summary>
        public UidUtil(uint uid)
        {
            uint32_ = uid;
        }
        /// <summary>
        /// Instance form of the type extraction: it passes the stored uid to the static overload,
        /// so it returns the same 0..0x7FFF code a static caller would get.
        /// </summary>
        private uint GetUidType()
        {
            return GetUidType(uint32_);
        }
        /// <summary>
        /// Compares the stored uid's code with type by delegating to the static IsUidType. Nothing
        /// is cached, so the code is extracted again on each call.
        /// </summary>
        private bool IsUidType(uint type)
        {
            return IsUidType(uint32_, type);
        }
        /// <summary>
        /// Extracts bits 16 to 30 as the type code. The result always lies in 0..0x7FFF because the
        /// mask clears bit 31 before the shift.
        /// </summary>
        private static uint GetUidType(uint uid)
        {
            // Example: 0x00650012 and 0x80650012 both become 0x00650000 after the mask and 0x0065
            // after the shift; the low half 0x0012 is discarded.
            return (uid & 0x7FFF0000) >> 16; // the most significant bit is used only in the binary XOREP and not in the textual representation
        }
        /// <summary>
        /// Shared equality test behind every public predicate. A type argument above 0x7FFF can
        /// never match, because the extracted code cannot exceed that value.
        /// </summary>
        private static bool IsUidType(uint uid, uint type)
        {
            // Matches exactly, with no ranges or group membership. UidIsParamtF32 is true for code
            // 0x0064 but not for 0x0065, even though both sit under the same heading.
            return GetUidType(uid) == type;
        }
        // Device Node (DND)
        public static bool UidIsDeviceTypePride(uint uid) { return IsUidType(uid, 0x0001); }
        /// <summary>
        /// Example: uid 0x00020005 masks to 0x00020000 and shifts to 0x0002, so this returns true;
        /// the 0x0005 in the low half plays no part.
        /// </summary>
        public static bool UidIsDeviceId(uint uid) { return IsUidType(uid, 0x0002); }
        public static bool UidIsDevicdeInterface(uint uid) { return IsUidType(uid, 0x0003); }
        public static bool UidIsSoftware(uint uid) { return IsUidType(uid, 0x0004); }
        public static bool UidIsUidtBb(uint uid) { return IsUidType(uid, 0x0005); }
        public static bool UidIsBbct(uint uid) { return IsUidType(uid, 0x0006); }
        public static bool UidIsBbc(uint uid) { return IsUidType(uid, 0x0007); }
        public static bool UidIsBbcr(uint uid) { return IsUidType(uid, 0x0008); }
        public static bool UidIsBbcs(uint uid) { return IsUidType(uid, 0x0009); }
        public static bool UidIsFuncBlockt(uint uid) { return IsUidType(uid, 0x000a); }
        public static bool UidIsFuncBlock(uint uid) { return IsUidType(uid, 0x000b); }
        public static bool UidIsFuncBlockr(uint uid) { return IsUidType(uid, 0x000c); }
        public static bool UidIsFuncBlocks(uint uid) { return IsUidType(uid, 0x000d); }
        public static bool UidIsFnblockArray(uint uid) { return IsUidType(uid, 0x000e); }
        public static bool UidIsStmgrDeviceType(uint uid) { return IsUidType(uid, 0x000f); }
        /// <summary>
        /// The constants are hexadecimal: 0x0010 is sixteen and follows 0x000f. The code ten,
        /// 0x000a, belongs to UidIsFuncBlockt.
        /// </summary>
        public static bool UidIsTestswDeviceType(uint uid) { return IsUidType(uid, 0x0010); }
        public static bool UidIsBbcsCfg(uint uid) { return IsUidType(uid, 0x0011); }
        /// <summary>
        /// Last code of the gapless run 0x0001 to 0x0012. No predicate tests codes 0x0013 through
        /// 0x0031, so such uids return false everywhere.
        /// </summary>
        public static bool UidIsDeviceTypeGeneric(uint uid) { return IsUidType(uid, 0x0012); }
        // Device Information (DEI)
        public static bool UidIsDeviceInfoUint32(uint uid) { return IsUidType(uid, 0x0032); }
        /// <summary>
        /// Code 0x0033 is decimal 51. A uid such as 0x00330007 yields it, and so does 0x8033FFFF,
        /// because the top bit and the low half are ignored.
        /// </summary>
        public static bool UidIsDeviceInfoUtf8String(uint uid) { return IsUidType(uid, 0x0033); }
        public static bool UidIsDeviceInfoSversion(uint uid) { return IsUidType(uid, 0x0034); }
        public static bool UidIsDeviceInfoData(uint uid) { return IsUidType(uid, 0x0035); }
        public static bool UidIsDeviceInfoDataEnum(uint uid) { return IsUidType(uid, 0x0036); }

        // Edes trial
        public static bool UidIsEdesTrial(uint uid) { return IsUidType(uid, 0x0063); }
        // Parameter Data Objects (PAD)
        public static bool UidIsParamtF32(uint uid) { return IsUidType(uid, 0x0064); }
        /// <summary>
        /// Each data-type variant in a group has its own code, and this class has no group-level
        /// check. To ask whether a uid is any of the 0x0064 to 0x006a parameters, a caller must OR
        /// several of these predicates together.
        /// </summary>
        public static bool UidIsParamtInt32(uint uid) { return IsUidType(uid, 0x0065); }
        public static bool UidIsParamtEnum(uint uid) { return IsUidType(uid, 0x0066); }
        public static bool UidIsParamtUtf8String(uint uid) { return IsUidType(uid, 0x0067); }
        public static bool UidIsParamtHex(uint uid) { return IsUidType(uid, 0x0068); }
        public static bool UidIsParamtNanopb(uint uid) { return IsUidType(uid, 0x0069); }
        public static bool UidIsParamtUid(uint uid) { return IsUidType(uid, 0x006a); }
        // Process Data Set point (PDT)
        public static bool UidIsPdstF32(uint uid) { return IsUidType(uid, 0x006e); }
        /// <summary>
        /// Example: 0x006F0001 gives code 0x006f. That is true here and false for the neighbouring
        /// UidIsPdstF32 (0x006e) and UidIsPdstEnum (0x0070).
        /// </summary>
        public static bool UidIsPdstInt32(uint uid) { return IsUidType(uid, 0x006f); }
        public static bool UidIsPdstEnum(uint uid) { return IsUidType(uid, 0x0070); }
        // Process Data Measurement (PDM)
        public static bool UidIsPdmtF32(uint uid) { return IsUidType(uid, 0x0073); }
        /// <summary>
        /// Codes 0x0071 and 0x0072, between the set-point and measurement runs, match no predicate.
        /// </summary>
        public static bool UidIsPdmtInt32(uint uid) { return IsUidType(uid, 0x0074); }
        public static bool UidIsPdmtEnum(uint uid) { return IsUidType(uid, 0x0075); }
        // Monitor Data Objects (MOT)
        public static bool UidIsMontF32(uint uid) { return IsUidType(uid, 0x0078); }
        public static bool UidIsMontInt32(uint uid) { return IsUidType(uid, 0x0079); }
        public static bool UidIsMontEnum(uint uid) { return IsUidType(uid, 0x007a); }
        public static bool UidIsMontUtf8String(uint uid) { return IsUidType(uid, 0x007b); }
        public static bool UidIsMontHex(uint uid) { return IsUidType(uid, 0x007c); }
        /// <summary>
        /// The Mont and Monst runs share one heading but use separate codes, 0x0078 to 0x007c and
        /// 0x007d to 0x007f, so a uid matches at most one of the two name families.
        /// </summary>
        public static bool UidIsMonstF32(uint uid) { return IsUidType(uid, 0x007d); }
        public static bool UidIsMonstInt32(uint uid) { return IsUidType(uid, 0x007e); }
        public static bool UidIsMonstEnum(uint uid) { return IsUidType(uid, 0x007f); }
        // Information Objects (INT)
        public static bool UidIsInfotF32(uint uid) { return IsUidType(uid, 0x0082); }
        public static bool UidIsInfotInt32(uint uid) { return IsUidType(uid, 0x0083); }
        public static bool UidIsInfotEnum(uint uid) { return IsUidType(uid, 0x0084); }
        public static bool UidIsInfotUtf8String(uint uid) { return IsUidType(uid, 0x0085); }
        public static bool UidIsInfotHex(uint uid) { return IsUidType(uid, 0x0086); }
        // Menu Tree (MNT)
        public static bool UidIsMenutTreeParameter(uint uid) { return IsUidType(uid, 0x0087); }
        public static bool UidIsMenutTreeMonitor(uint uid) { return IsUidType(uid, 0x0088); }
        // Tree Tree (TRT)
        public static bool UidIsTreetNode(uint uid) { return IsUidType(uid, 0x008c); }
        /// <summary>
        /// The older tree codes run without gaps from 0x008c to 0x009c: seventeen values, one per
        /// predicate in this block.
        /// </summary>
        public static bool UidIsTreetDetail4waySelect(uint uid) { return IsUidType(uid, 0x008d); }
        public static bool UidIsTreetDetailKeyField(uint uid) { return IsUidType(uid, 0x008e); }
        public static bool UidIsTreetDetailList(uint uid) { return IsUidType(uid, 0x008f); }
        public static bool UidIsTreetDetailListWithValue(uint uid) { return IsUidType(uid, 0x0090); }
        public static bool UidIsTreetDetailDrive(uint uid) { return IsUidType(uid, 0x0091); }
        public static bool UidIsTreetDetailSeatStandard(uint uid) { return IsUidType(uid, 0x0092); }
        public static bool UidIsTreetDetailSeat4wayDirect(uint uid) { return IsUidType(uid, 0x0093); }
        public static bool UidIsTreetDetailParameter(uint uid) { return IsUidType(uid, 0x0094); }
        public static bool UidIsTreetDetailTimeSetting(uint uid) { return IsUidType(uid, 0x0095); }
        public static bool UidIsTreetDetailLink(uint uid) { return IsUidType(uid, 0x0096); }
        public static bool UidIsTreetDetailGenAuxCmd(uint uid) { return IsUidType(uid, 0x0097); }
        public static bool UidIsTreetDetailMouse(uint uid) { return IsUidType(uid, 0x0098); }
        public static bool UidIsTreetDetailClickToPhone(uint uid) { return IsUidType(uid, 0x0099); }
        public static bool UidIsTreetDetailVoicOver(uint uid) { return IsUidType(uid, 0x009a); }
        public static bool UidIsTreetDetailGame(uint uid) { return IsUidType(uid, 0x009b); }
        public static bool UidIsTreetDetailPhotoAlbum(uint uid) { return IsUidType(uid, 0x009c); }

        // Conversion Engine Configuration (COC)
        public static bool UidIsConvengtCfg(uint uid) { return IsUidType(uid, 0x00aa); }
        // Basic Blocktype Mapping (BBY)
        public static bool UidIsBbctMapping(uint uid) { return IsUidType(uid, 0x00b4); }
        // Enumeration types (ENT)
        public static bool UidIsEnumtEtyp(uint uid) { return IsUidType(uid, 0x00be); }
        /// <summary>
        /// Example: 0x00BF0000 yields 0x00bf, so this is true and UidIsEnumtEtyp (0x00be) is false
        /// for the same uid.
        /// </summary>
        public static bool UidIsEnumtEtor(uint uid) { return IsUidType(uid, 0x00bf); }
        public static bool UidIsEnumtDispt(uint uid) { return IsUidType(uid, 0x00c0); }
        // Parameter Data Objects v3 (PAM)
        public static bool UidIsParamF32(uint uid) { return IsUidType(uid, 0x00c8); }
        /// <summary>
        /// These names lack the t of the 0x0064 to 0x006a run (UidIsParamInt32 versus
        /// UidIsParamtInt32), and the two methods test different codes, 0x00c9 and 0x0065.
        /// </summary>
        public static bool UidIsParamInt32(uint uid) { return IsUidType(uid, 0x00c9); }
        public static bool UidIsParamEnum(uint uid) { return IsUidType(uid, 0x00ca); }
        public static bool UidIsParamUtf8String(uint uid) { return IsUidType(uid, 0x00cb); }
        public static bool UidIsParamHex(uint uid) { return IsUidType(uid, 0x00cc); }
        public static bool UidIsParamNanopb(uint uid) { return IsUidType(uid, 0x00cd); }
        public static bool UidIsParamUidReference(uint uid) { return IsUidType(uid, 0x00ce); }
        // Calibration Algorithm Parameter v3 (CAL)
        public static bool UidIsCalparF32(uint uid) { return IsUidType(uid, 0x00d0); }
        /// <summary>
        /// No predicate tests code 0x00cf, which lies between 0x00ce and 0x00d0.
        /// </summary>
        public static bool UidIsCalparInt32(uint uid) { return IsUidType(uid, 0x00d1); }
        // Virtual Process Data In (PDI)
        public static bool UidIsPdAnalogueInput(uint uid) { return IsUidType(uid, 0x00d2); }
        public static bool UidIsPdDigitalInput(uint uid) { return IsUidType(uid, 0x00d3); }
        public static bool UidIsPdVectorInput(uint uid) { return IsUidType(uid, 0x00d4); }
        public static bool UidIsPdUincmdExecute(uint uid) { return IsUidType(uid, 0x00d5); }
        public static bool UidIsPdUincmdState(uint uid) { return IsUidType(uid, 0x00d6); }
        public static bool UidIsPdUincmdScalar(uint uid) { return IsUidType(uid, 0x00d7); }
        public static bool UidIsPdUincmdVector(uint uid) { return IsUidType(uid, 0x00d8); }
        // Monitoring v3 (MON)
        public static bool UidIsMonF32(uint uid) { return IsUidType(uid, 0x00dc); }
        public static bool UidIsMonInt32(uint uid) { return IsUidType(uid, 0x00dd); }
        public static bool UidIsMonEnum(uint uid) { return IsUidType(uid, 0x00de); }
        public static bool UidIsMonUtf8String(uint uid) { return IsUidType(uid, 0x00df); }
        public static bool UidIsMonHex(uint uid) { return IsUidType(uid, 0x00e0); }
        public static bool UidIsMonUidReference(uint uid) { return IsUidType(uid, 0x00e1); }
        /// <summary>
        /// 0x00e2 ends this run and the next run starts at 0x00e6, so uids with codes 0x00e3 to
        /// 0x00e5 match nothing.
        /// </summary>
        public static bool UidIsMonBulkAccess(uint uid) { return IsUidType(uid, 0x00e2); }
        // Information data objects v3 (INF)
        public static bool UidIsInfoF32(uint uid) { return IsUidType(uid, 0x00e6); }
        public static bool UidIsInfoInt32(uint uid) { return IsUidType(uid, 0x00e7); }
        public static bool UidIsInfoEnum(uint uid) { return IsUidType(uid, 0x00e8); }
        public static bool UidIsInfoUtf8String(uint uid) { return IsUidType(uid, 0x00e9); }
        public static bool UidIsInfoHex(uint uid) { return IsUidType(uid, 0x00ea); }
        // Menu Tree V3 (MEN)
        public static bool UidIsMenuTreeParameter(uint uid) { return IsUidType(uid, 0x00eb); }
        /// <summary>
        /// The menu codes 0x00eb and 0x00ec directly follow 0x00ea, the last code of the run above,
        /// with no gap.
        /// </summary>
        public static bool UidIsMenuTreeMonitor(uint uid) { return IsUidType(uid, 0x00ec); }
        // Tree Tree V3 (TRE)
        public static bool UidIsTreeNode(uint uid) { return IsUidType(uid, 0x00f0); }
        /// <summary>
        /// This tree run, 0x00f0 to 0x00fb, has twelve codes and ends at GenAuxCmd. The older run's
        /// mouse, click-to-phone, voice, game and photo album entries have no counterpart here.
        /// </summary>
        public static bool UidIsTreeDetail4waySelect(uint uid) { return IsUidType(uid, 0x00f1); }
        public static bool UidIsTreeDetailKeyField(uint uid) { return IsUidType(uid, 0x00f2); }
        public static bool UidIsTreeDetailList(uint uid) { return IsUidType(uid, 0x00f3); }
        public static bool UidIsTreeDetailListWithValue(uint uid) { return IsUidType(uid, 0x00f4); }
        public static bool UidIsTreeDetailDrive(uint uid) { return IsUidType(uid, 0x00f5); }
        public static bool UidIsTreeDetailSeatStandard(uint uid) { return IsUidType(uid, 0x00f6); }
        public static bool UidIsTreeDetailSeat4wayDirect(uint uid) { return IsUidType(uid, 0x00f7); }
        public static bool UidIsTreeDetailParameter(uint uid) { return IsUidType(uid, 0x00f8); }
        public static bool UidIsTreeDetailTimeSetting(uint uid) { return IsUidType(uid, 0x00f9); }
        public static bool UidIsTreeDetailLink(uint uid) { return IsUidType(uid, 0x00fa); }
        public static bool UidIsTreeDetailGenAuxCmd(uint uid) { return IsUidType(uid, 0x00fb); }
        // Service Internal (SIN)
        public static bool UidIsSysintF32(uint uid) { return IsUidType(uid, 0x0104); }
        /// <summary>
        /// Example: 0x01050000 shifts to 0x0105. Codes above 0x00ff therefore also use the uid's
        /// top byte, still below bit 31.
        /// </summary>
        public static bool UidIsSysintInt32(uint uid) { return IsUidType(uid, 0x0105); }
        public static bool UidIsSysintEnum(uint uid) { return IsUidType(uid, 0x0106); }
        public static bool UidIsSysintUtf8String(uint uid) { return IsUidType(uid, 0x0107); }
        public static bool UidIsSysintHex(uint uid) { return IsUidType(uid, 0x0108); }
        public static bool UidIsSysintNanopb(uint uid) { return IsUidType(uid, 0x0109); }
        public static bool UidIsSysintUidReference(uint uid) { return IsUidType(uid, 0x010a); }
        // Conversion Engine Config V3 (COG)
        public static bool UidIsConvengCfg(uint uid) { return IsUidType(uid, 0x010e); }
        // User Input Controls Type
        public static bool UidIsUinct(uint uid) { return IsUidType(uid, 0x010f); }
        // User Input Command (UIC)
        public static bool UidIsUincmd(uint uid) { return IsUidType(uid, 0x0110); }
        // User Input Command Set (UCS)
        public static bool UidIsUinCmdSet(uint uid) { return IsUidType(uid, 0x0111); }
        // User Input Controls Element (UCE)
        public static bool UidIsUincet(uint uid) { return IsUidType(uid, 0x0112); }
        // User InputProfile (UIP)
        public static bool UidIsUserInputProfileReference(uint uid) { return IsUidType(uid, 0x0113); }
        // User Input FB Profile  (UFB)
        public static bool UidIsUfbprf(uint uid) { return IsUidType(uid, 0x0114); }
        // User Input FB Nav Type  (UNT)
        public static bool UidIsUfbnavt(uint uid) { return IsUidType(uid, 0x0115); }
        // Driver Profile (DRP)
        public static bool UidIsDrvprof(uint uid) { return IsUidType(uid, 0x0116); }
        // Convenio Output Index (COI)
        public static bool UidIsConvengOutputIndex(uint uid) { return IsUidType(uid, 0x0117); }
        // Convenio Input Index (CII)
        public static bool UidIsConvengInputIndex(uint uid) { return IsUidType(uid, 0x0119); }
        // User Input ViewManager (VIM)
        public static bool UidIsUinVm(uint uid) { return IsUidType(uid, 0x011a); }
        // User Input ScreenManager (SCM)
        public static bool UidIsUinSm(uint uid) { return IsUidType(uid, 0x011b); }
        // Basic Blockages Mapping (BBC)
        public static bool UidIsBbcMapping(uint uid) { return IsUidType(uid, 0x0118); }

        // Parameter Data Set V3 Single Parameter Set (PST)
        public static bool UidIsParamrF32(uint uid) { return IsUidType(uid, 0x012c); }
        /// <summary>
        /// Example: 0x012D0003 yields 0x012d. This run begins at 0x012c, so codes 0x011c to 0x012b
        /// match nothing in the class.
        /// </summary>
        public static bool UidIsParamrInt32(uint uid) { return IsUidType(uid, 0x012d); }
        public static bool UidIsParamrEnum(uint uid) { return IsUidType(uid, 0x012e); }
        public static bool UidIsParamrString(uint uid) { return IsUidType(uid, 0x012f); }
        public static bool UidIsParamrHex(uint uid) { return IsUidType(uid, 0x0130); }
        // Process Data Set V3 Single Point (PDS)
        public static bool UidIsPdsF32(uint uid) { return IsUidType(uid, 0x0136); }
        public static bool UidIsPdsInt32(uint uid) { return IsUidType(uid, 0x0137); }
        public static bool UidIsPdsEnum(uint uid) { return IsUidType(uid, 0x0138); }
        public static bool UidIsPdsUtf8String(uint uid) { return IsUidType(uid, 0x0139); }
        public static bool UidIsPdsHex(uint uid) { return IsUidType(uid, 0x013a); }
        /// <summary>
        /// 0x013b ends this run; uids with codes 0x013c to 0x0149 satisfy no predicate until the
        /// run at 0x014a.
        /// </summary>
        public static bool UidIsPdsUint32(uint uid) { return IsUidType(uid, 0x013b); }
        // Information list object V3 (INR)
        public static bool UidIsInforF32(uint uid) { return IsUidType(uid, 0x014a); }
        public static bool UidIsInforInt32(uint uid) { return IsUidType(uid, 0x014b); }
        public static bool UidIsInforEnum(uint uid) { return IsUidType(uid, 0x014c); }
        public static bool UidIsInforUtf8String(uint uid) { return IsUidType(uid, 0x014d); }
        public static bool UidIsInforHex(uint uid) { return IsUidType(uid, 0x014e); }
        // Command state word (CSW)
        public static bool UidIsCmdstaEnum(uint uid) { return IsUidType(uid, 0x015e); }
        // NMT device notification state (NDN)
        public static bool UidIsNmtNotifyEnum(uint uid) { return IsUidType(uid, 0x015f); }
        // NMT device control flag (NDC)
        public static bool UidIsNmtControlEnum(uint uid) { return IsUidType(uid, 0x0160); }
        // Device control flag (DCF)
        public static bool UidIsDeviceControlEnum(uint uid) { return IsUidType(uid, 0x0161); }
        // Device state (DST)
        public static bool UidIsDeviceStateEnum(uint uid) { return IsUidType(uid, 0x0162); }
        // File Transfer Protocol STA flag (FTX)
        public static bool UidIsFiletransferEnum(uint uid) { return IsUidType(uid, 0x0168); }
        // File Command (FCE)
        public static bool UidIsFilecommandEnum(uint uid) { return IsUidType(uid, 0x0169); }
        // File Argument (FAE)
        public static bool UidIsFileargumentEnum(uint uid) { return IsUidType(uid, 0x016a); }
        // File Status (FSE)
        public static bool UidIsFilestatusEnum(uint uid) { return IsUidType(uid, 0x016b); }
        // Startmanager Update Mode and Startmanager commands
        public static bool UidIsStartmanagerStateEnum(uint uid) { return IsUidType(uid, 0x017c); }
        /// <summary>
        /// Pairs with 0x017c above. Both are single-value tests, so a uid carrying code 0x017e
        /// satisfies neither.
        /// </summary>
        public static bool UidIsStartmanagerCommandEnum(uint uid) { return IsUidType(uid, 0x017d); }
        // Parameter Data Sets V4 (PAS)
        public static bool UidIsParamsF32(uint uid) { return IsUidType(uid, 0x0190); }
        public static bool UidIsParamsInt32(uint uid) { return IsUidType(uid, 0x0191); }
        public static bool UidIsParamsEnum(uint uid) { return IsUidType(uid, 0x0192); }
        public static bool UidIsParamsString(uint uid) { return IsUidType(uid, 0x0193); }
        public static bool UidIsParamsHex(uint uid) { return IsUidType(uid, 0x0194); }
        public static bool UidIsParamsNanopb(uint uid) { return IsUidType(uid, 0x0195); }
        public static bool UidIsParamsUidReference(uint uid) { return IsUidType(uid, 0x0196); }
        /// <summary>
        /// Tests 0x0197 within the 0x0190 run, even though its name differs from the Params
        /// predicates around it; no other predicate checks that code.
        /// </summary>
        public static bool UidIsCanopenObjectByOdIndex(uint uid) { return IsUidType(uid, 0x0197); }
        // Process Data Set V3 Single Measurement (PDU)
        public static bool UidIsPdmF32(uint uid) { return IsUidType(uid, 0x019a); }
        /// <summary>
        /// These codes, 0x019a to 0x019f, are distinct from the older measurement run 0x0073 to
        /// 0x0075, so the two families never overlap.
        /// </summary>
        public static bool UidIsPdmInt32(uint uid) { return IsUidType(uid, 0x019b); }
        public static bool UidIsPdmEnum(uint uid) { return IsUidType(uid, 0x019c); }
        public static bool UidIsPdmUtf8String(uint uid) { return IsUidType(uid, 0x019d); }
        public static bool UidIsPdmHex(uint uid) { return IsUidType(uid, 0x019e); }
        public static bool UidIsPdmUint32(uint uid) { return IsUidType(uid, 0x019f); }
        // Monitor Data Set V4 (MOS)
        public static bool UidIsMonsF32(uint uid) { return IsUidType(uid, 0x01a4); }
        public static bool UidIsMonsInt32(uint uid) { return IsUidType(uid, 0x01a5); }
        public static bool UidIsMonsEnum(uint uid) { return IsUidType(uid, 0x01a6); }
        public static bool UidIsMonsUtf8String(uint uid) { return IsUidType(uid, 0x01a7); }
        public static bool UidIsMonsHex(uint uid) { return IsUidType(uid, 0x01a8); }
        public static bool UidIsMonsBulkAccess(uint uid) { return IsUidType(uid, 0x01a9); }
        // Information object V4(INS)
        public static bool UidIsInfosF32(uint uid) { return IsUidType(uid, 0x01ae); }
        public static bool UidIsInfosInt32(uint uid) { return IsUidType(uid, 0x01af); }
        public static bool UidIsInfosEnum(uint uid) { return IsUidType(uid, 0x01b0); }
        public static bool UidIsInfosUtf8String(uint uid) { return IsUidType(uid, 0x01b1); }
        public static bool UidIsInfosHex(uint uid) { return IsUidType(uid, 0x01b2); }
        public static bool UidIsInfosUint32(uint uid) { return IsUidType(uid, 0x01b3); }
        /// <summary>
        /// 0x01b4 differs from the 0x00b4 tested by UidIsBbctMapping only in the 0x0100 bit, so uid
        /// 0x00B40000 matches that predicate and 0x01B40000 matches this one.
        /// </summary>
        public static bool UidIsInfosNanopb(uint uid) { return IsUidType(uid, 0x01b4); }
        // Programmer (PRG)
        public static bool UidIsProgrammerObjectInt32(uint uid) { return IsUidType(uid, 0x01e0); }
        /// <summary>
        /// The programmer run 0x01e0 to 0x01e5 has six types and no F32 variant.
        /// </summary>
        public static bool UidIsProgrammerObjectEnum(uint uid) { return IsUidType(uid, 0x01e1); }
        public static bool UidIsProgrammerObjectUtf8String(uint uid) { return IsUidType(uid, 0x01e2); }
        public static bool UidIsProgrammerObjectNanopb(uint uid) { return IsUidType(uid, 0x01e3); }
        public static bool UidIsProgrammerObjectHex(uint uid) { return IsUidType(uid, 0x01e4); }
        public static bool UidIsProgrammerObjectUint32(uint uid) { return IsUidType(uid, 0x01e5); }
        // FCT
        public static bool UidIsFctStep(uint uid) { return IsUidType(uid, 0x01ea); }
        /// <summary>
        /// UidIsFctStep tests 0x01ea and this method tests 0x01eb, so a uid reported as one is
        /// never reported as the other.
        /// </summary>
        public static bool UidIsFct(uint uid) { return IsUidType(uid, 0x01eb); }
        // Reference Application M (RFM)
        public static bool UidIsRefPopupInfo(uint uid) { return IsUidType(uid, 0x01f4); }
        public static bool UidIsRefPopupWarning(uint uid) { return IsUidType(uid, 0x01f5); }
        public static bool UidIsRefPopupError(uint uid) { return IsUidType(uid, 0x01f6); }

        // Event History Common Error Type
        public static bool UidIsEhAnomaly(uint uid) { return IsUidType(uid, 0x0200); }
        /// <summary>
        /// The five event history codes, 0x0200 to 0x0204, are mutually exclusive. To accept any of
        /// them, a caller must OR the five predicates.
        /// </summary>
        public static bool UidIsEhDefect(uint uid) { return IsUidType(uid, 0x0201); }
        public static bool UidIsEhError(uint uid) { return IsUidType(uid, 0x0202); }
        public static bool UidIsEhFault(uint uid) { return IsUidType(uid, 0x0203); }
        public static bool UidIsEhFailure(uint uid) { return IsUidType(uid, 0x0204); }

        /// <summary>
        /// Stands alone at 0x0208; codes 0x0205 to 0x0207 are matched by nothing.
        /// </summary>
        public static bool UidIsSysStmStateId(uint uid) { return IsUidType(uid, 0x0208); }

        // Language
        public static bool UidIsLanguageFileTag(uint uid) { return IsUidType(uid, 0x0258); }
        public static bool UidIsLanguage(uint uid) { return IsUidType(uid, 0x0259); }
        // Reference to Text (RET)
        public static bool UidIsEnumerationDef(uint uid) { return IsUidType(uid, 0x03e8); }
        /// <summary>
        /// Belongs to the 0x03e8 to 0x03eb run alongside the text references, even though its name
        /// differs.
        /// </summary>
        public static bool UidIsRefText(uint uid) { return IsUidType(uid, 0x03e9); }
        public static bool UidIsRefHelpText(uint uid) { return IsUidType(uid, 0x03ea); }
        public static bool UidIsRefInfoOrErrorTxt(uint uid) { return IsUidType(uid, 0x03eb); }
        // Reference to Resource (RER)
        public static bool UidIsRefScreen(uint uid) { return IsUidType(uid, 0x03ec); }
        /// <summary>
        /// The resource run, 0x03ec to 0x03f3, directly follows the text run, giving twelve
        /// consecutive codes starting at 0x03e8.
        /// </summary>
        public static bool UidIsRefSegScreen(uint uid) { return IsUidType(uid, 0x03ed); }
        public static bool UidIsRefLedPattern(uint uid) { return IsUidType(uid, 0x03ee); }
        public static bool UidIsRefIcon(uint uid) { return IsUidType(uid, 0x03ef); }
        public static bool UidIsRefSounde(uint uid) { return IsUidType(uid, 0x03f0); }
        public static bool UidIsRefFunction(uint uid) { return IsUidType(uid, 0x03f1); }
        public static bool UidIsRefGuiText(uint uid) { return IsUidType(uid, 0x03f2); }
        public static bool UidIsRefProgIcon(uint uid) { return IsUidType(uid, 0x03f3); }
        // Display Positions ENumbers (DPE)
        public static bool UidIsDisplayPositions(uint uid) { return IsUidType(uid, 0x044c); }
        // EndSwitch type ENumbers (HEE)
        public static bool UidIsEndSwitchTypes(uint uid) { return IsUidType(uid, 0x04b0); }
        // Memory position type ENumbers (MPE)
        public static bool UidIsMemoryPositionTypes(uint uid) { return IsUidType(uid, 0x0514); }

        // DeviceSlaveObject (DSO)
        public static bool UidIsDeviceSlaveObject(uint uid) { return IsUidType(uid, 0x07d0); }
        // LogiclamasterObject (LLO)
        public static bool UidIsLogiclamasterObject(uint uid) { return IsUidType(uid, 0x07d1); }
        // NetworkmasterObject (NWO)
        public static bool UidIsNetworkmasterObject(uint uid) { return IsUidType(uid, 0x07d2); }
        // FiletransferObject (FTO)
        public static bool UidIsFiletransferObject(uint uid) { return IsUidType(uid, 0x07d3); }
        // FiletransfersObject (FTS)
        public static bool UidIsFiletransfersObject(uint uid) { return IsUidType(uid, 0x07d4); }
        // GobexObject (GBO)
        public static bool UidIsGobexObject(uint uid) { return IsUidType(uid, 0x07d5); }
        // GobexsObject (GBS)
        public static bool UidIsGobexsObject(uint uid) { return IsUidType(uid, 0x07d6); }
        // GobexStatusEnum (GSE)
        public static bool UidIsGobexStatusEnum(uint uid) { return IsUidType(uid, 0x07d7); }
        // GobexCommandEnum (GCE)
        public static bool UidIsGobexCommandEnum(uint uid) { return IsUidType(uid, 0x07d8); }
        // ProgrammerObjectHandshaking (HSO)
        public static bool UidIsProgrammerObjectHandshaking(uint uid) { return IsUidType(uid, 0x07d9); }
        // DeviceSlaveObjectHandshakings (DSH)
        public static bool UidIsDeviceSlaveObjectHandshakings(uint uid) { return IsUidType(uid, 0x07da); }
        // DiagDatscopeObjmap (DST)
        public static bool UidIsDiagDatscopeObjmap(uint uid) { return IsUidType(uid, 0x07db); }
        // StartmanagerObject (SMO)
        public static bool UidIsStartmanagerObject(uint uid) { return IsUidType(uid, 0x07dc); }
        // MemorydumpObject (MDO)
        public static bool UidIsMemorydumpObject(uint uid) { return IsUidType(uid, 0x07dd); }
        // VersioninfoStruct (VIS)
        public static bool UidIsVersioninfoStruct(uint uid) { return IsUidType(uid, 0x07de); }
        // RemoteExceptionObject (REO)
        public static bool UidIsRemoteExceptionObject(uint uid) { return IsUidType(uid, 0x07df); }

        // Bluetooth Object (BTL)
        public static bool UidIsBluetoothObjectUint32(uint uid) { return IsUidType(uid, 0x0bb8); }
        /// <summary>
        /// Example: 0x0BB90001 yields 0x0bb9 and is true here, while 0x0BB80001 yields 0x0bb8 and
        /// matches UidIsBluetoothObjectUint32 instead.
        /// </summary>
        public static bool UidIsBluetoothObjectHex(uint uid) { return IsUidType(uid, 0x0bb9); }

        // IR Configuration File
        public static bool UidIsIrConfigFile(uint uid) { return IsUidType(uid, 0x0fa0); }
    }
}
