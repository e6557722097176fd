/*
 * Reads uploaded binary files into in-memory models: meta files become a ModelRoot, while seat
 * preset, text and menu tree files become their protobuf stores. Each public entry point reads a
 * four-byte header value from the start of the stream and compares it against fixed constants to
 * pick a loader. New-gen loaders pass the rest of the stream to LoadProtoBufFile.DoLoadNewGenFile
 * and check the inner magic it reports. Legacy loaders validate a length and two CRC32 values and
 * inflate a Deflate blob themselves. For meta files, DoDeserializeProtoMetaToDataModel builds the
 * model in a fixed order: block types, enum definitions, the four parameter-type kinds, block
 * instances, arrays, parameter instances and then min/max cross-references, because each step
 * looks up objects built by an earlier one.
 */
using Jalvetia.Obvono.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using jalvetia.x1meta;
using System.IO.Compression;
using Jalvetia.Obvono.Core.Utilities;
using prineNia;
using jalvetia.x1menutree.v00;
using ProtoBuf;
using jalvetia.x1metav00;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00
{
    /// <summary>
    /// This class is a helper class which provides the interface to import Proto-Buf (Pb0v00) related information.
    /// </summary>
    public static class MetaProtoImporter
    {
        /// <summary>
        /// This is a wrapper method which calls and handles both legacy (v55) & new-gen file format.
        /// </summary>
        /// <param name="memStream">The memory stream containing the uploaded byte stream.</param>
        /// <param name="outStore">The X1 meta store instance as out parameter, which can be further used for other import or export operations.</param>
        /// <returns>Will throw if the header does not match, otherwise will return the prepared model root instance</returns>
        public static ModelRoot DoDeserializeMetaFileToDataModel(MemoryStream memStream, out X1MetaStore outStore)
        {
            Byte[] intArray = new Byte[4];

            // Rewinds so the header is always read from the first byte, whatever the caller's
            // position. The stream is left just past these four bytes, and the loaders below
            // depend on that.
            memStream.Position = 0;
            memStream.Read(intArray, 0, 4);
            UInt32 incomingFileMagic = BitConverter.ToUInt32(intArray, 0);

            // Only two header values are accepted. Any other value falls through to the logged
            // ArgumentException below.
            if (incomingFileMagic == 0xC1A6BB11)
            {
                return DoDeserializeMetaFileToDataModel_NewGen(memStream, out outStore);
            }
            else if (incomingFileMagic == 0xC1A6BB01)
            {
                return DoDeserializeMetaFileToDataModel_Legacy(memStream, out outStore);
            }

            var ex = new ArgumentException($"Magic (legacy/new-gen header) does not match! \r\n Expected:{Magic.MetaMagic.MetaMagicV1} Incoming:{incomingFileMagic}");
            ObvonoLogger.Log.Error(ex);
            throw ex;
        }

        /// <summary>
        /// Loads a seat preset file. Only the new-gen outer header is handled, so any other outer
        /// value returns null with updateNo left at 0. A new-gen file whose inner magic differs
        /// throws.
        /// </summary>
        public static SeatPresetStore DoDeserializeSeatPresetFileTodataModel(MemoryStream memStream, out UInt32 updateNo)
        {
            updateNo = 0;
            Byte[] intArray = new Byte[4];

            memStream.Position = 0;
            memStream.Read(intArray, 0, 4);
            UInt32 incomingFileMagic = BitConverter.ToUInt32(intArray, 0);

            SeatPresetStore seatpreset = null;
            if (incomingFileMagic == 0xC1A6BB11)
            {
                UInt32 Magic;
                // Reads from the current position, just after the outer magic, and reports the
                // inner magic and the update number alongside the payload buffer.
                Byte[] sec = LoadProtoBufFile.DoLoadNewGenFile(memStream, out Magic, out updateNo);
                // We are still not providing backwards compatibility for legacy Preset file.
                if (Magic == 0xC1A6DD10)
                {
                    seatpreset = Serializer.Deserialize<SeatPresetStore>(new MemoryStream(sec, false));
                }
                else
                {
                    // The inner magic is checked only after the outer header has matched. A
                    // mismatch is logged and then thrown.
                    var ex = new ArgumentException($"Seat Preset Magic does not match! \r\n Expected: {0xC1A6DD10} Incoming:{Magic}");
                    ObvonoLogger.Log.Error(ex);
                    throw ex;
                }
            }

            return seatpreset;
        }

        /// <summary>
        /// New-gen meta path. The stream must already be positioned after the outer magic. Either
        /// of two inner values is accepted, and the payload then goes through the shared model
        /// builder.
        /// </summary>
        internal static ModelRoot DoDeserializeMetaFileToDataModel_NewGen(MemoryStream memStream, out X1MetaStore outStore)
        {
            UInt32 Magic;
            UInt32 updateNo;
            Byte[] buffer = LoadProtoBufFile.DoLoadNewGenFile(memStream, out Magic, out updateNo);

            // Allowing older and new version of Meta Proto File (2 Magic is assigned for keep backward compatibility)
            if (Magic != 0xC1A6ED00 && Magic != 0xC1A6ED10)
            {
                var ex = new ArgumentException($"Magic (proto-magic) does not match! \r\n Expected: {Jalvetia.Obvono.Core.Logic.Magic.ProtoMetaMagic.ProtoMetaMagicV1} Incoming: {Magic}");
                ObvonoLogger.Log.Error(ex);
                throw ex;
            }

            return DoDeserializeProtoMetaToDataModel(new MemoryStream(buffer, false), out outStore);
        }

        /// <summary>
        /// Legacy meta path. After the outer magic it expects a 32-bit compressed length, a CRC32
        /// of the compressed bytes, a value compared against the CRC32 of the inflated bytes, and
        /// then the compressed bytes themselves.
        /// </summary>
        internal static ModelRoot DoDeserializeMetaFileToDataModel_Legacy(MemoryStream memStream, out X1MetaStore outStore)
        {
            // This method is obsolete, because we won't support legacy file format from here.
            // It will still be here for "backup" purpose, so that we can support both new and old gen.

            Byte[] intArray = new Byte[4];

            // There is no rewind here. Reading continues right after the four magic bytes consumed
            // by the caller, so calling this on a rewound stream would read the magic as the
            // length.
            memStream.Read(intArray, 0, 4);
            Int32 comprLen = BitConverter.ToInt32(intArray, 0);
            // Bounds the allocation below. For example, a length of 100 or 600000 is rejected
            // before any buffer is created, while 4096 passes.
            if (comprLen < 128 || comprLen > 524288)
            {
                // do not support so big zipped blobs
                throw new ArgumentException("Len invalid!");
            }

            memStream.Read(intArray, 0, 4);
            UInt32 comprCRC = BitConverter.ToUInt32(intArray, 0);
            memStream.Read(intArray, 0, 4);
            UInt32 uncompLen = BitConverter.ToUInt32(intArray, 0);

            // The header buffer is replaced by one sized to the compressed length, and the same
            // variable is reused for the payload.
            intArray = new Byte[comprLen];
            memStream.Read(intArray, 0, comprLen);

            // Rejects damaged compressed input before any attempt to inflate it.
            if (Crc32.Compute(intArray) != comprCRC)
            {
                throw new ArgumentException("CRC (raw input data) does not match!");
            }

            using (var compressedMemStm = new MemoryStream(intArray, false))
            using (var resultMemStream = new MemoryStream(200000))
            {
                // Decompresses raw Deflate data. leaveOpen is true because the enclosing using
                // statement disposes the source stream itself.
                using (var metaDeflaterStream = new DeflateStream(compressedMemStm, CompressionMode.Decompress, true))
                {
                    metaDeflaterStream.CopyTo(resultMemStream, 65536);
                    // 64kB blocks read-write speedup.
                }

                // From here on, intArray holds the inflated bytes, which are both CRC-checked and
                // deserialized.
                intArray = resultMemStream.ToArray();
            }

            // The third header word must equal the CRC32 of the inflated bytes, so a successful
            // inflate alone is not enough.
            if (Crc32.Compute(intArray) != uncompLen)
            {
                throw new ArgumentException("CRC (after decompress) does not match!");
            }

            return DoDeserializeProtoMetaToDataModel(new MemoryStream(intArray, false), out outStore);
        }

        /// <summary>
        /// Builds the ModelRoot from a deserialized X1MetaStore and also hands the store back
        /// through outStore. Each stage fills a dictionary keyed by GUID that later stages look up,
        /// so the order of the sections matters. Dictionary.Add throws on a repeated GUID within
        /// any section. Lookups that fail leave the reference unset instead of failing, except that
        /// enum parameter types require the enum definition list.
        /// </summary>
        internal static ModelRoot DoDeserializeProtoMetaToDataModel(Stream metaStm, out X1MetaStore outStore)
        {
            // metaStm is the decoded payload from either the new-gen or the legacy path.
            // Everything below reads only from metaDeser.
            X1MetaStore metaDeser = Serializer.Deserialize<X1MetaStore>(metaStm);
            outStore = metaDeser;

            ModelRoot root = new ModelRoot();

            // functional blocks and arrays by GUID
            root.FuncBlocksAndArraysByGuid = new Dictionary<UInt32, EntityBase>(32);

            // ========== Make sure that FUNCTIONAL BLOCK TYPES are converted correctly
            List<X1MetaFuncBlkType> fbts = metaDeser.fb_types;

            Dictionary<UInt32, FunctionalBlockType> fbtFnBlkDic;

            // fb_types is used without a null check, so the store has to carry a block-type list,
            // even an empty one.
            fbtFnBlkDic = new Dictionary<UInt32, FunctionalBlockType>(fbts.Count);

            foreach (X1MetaFuncBlkType fbt in fbts)
            {
                FunctionalBlockType fbtOut = new FunctionalBlockType()
                {
                    Kind = EntityKind.FunctionalBlockType
                };

                MetaToFbt(fbt, fbtOut);

                // Each converted type is keyed by its meta type_guid, the same value MetaToFbt
                // writes into Guid, so a repeated type_guid throws here.
                fbtFnBlkDic.Add(fbt.type_guid, fbtOut);
            }
            // FUNCTIONAL BLOCK TYPES DONE ==========

            // ========== Make sure that ENUMS are converted correctly
            List<X1MetaEnumerationDefine> enuDefines = metaDeser.enum_defines;

            Dictionary<UInt32, EnumTypeDefinition> enumDics;

            // enumDics stays null only when the store has no enum list. An empty list yields an
            // empty dictionary, which matters for the check on enum parameter types below.
            enumDics = null;

            if (enuDefines != null)
            {
                enumDics = new Dictionary<uint, EnumTypeDefinition>(enuDefines.Count);

                foreach (X1MetaEnumerationDefine metDef in enuDefines)
                {
                    // An unspecified style maps to EnumStyle.Undefined. Otherwise the raw value is
                    // cast directly to EnumStyle.
                    EnumStyle enumStyleLocal = metDef.enum_styleSpecified ? (EnumStyle)metDef.enum_style : EnumStyle.Undefined;

                    EnumTypeDefinition enuDef = new EnumTypeDefinition()
                    {
                        DispTypeGuid = metDef.enum_guid,
                        EnumStyle = enumStyleLocal,
                        EnumeratorValues = metDef.etor_values,
                        DisplayNameGuids = metDef.etor_txt_guids
                    };
                    // A repeated enum_guid makes Add throw.
                    enumDics.Add(metDef.enum_guid, enuDef);
                }

                // EnumDefinesByGuid is assigned only when the list exists. Otherwise the property
                // keeps whatever value ModelRoot started with.
                root.EnumDefinesByGuid = enumDics;
            }
            // ENUMS DONE =============================

            // ========== Make sure that ENUM CONFIGURATION PARAMETER TYPES are converted correctly
            List<X1MetaParamTypeEnum> enumConfParTypes = metaDeser.par_types_enum;

            Dictionary<UInt32, EnumParameterType> enumParTypes = null;

            // An absent list and an empty list are treated the same way: the dictionary stays
            // null, and parameter instances later skip this kind.
            if (enumConfParTypes != null && enumConfParTypes.Count > 0)
            {
                // Enum parameter types need the enum list to be present, though it may be empty.
                // When it is empty, FindDispEnum simply finds nothing.
                if (enumDics == null)
                {
                    var ex = new ArgumentNullException("Enums require enum defines!");
                    ObvonoLogger.Log.Error(ex);
                    throw ex;
                }

                enumParTypes = new Dictionary<UInt32, EnumParameterType>(enumConfParTypes.Count);

                foreach (X1MetaParamTypeEnum metaEnumParType in enumConfParTypes)
                {
                    EnumParameterType epOut = new EnumParameterType();

                    // The shared fields are filled first, so epOut.Guid already holds the type
                    // GUID when it is used as the key below.
                    CommonToBaseParamType(metaEnumParType.pt_common, epOut, fbtFnBlkDic);

                    epOut.DefaultValue = metaEnumParType.default_val;

                    // Links the display enum only when enumeration_guid is non-zero and present in
                    // enumDics. Otherwise EnumDispTypeRef stays unset.
                    FindDispEnum(metaEnumParType, epOut, enumDics);

                    enumParTypes.Add(epOut.Guid, epOut);
                }

            }
            // ENUM CONFIGURATION PARAMETER TYPES DONE ==========

            // ========== Make sure that INT32 CONFIGURATION PARAMETER TYPES are converted correctly
            Dictionary<UInt32, Int32ParameterType> int32ParTypes = null;

            List<X1MetaParamTypeInt32> int32ConfParTypes = metaDeser.par_types_i32;

            if (int32ConfParTypes != null && int32ConfParTypes.Count > 0)
            {
                int32ParTypes = new Dictionary<UInt32, Int32ParameterType>(int32ConfParTypes.Count);

                foreach (X1MetaParamTypeInt32 metaInt32ParType in int32ConfParTypes)
                {
                    Int32ParameterType i32Out = new Int32ParameterType();

                    CommonToBaseParamType(metaInt32ParType.pt_common, i32Out, fbtFnBlkDic);

                    i32Out.DefaultValue = metaInt32ParType.default_val;
                    // A step of 0 becomes 1, so a file that omits the step still yields a usable
                    // increment. Any non-zero step, including a negative one, passes through
                    // unchanged.
                    i32Out.StepSize = (metaInt32ParType.step_size == 0) ? 1 : metaInt32ParType.step_size;
                    i32Out.Unit = metaInt32ParType.pt_common.unit;

                    i32Out.AbsoluteMinimum = metaInt32ParType.abs_minimum;
                    i32Out.AbsoluteMaximum = metaInt32ParType.abs_maximum;

                    int32ParTypes.Add(i32Out.Guid, i32Out);
                }

            }
            // INT32 CONFIGURATION PARAMETER TYPES DONE ==========

            // ========== Make sure that STRING CONFIGURATION PARAMETER TYPES are converted correctly
            Dictionary<UInt32, StringParameterType> strParTypes = null;

            List<X1MetaParamTypeString> stringConfParTypes = metaDeser.par_types_string;

            if (stringConfParTypes != null && stringConfParTypes.Count > 0)
            {
                strParTypes = new Dictionary<UInt32, StringParameterType>(stringConfParTypes.Count);

                foreach (X1MetaParamTypeString metaStrParType in stringConfParTypes)
                {
                    StringParameterType strOut = new StringParameterType();

                    // String types nest their common part one level deeper, under pt_bin, which
                    // also holds the default value and the length limits.
                    CommonToBaseParamType(metaStrParType.pt_bin.pt_common, strOut, fbtFnBlkDic);

                    strOut.DefaultValue = metaStrParType.pt_bin.default_val;
                    strOut.Unit = metaStrParType.pt_bin.pt_common.unit;

                    strOut.MinLen = metaStrParType.pt_bin.min_len;
                    strOut.MaxLen = metaStrParType.pt_bin.max_len;
                    strOut.EncodingType = metaStrParType.encoding_type;

                    strParTypes.Add(strOut.Guid, strOut);
                }

            }
            // STRING CONFIGURATION PARAMETER TYPES DONE ==========

            // ========== Make sure that FLOAT32 CONFIGURATION PARAMETER TYPES are converted correctly
            Dictionary<UInt32, Float32ParameterType> float32ParTypes = null;

            List<X1MetaParamTypeF32> float32ConfParTypes = metaDeser.par_types_f32;

            if (float32ConfParTypes != null && float32ConfParTypes.Count > 0)
            {
                float32ParTypes = new Dictionary<UInt32, Float32ParameterType>(float32ConfParTypes.Count);

                foreach (X1MetaParamTypeF32 metaF32 in float32ConfParTypes)
                {
                    Float32ParameterType f32Out = new Float32ParameterType();

                    CommonToBaseParamType(metaF32.pt_common, f32Out, fbtFnBlkDic);

                    f32Out.TargetScale = metaF32.target_scale;
                    f32Out.DefaultValue = metaF32.default_val;
                    // As for Int32, a zero step becomes 1.0f.
                    f32Out.StepSize = (metaF32.step_size == 0) ? 1.0f : metaF32.step_size;
                    // f32_kind is cast directly to Float32Kind, so its raw value is kept even if
                    // no named member matches it.
                    f32Out.Float32Kind = (Float32Kind)metaF32.f32_kind;
                    f32Out.Unit = metaF32.pt_common.unit;

                    f32Out.AbsoluteMinimum = metaF32.abs_minimum;
                    f32Out.AbsoluteMaximum = metaF32.abs_maximum;

                    float32ParTypes.Add(f32Out.Guid, f32Out);
                }

            }
            // FLOAT32 CONFIGURATION PARAMETER TYPES DONE ==========

            // ========== Make sure that FUNCTIONAL BLOCK INSTANCES are instantiated correctly
            Dictionary<UInt32, FunctionalBlock> funcBlksByGuid = null;

            List<X1MetaFuncBlkInstance> funcBlksMetaInsts = metaDeser.fb_instances;

            // The block dictionary is created only when the list is non-empty. Otherwise
            // funcBlksByGuid stays null.
            if (funcBlksMetaInsts != null && funcBlksMetaInsts.Count > 0)
            {
                funcBlksByGuid = new Dictionary<uint, FunctionalBlock>(funcBlksMetaInsts.Count);

                foreach (X1MetaFuncBlkInstance metfBlk in funcBlksMetaInsts)
                {
                    FunctionalBlock dmFnBlk = new FunctionalBlock()
                    {
                        Kind = EntityKind.ConcreteFunctionalBlock
                    };
                    dmFnBlk.Guid = metfBlk.inst_guid;
                    // Optional protobuf fields are copied only when their Specified flag is set.
                    // Otherwise identification becomes null and DisplayNameTextGuid keeps its
                    // default.
                    dmFnBlk.Identification = (metfBlk.identificationSpecified) ? metfBlk.identification : null;
                    if (metfBlk.name_txt_guidSpecified)
                    {
                        dmFnBlk.DisplayNameTextGuid = metfBlk.name_txt_guid;
                    }
                    // A zero fbt_guid means no type. A non-zero GUID that matches no converted
                    // type also leaves FbtRef unset.
                    if (metfBlk.fbt_guid != 0)
                    {
                        FunctionalBlockType funcBlkTyp = null;
                        if (fbtFnBlkDic.TryGetValue(metfBlk.fbt_guid, out funcBlkTyp))
                        {
                            dmFnBlk.FbtRef = funcBlkTyp;
                        }
                    }

                    // Create a new dictionary of the "right" (High perf) kind, but was orig meta have "playIds" instead of guids
                    dmFnBlk.ParamsByGuid = new Dictionary<uint, BaseParameter>(24);

                    // Add new FB to external dic
                    funcBlksByGuid.Add(dmFnBlk.Guid, dmFnBlk);
                    // Every block first goes into the root's top-level dictionary. Blocks that
                    // belong to an array are moved out of it in the next section, while
                    // funcBlksByGuid keeps all of them so parameters can still find their block.
                    root.FuncBlocksAndArraysByGuid.Add(dmFnBlk.Guid, dmFnBlk);
                }
            }
            // FUNCTIONAL BLOCK INSTANCES DONE ==========

            // ========== Make sure that FUNCTIONAL BLOCK ARRAYS are instantiated correctly
            Dictionary<UInt32, FunctionalBlockArray> arrayByGuid = null;

            List<X1MetaFuncBlkArray> metaFbtArrays = metaDeser.fba_arrays;

            if (metaFbtArrays != null && metaFbtArrays.Count > 0)
            {
                arrayByGuid = new Dictionary<UInt32, FunctionalBlockArray>(metaFbtArrays.Count);

                foreach (X1MetaFuncBlkArray fnBlkArray in metaFbtArrays)
                {
                    // WE Require something in array, we can skip, if there is nothing ;)
                    if (fnBlkArray.fba_instances == null || fnBlkArray.fba_instances.Count == 0)
                    {
                        // Arrays without member GUIDs are dropped entirely and never appear in the
                        // model.
                        continue;
                    }

                    FunctionalBlockArray fnBlkArr = new FunctionalBlockArray()
                    {
                        Kind = EntityKind.FunctionalBlockArray
                    };
                    fnBlkArr.Guid = fnBlkArray.instarray_guid;
                    fnBlkArr.Identification = (fnBlkArray.identificationSpecified) ? fnBlkArray.identification : null;

                    if (fnBlkArray.name_txt_guidSpecified)
                    {
                        fnBlkArr.DisplayNameTextGuid = fnBlkArray.name_txt_guid;
                    }

                    // Create dictionary
                    fnBlkArr.FnBlocksByGuid = new Dictionary<UInt32, FunctionalBlock>(fnBlkArray.fba_instances.Count);

                    // Unlike block instances, the array's type link depends on the Specified flag
                    // rather than on a zero check.
                    if (fnBlkArray.fbt_guidSpecified)
                    {
                        FunctionalBlockType fnBlkTyp = null;
                        if (fbtFnBlkDic.TryGetValue(fnBlkArray.fbt_guid, out fnBlkTyp))
                        {
                            fnBlkArr.BaseFbtRef = fnBlkTyp;
                        }
                    }

                    // Connect functional instances to array
                    foreach (UInt32 guid in fnBlkArray.fba_instances)
                    {
                        EntityBase entityRef;
                        // Only blocks still at top level are moved. A GUID that is not found,
                        // names another array, or was already claimed by an earlier array (or
                        // earlier in this same list) is ignored, so a block ends up in at most one
                        // array.
                        if (root.FuncBlocksAndArraysByGuid.TryGetValue(guid, out entityRef))
                        {
                            if (entityRef is FunctionalBlock fb)
                            {
                                root.FuncBlocksAndArraysByGuid.Remove(guid);
                                fnBlkArr.FnBlocksByGuid.Add(guid, fb);
                            }
                        }
                    }

                    // Add new blk arr to external dic
                    arrayByGuid.Add(fnBlkArr.Guid, fnBlkArr);
                    // The array takes its members' place at top level. An array GUID equal to a
                    // block GUID still at top level makes this Add throw.
                    root.FuncBlocksAndArraysByGuid.Add(fnBlkArr.Guid, fnBlkArr);
                }
            }
            // FUNCTIONAL BLOCK ARRAYS DONE ==========

            // ========== Make sure that PARAMETER INSTANCES are converted correctly
            List<X1MetaParamInstance> parInstances = metaDeser.param_instances;

            // param_instances is iterated without a null check, so the store has to carry this
            // list.
            foreach (X1MetaParamInstance paraInst in parInstances)
            {
                BaseParameter parOut = null;

                // The parameter's kind is found by looking up its ref_type_guid in the type
                // dictionaries in the order Int32, Enum, Float32, String, and the first hit wins.
                // Each parameter gets a new type object constructed from the shared one.
                Int32ParameterType int32ParamType;
                if (int32ParTypes != null && int32ParTypes.TryGetValue(paraInst.ref_type_guid, out int32ParamType))
                {
                    parOut = new Int32Parameter()
                    {
                        DataType = ParameterDataType.Int32,
                        Int32ParamTypeRef = new Int32ParameterType(int32ParamType)
                    };
                }
                else
                {
                    EnumParameterType enumParamType;
                    if (enumParTypes != null && enumParTypes.TryGetValue(paraInst.ref_type_guid, out enumParamType))
                    {
                        parOut = new EnumParameter
                        {
                            DataType = ParameterDataType.Enum,
                            EnumParamTypeRef = new EnumParameterType(enumParamType)
                        };
                    }
                    else
                    {
                        Float32ParameterType f32ParamType;
                        if (float32ParTypes != null && float32ParTypes.TryGetValue(paraInst.ref_type_guid, out f32ParamType))
                        {
                            parOut = new Float32Parameter
                            {
                                DataType = ParameterDataType.Float,
                                Float32ParamTypeRef = new Float32ParameterType(f32ParamType)
                            };
                        }
                        else
                        {
                            StringParameterType spt;
                            if (strParTypes != null && strParTypes.TryGetValue(paraInst.ref_type_guid, out spt))
                            {
                                parOut = new StringParameter
                                {
                                    DataType = ParameterDataType.String,
                                    StringTypeRef = new StringParameterType(spt)
                                };
                            }
                        }
                    }
                }

                // EPIC FAIL -> no param type, no param!!
                if (parOut != null)
                {
                    // Instances whose type GUID matches no dictionary produce no parameter at all,
                    // but they still count in CountOfParams below.
                    parOut.Kind = EntityKind.ConcreteParameter;
                    parOut.Guid = paraInst.inst_guid;
                    parOut.NonClonable = paraInst.non_clonable;

                    // Up to three max and three min references are copied as raw GUIDs. Extra
                    // entries are ignored, and absent ones leave their field untouched. For
                    // example, MaxParRef [7, 9] sets MaxParRef_1 = 7 and MaxParRef_2 = 9 and
                    // leaves MaxParRef_3 as it was, which the cross-reference pass treats as no
                    // reference when it is 0.
                    if (paraInst.MaxParRef != null)
                    {
                        if (paraInst.MaxParRef.Count >= 1)
                            parOut.MaxParRef_1 = paraInst.MaxParRef[0];
                        if (paraInst.MaxParRef.Count >= 2)
                            parOut.MaxParRef_2 = paraInst.MaxParRef[1];
                        if (paraInst.MaxParRef.Count >= 3)
                            parOut.MaxParRef_3 = paraInst.MaxParRef[2];
                    }

                    if (paraInst.MinParRef != null)
                    {
                        if (paraInst.MinParRef.Count >= 1)
                            parOut.MinParRef_1 = paraInst.MinParRef[0];
                        if (paraInst.MinParRef.Count >= 2)
                            parOut.MinParRef_2 = paraInst.MinParRef[1];
                        if (paraInst.MinParRef.Count >= 3)
                            parOut.MinParRef_3 = paraInst.MinParRef[2];
                    }

                    parOut.DisplayNameTextGuid = paraInst.name_txt_guid;
                    parOut.HelpTextGuid = paraInst.help_txt_guid;

                    // Find the right function-block and add paramater there too (even though they are in paramstore collection)
                    FunctionalBlock fnBlkRef;
                    // A parameter is reachable from the model only if ref_fb_guid names a known
                    // block instance, possibly one that now sits inside an array. Otherwise the
                    // parameter is built and then discarded.
                    if (funcBlksByGuid.TryGetValue(paraInst.ref_fb_guid, out fnBlkRef))
                    {
                        parOut.FbRef = fnBlkRef;
                        fnBlkRef.ParamsByGuid.Add(parOut.Guid, parOut);
                    }

                }
            }
            // PARAMETER INSTANCES DONE ==========

            // ========== Find CROSS-REFERENCES DONE AFTERWARDS


            foreach (UInt32 varGuid in GetAllparamGuids(root))
            {
                // Resolution runs only after every parameter has been attached, so a reference may
                // point to a parameter defined later in the file. Each lookup is a linear scan
                // over all blocks, and a parameter can need up to seven of them.
                BaseParameter parRef = GetParameterRef(varGuid, root) as BaseParameter;

                if (parRef != null)
                {
                    // Only non-zero GUIDs are resolved. A GUID that resolves to nothing leaves the
                    // corresponding Real reference null.
                    if (parRef.MaxParRef_1 != 0)
                        parRef.MaxParRefReal_1 = (BaseParameter)GetParameterRef(parRef.MaxParRef_1, root);
                    if (parRef.MaxParRef_2 != 0)
                        parRef.MaxParRefReal_2 = (BaseParameter)GetParameterRef(parRef.MaxParRef_2, root);
                    if (parRef.MaxParRef_3 != 0)
                        parRef.MaxParRefReal_3 = (BaseParameter)GetParameterRef(parRef.MaxParRef_3, root);

                    if (parRef.MinParRef_1 != 0)
                        parRef.MinParRefReal_1 = (BaseParameter)GetParameterRef(parRef.MinParRef_1, root);
                    if (parRef.MinParRef_2 != 0)
                        parRef.MinParRefReal_2 = (BaseParameter)GetParameterRef(parRef.MinParRef_2, root);
                    if (parRef.MinParRef_3 != 0)
                        parRef.MinParRefReal_3 = (BaseParameter)GetParameterRef(parRef.MinParRef_3, root);
                }
                // ParameterGuids and ParameterReferences are filled in step, so index i of one
                // matches index i of the other, including a null reference when the lookup failed.
                root.ParameterGuids.Add(varGuid);
                root.ParameterReferences.Add(parRef);
            }

            // ========== ALL BEHAVIOUR PARTS AFTER MAKING ALL "STATIC" CONNECTIONS
            root.SwitchDefinitions = metaDeser.MioSwitches;

            root.FunctionDefinitions = metaDeser.MioFunctions;

            root.CombinedFunctionDefinitions = metaDeser.CombinedMioFunctions;
            foreach (var combinedFunctionDefinition in root.CombinedFunctionDefinitions)
            {
                // FirstOrDefault leaves FunctionOne or FunctionTwo null when no function
                // definition carries that GUID. When several definitions carry it, the first in
                // list order is used.
                combinedFunctionDefinition.FunctionOne = root.FunctionDefinitions.FirstOrDefault(definition =>
                    definition.Guid == combinedFunctionDefinition.GuidFunctionOne);
                combinedFunctionDefinition.FunctionTwo = root.FunctionDefinitions.FirstOrDefault(definition =>
                    definition.Guid == combinedFunctionDefinition.GuidFunctionTwo);
            }

            root.ExceptionHandlerParams = metaDeser.ExceptionHdlDef;

            // ========== ALL BEHAVIOUR PARTS AFTER MAKING ALL "STATIC" CONNECTIONS DONE

            root.CountOfParams = parInstances.Count;

            return root;
        }

        /// <summary>
        /// Finds the entity with the given GUID by walking the top-level dictionary. An array
        /// matches on its own GUID; otherwise its member blocks, and each standalone block, are
        /// passed to ModelRoot.CheckFunctionalBlock, and the first non-null result is returned. The
        /// result is null when nothing matches or the dictionary is null.
        /// </summary>
        private static EntityBase GetParameterRef(UInt32 guid, ModelRoot root)
        {
            EntityBase parRef = null;

            if (root.FuncBlocksAndArraysByGuid != null)
            {

                foreach (KeyValuePair<uint, EntityBase> keyValuePair in root.FuncBlocksAndArraysByGuid)
                {
                    if (keyValuePair.Value is FunctionalBlockArray)
                    {
                        FunctionalBlockArray blockArray = (FunctionalBlockArray)keyValuePair.Value;
                        if (blockArray.Guid == guid)
                        {
                            parRef = blockArray;
                            // break leaves the outer loop with the array as the result, which is
                            // then returned at the end of the method.
                            break;
                        }
                        foreach (KeyValuePair<uint, FunctionalBlock> item in blockArray.FnBlocksByGuid)
                        {
                            parRef = root.CheckFunctionalBlock(item.Value, guid);
                            if (parRef != null) return parRef;
                        }
                    }
                    else
                    {
                        // Non-array entries are the FunctionalBlock instances built above. The as
                        // cast would pass null for any other entity type.
                        parRef = root.CheckFunctionalBlock(keyValuePair.Value as FunctionalBlock, guid);
                        if (parRef != null) return parRef;
                    }
                }
            }

            return parRef;
        }

        /// <summary>
        /// Lists the GUIDs of all parameters attached to blocks, both standalone blocks and array
        /// members, in dictionary enumeration order. Parameters that were never attached to a block
        /// are not included.
        /// </summary>
        private static List<UInt32> GetAllparamGuids(ModelRoot root)
        {
            List<UInt32> list = new List<UInt32>();
            Dictionary<uint, EntityBase> dic = root.FuncBlocksAndArraysByGuid;

            if (dic != null)
            {
                foreach (KeyValuePair<uint, EntityBase> keyValuePair in dic)
                {
                    if (keyValuePair.Value is FunctionalBlockArray)
                    {
                        foreach (KeyValuePair<uint, FunctionalBlock> blockPair in ((FunctionalBlockArray)keyValuePair.Value).FnBlocksByGuid)
                        {
                            foreach (KeyValuePair<uint, BaseParameter> paramPair in blockPair.Value.ParamsByGuid)
                            {
                                list.Add(paramPair.Value.Guid);
                            }
                        }
                    }
                    else
                    {
                        // The direct cast relies on top-level entries being either arrays or
                        // blocks, which holds for roots built by
                        // DoDeserializeProtoMetaToDataModel.
                        foreach (KeyValuePair<uint, BaseParameter> paramPair in ((FunctionalBlock)keyValuePair.Value).ParamsByGuid)
                        {
                            list.Add(paramPair.Value.Guid);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Accepts only the new-gen text header and then uses the same loader as text files, so
        /// help files are read with the text payload format and their pairs are added to dict.
        /// </summary>
        public static X1DraftGuidToTextStore DoDeserializeHelpFileToDict(MemoryStream memStream, Dictionary<uint, string> dict, out string lang)
        {
            Byte[] intArray = new Byte[4];

            memStream.Position = 0;
            memStream.Read(intArray, 0, 4);
            UInt32 incomingFileMagic = BitConverter.ToUInt32(intArray, 0);

            if (incomingFileMagic == 0xC1A6BB12)
            {
                return DoDeserializeTextsFileToDict_NewGen(memStream, dict, out lang);
            }

            throw new ArgumentException($"Help magic (legacy/new-gen header) does not match! \r\n Expected:{Magic.TextMagic.TextMagicV1} Incoming:{incomingFileMagic}");
        }

        /// <summary>
        /// This method deserializes the incoming text (application-draft) content and does the translation to available dictionary object.
        /// </summary>
        /// <param name="memStream">The memory stream containing incoming byte stream</param>
        /// <param name="dict">Will be populated with text GUID as key and the actual text as value.</param>
        /// <param name="lang">The language of the incoming text file - as out parameter</param>
        /// <returns>Will throw if the header does not match, otherwise will return the draft composite</returns>

        public static X1DraftGuidToTextStore DoDeserializeTextsFileToDict(MemoryStream memStream, Dictionary<uint, string> dict, out string lang)
        {
            Byte[] intArray = new Byte[4];

            // As for meta files, the header is read from the start, and the stream is left just
            // after it for the chosen loader.
            memStream.Position = 0;
            memStream.Read(intArray, 0, 4);
            UInt32 incomingFileMagic = BitConverter.ToUInt32(intArray, 0);

            if (incomingFileMagic == 0xC1A6BB12)
            {
                return DoDeserializeTextsFileToDict_NewGen(memStream, dict, out lang);
            }
            else if (incomingFileMagic == 0xC1A6BB02)
            {
                return DoDeserializeTextsFileToDict_Legacy(memStream, dict, out lang);
            }

            throw new ArgumentException($"Text magic (legacy/new-gen header) does not match! \r\n Expected:{Magic.TextMagic.TextMagicV1} Incoming:{incomingFileMagic}");
        }

        /// <summary>
        /// Adds every GUID/text pair to the caller's dict. Dictionary.Add throws if a GUID repeats
        /// within the file or already exists in dict, which matters when several files are merged
        /// into one dictionary.
        /// </summary>
        public static X1DraftGuidToTextStore DoDeserializeTextsFileToDict_NewGen(MemoryStream memStream, Dictionary<uint, string> dict, out string lang)
        {
            UInt32 Magic;
            UInt32 updateNo;
            Byte[] buffer = LoadProtoBufFile.DoLoadNewGenFile(memStream, out Magic, out updateNo);

            // Text files accept only one inner value, whereas the meta loader accepts two.
            if (Magic != 0xC1AD1315)
            {
                throw new ArgumentException($"Meta file magic (proto - magic) does not match! \r\n Expected:{0xC1AD1315} Incoming:{Magic}");
            }

            X1DraftGuidToTextStore x1Guids = Serializer.Deserialize<X1DraftGuidToTextStore>(new MemoryStream(buffer, false));

            foreach (X1DraftGuidToText row in x1Guids.g2t)
            {
                dict.Add(row.guid, row.text);
            }

            // This translated dictionary can be very large, 
            // nullify after task
            x1Guids.g2t.Clear();

            // The returned store keeps its language and other fields, but its g2t list has already
            // been emptied, so callers must read the texts from dict.
            lang = x1Guids.language;

            return x1Guids;
        }

        /// <summary>
        /// Legacy text path with the same header layout and checks as the legacy meta loader:
        /// length between 128 and 524288, a CRC32 of the compressed bytes and a CRC32 of the
        /// inflated bytes. It also expects the stream to sit just past the magic.
        /// </summary>
        public static X1DraftGuidToTextStore DoDeserializeTextsFileToDict_Legacy(MemoryStream memStream, Dictionary<uint, string> dict, out string lang)
        {
            Byte[] intArray = new Byte[4];

            memStream.Read(intArray, 0, 4);
            Int32 comprLen = BitConverter.ToInt32(intArray, 0);
            if (comprLen < 128 || comprLen > 524288)
            {
                // do not support so big zipped blobs
                throw new ArgumentException("Len invalid!");
            }

            memStream.Read(intArray, 0, 4);
            UInt32 comprCRC = BitConverter.ToUInt32(intArray, 0);
            memStream.Read(intArray, 0, 4);
            UInt32 uncompLen = BitConverter.ToUInt32(intArray, 0);

            intArray = new Byte[comprLen];
            memStream.Read(intArray, 0, comprLen);

            if (Crc32.Compute(intArray) != comprCRC)
            {
                throw new ArgumentException("CRC (raw input data) does not match!");
            }

            using (var compressedMemStm = new MemoryStream(intArray, false))
            using (var resultMemStream = new MemoryStream(200000))
            {
                using (var metaDeflaterStream = new DeflateStream(compressedMemStm, CompressionMode.Decompress, true))
                {
                    metaDeflaterStream.CopyTo(resultMemStream, 65536);
                    // 64kB blocks read-write speedup.
                }

                intArray = resultMemStream.ToArray();
            }

            if (Crc32.Compute(intArray) != uncompLen)
            {
                throw new ArgumentException("CRC (after decompress) does not match!");
            }

            // From here on the steps match the new-gen text loader: copy the pairs into dict,
            // empty g2t, and report the language.
            X1DraftGuidToTextStore x1Guids = Serializer.Deserialize<X1DraftGuidToTextStore>(new MemoryStream(intArray, false));

            foreach (X1DraftGuidToText row in x1Guids.g2t)
            {
                dict.Add(row.guid, row.text);
            }

            // This translated dictionary can be very large, 
            // nullify after task
            x1Guids.g2t.Clear();

            lang = x1Guids.language;

            return x1Guids;
        }

        /// <summary>
        /// Loads a menu tree file. Only one outer header is accepted, and the inner magic is
        /// checked by DoDeserializeMenuTreeFile.
        /// </summary>
        public static X1MenuTreeStore DoDeserializeMenuTree(MemoryStream memStream, out Dictionary<uint, List<X1MenuNode>> levelMenu)
        {
            Byte[] intArray = new Byte[4];

            memStream.Position = 0;
            memStream.Read(intArray, 0, 4);
            UInt32 incomingFileMagic = BitConverter.ToUInt32(intArray, 0);

            if (incomingFileMagic == 0xC1A6BB13)
            {
                return DoDeserializeMenuTreeFile(memStream, out levelMenu);
            }

            throw new ArgumentException("Magic (MenuMagic) does not match!");
        }

        /// <summary>
        /// Indexes each menu's root nodes by its menu_level, and two menus with the same level make
        /// Add throw. levelMenu is assigned only after both magic checks have passed.
        /// </summary>
        private static X1MenuTreeStore DoDeserializeMenuTreeFile(MemoryStream memStream, out Dictionary<uint, List<X1MenuNode>> levelMenu)
        {
            UInt32 Magic;
            UInt32 updateNo;
            Byte[] buffer = LoadProtoBufFile.DoLoadNewGenFile(memStream, out Magic, out updateNo);

            if (Magic != 0xC1A6EF00)
            {
                throw new ArgumentException($"Menu tree file magic (proto - magic) does not match! \r\n Expected:{0xC1A6EF00} Incoming:{Magic}");
            }

            X1MenuTreeStore x1MenuStore = Serializer.Deserialize<X1MenuTreeStore>(new MemoryStream(buffer, false));

            levelMenu = new Dictionary<uint, List<X1MenuNode>>();
            foreach (X1LevelMenu menu in x1MenuStore.menues)
            {
                levelMenu.Add(menu.menu_level, menu.root_nodes);
            }

            return x1MenuStore;
        }

        #region New gen, hand crafted

        /// <summary>
        /// Copies the fields shared by every parameter type. Optional fields fall back to null or 0
        /// when their Specified flag is clear. FbtRef is set only when the type GUID is specified
        /// and found in fbtdic, which may be null.
        /// </summary>
        internal static void CommonToBaseParamType(X1MetaParamTypeCommon input, BaseParameterType output, Dictionary<uint, FunctionalBlockType> fbtdic)
        {
            output.Kind = EntityKind.AbstractParameter;
            output.Guid = input.type_guid;
            output.Identification = (input.identificationSpecified) ? input.identification : null;

            output.DisplayNameTextGuid = (uint)((input.name_txt_guidSpecified) ? input.name_txt_guid : 0);
            output.HelpTextGuid = (uint)((input.help_txt_guidSpecified) ? input.help_txt_guid : 0);

            // access_rights is written in binary, padded to eight digits. The first four digits
            // give the write group and the last four the read group. For example, 0x35 gives
            // 00110101, so WriteAccessGroup is 3 and ReadAccessGroup is 5. Both groups are
            // computed before the Specified flag is checked.
            string access_rights = Convert.ToString(input.access_rights, 2).PadLeft(8, '0');
            int bytew = Convert.ToInt32(new string(access_rights.Substring(0, 4).ToCharArray()), 2);
            output.WriteAccessGroup = (uint)((input.access_rightsSpecified) ? bytew : 0);

            int bytet = Convert.ToInt32(new string(access_rights.Substring(4, 4).ToCharArray()), 2);
            output.ReadAccessGroup = (uint)((input.access_rightsSpecified) ? bytet : 0);

            // access_mode is cast to EAccessMode, with 0 used when it is unspecified.
            output.AccessMode = (EAccessMode)((input.access_modeSpecified) ? input.access_mode : 0);

            FunctionalBlockType fbtref;
            if (input.ref_fbt_guidSpecified && fbtdic != null && fbtdic.TryGetValue(input.ref_fbt_guid, out fbtref))
            {
                output.FbtRef = fbtref;

            }
        }
        /// <summary>
        /// Sets EnumDispTypeRef only for a non-zero enumeration GUID found in enudic. Any other
        /// case returns without a change or an error.
        /// </summary>
        private static void FindDispEnum(X1MetaParamTypeEnum metin, EnumParameterType outpt, Dictionary<uint, EnumTypeDefinition> enudic)
        {
            if (metin.enumeration_guid == 0)
            {
                return;
            }

            EnumTypeDefinition enumDes = null;

            if (enudic.TryGetValue(metin.enumeration_guid, out enumDes))
            {
                outpt.EnumDispTypeRef = enumDes;
                return;
            }
        }


        /// <summary>
        /// Only the GUID and the identification are copied, and identification is null when
        /// unspecified.
        /// </summary>
        private static void MetaToFbt(X1MetaFuncBlkType infbt, FunctionalBlockType outfbt)
        {
            outfbt.Guid = infbt.type_guid;
            outfbt.Identification = (infbt.identificationSpecified) ? infbt.identification : null;
        }
        /// <summary>
        /// This method is obsolete. Please use the other similar method which has parameters part of the signature.
        /// </summary>
        /// <param name="ptCommon"></param>
        /// <param name="outType"></param>
        public static void CommonToBaseParamType(X1MetaParamTypeCommon ptCommon, BaseParameterType outType)
        {
            // Passing null means this overload never sets FbtRef. Every other field is filled as
            // in the three-argument version.
            CommonToBaseParamType(ptCommon, outType, null);
        }
        #endregion
    }
}
