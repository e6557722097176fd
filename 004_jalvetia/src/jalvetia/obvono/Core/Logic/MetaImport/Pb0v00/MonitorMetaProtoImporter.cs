/*
 * Turns a protobuf meta file read from a device into the connected monitor data model.
 * DoDeserializeMetaFileToDataModel checks the outer magic in the first four bytes.
 * DoDeserializeMetaFileToDataModel_NewGen lets LoadProtoBufFile unwrap the payload and checks its
 * inner magic. DoDeserializeProtoMetaToDataModel then builds the model in a fixed order:
 * functional block types, enum defines, the Int32, enum and float parameter types, block
 * instances, block arrays and finally parameter instances. Each step looks up objects made by
 * earlier steps through GUID-keyed dictionaries. The finished MonitorRoot and the raw X1MetaStore
 * are both handed back.
 */
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Edes.Output;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using Jalvetia.Obvono.Core.Logic.MetaImport;
using jalvetia.monitortree;
using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00 {
    public partial class MonitorMetaProtoImporter {
        public const int MINORVERSION = 0x1015;

        /// <summary>
        /// Copies the fields shared by every parameter type onto outpt, using the protobuf
        /// Specified flags. An absent identification becomes null, and an absent help text or
        /// access mode becomes 0. An absent display name or absent access rights leave the target's
        /// current values. One access_rights value sets both the read and the write group. FbtRef
        /// is linked only when ref_fbt_guid is present and found in fbtdic; a null fbtdic skips the
        /// link.
        /// </summary>
        internal static void CommonToBaseMonitorType(X1MetaParamTypeCommon inco, BaseMonitorType outpt, Dictionary<uint, FunctionalBlockType> fbtdic) {
            outpt.Kind = EntityKind.AbstractParameter;
            outpt.Guid = inco.type_guid;
            outpt.Identification = inco.identificationSpecified ? inco.identification : null;
            if(inco.name_txt_guidSpecified) {
                outpt.DisplayNameTextGuid = inco.name_txt_guid;
            }
            outpt.HelpTextGuid = inco.help_txt_guidSpecified ? inco.help_txt_guid : 0;
            if(inco.access_rightsSpecified) {
                outpt.ReadAccessGroup = inco.access_rights;
                outpt.WriteAccessGroup = inco.access_rights;
            }
            outpt.AccessMode = (EAccessMode)(inco.access_modeSpecified ? inco.access_mode : 0);
            if(inco.ref_fbt_guidSpecified) {
                FunctionalBlockType tmpfbt = null;
                if(fbtdic != null && fbtdic.TryGetValue(inco.ref_fbt_guid, out tmpfbt)) {
                    outpt.FbtRef = tmpfbt;
                }
            }
        }
        /// <summary>
        /// Rewinds to position 0 so earlier reads don't matter, then reads four bytes as a UInt32
        /// in the machine's byte order and compares them with the outer meta magic. Any other value
        /// throws ArgumentException; the monitor tree import instead returns an empty store.
        /// </summary>
        public static MonitorRoot DoDeserializeMetaFileToDataModel(MemoryStream memStream, out X1MetaStore outStore) {
            byte[] tmpBytes = new byte[4];
            memStream.Position = 0;
            memStream.Read(tmpBytes, 0, 4);
            UInt32 tmpMagick = BitConverter.ToUInt32(tmpBytes, 0);
            if(tmpMagick == 0xc1a6cb31) {
                return DoDeserializeMetaFileToDataModel_NewGen(memStream, out outStore);
            }
            throw new ArgumentException(string.Format("Magic (legacy/new-gen header) does not match! \r\n Expected:{0} Incomming:{1}", 0xc1a6cb31, tmpMagick));
        }

        internal static MonitorRoot DoDeserializeMetaFileToDataModel_NewGen(MemoryStream memStream, out X1MetaStore outStore) {
            UInt32 tmpNgMagick;
            UInt32 tmpFileVer;
            // The shared loader returns the inner payload together with an inner magic and a file
            // version; only the magic is checked here.
            byte[] tmpMetaBlob = LoadProtoBufFile.DoLoadNewGenFile(memStream, out tmpNgMagick, out tmpFileVer);
            if(tmpNgMagick != 0xc1a6cd04) {
                throw new ArgumentException("Meta file DataOption1 (proto-magic) field invalid!");
            }
            X1MetaStore tmpMetaStore;
            MonitorRoot outroot = DoDeserializeProtoMetaToDataModel(new MemoryStream(tmpMetaBlob, false), out tmpMetaStore);
            outStore = tmpMetaStore;
            return outroot;
        }

        /// <summary>
        /// Converts the protobuf (=meta) based "file blob" into editable (=connected) data model.
        /// </summary>
        /// <param name="metaStm">Protobuf memory stream</param>
        /// <returns>Complete root node</returns>
        internal static MonitorRoot DoDeserializeProtoMetaToDataModel(Stream metaStm, out X1MetaStore outStore) {
            // Deserializes the whole payload with protobuf-net. outStore receives this raw object,
            // so callers still reach data the model does not copy.
            X1MetaStore tmpRd = Serializer.Deserialize<X1MetaStore>(metaStm);
            outStore = tmpRd;

            MonitorRoot mTrgtRoot = new MonitorRoot();
            // Top-level map of blocks and arrays. Instances enter it first and are moved out when
            // an array claims them, so at the end it holds standalone blocks and arrays.
            mTrgtRoot.FuncBlocksAndArraysByGuid = new Dictionary<uint, EntityBase>(32);

            List<X1MetaFuncBlkType> tmpFbTypes = tmpRd.fb_types;
            // FB types are built first because parameter types, block instances and arrays all
            // resolve their type links through this dictionary. A repeated type_guid makes Add
            // throw ArgumentException.
            Dictionary<uint, FunctionalBlockType> tmpFbTypesByGuid = new Dictionary<uint, FunctionalBlockType>(tmpFbTypes.Count);
            foreach(X1MetaFuncBlkType fbtRead in tmpFbTypes) {
                FunctionalBlockType fbt = new FunctionalBlockType(){Kind = EntityKind.FunctionalBlockType};
                MetaToFbt(fbtRead, fbt);
                tmpFbTypesByGuid.Add(fbtRead.type_guid, fbt);
            }

            Dictionary<uint, EnumTypeDefinition> tmpEnumTypeDefLookup = null;
            List<X1MetaEnumerationDefine> metEdfs = tmpRd.enum_defines;
            if(metEdfs != null) {
                tmpEnumTypeDefLookup = new Dictionary<uint, EnumTypeDefinition>(metEdfs.Count);
                foreach(X1MetaEnumerationDefine metEnumDef in metEdfs) {
                    // An absent enum_style becomes style 0.
                    EnumStyle tmpEstyle = (EnumStyle)(metEnumDef.enum_styleSpecified ? metEnumDef.enum_style : 0);
                    EnumTypeDefinition enmDispDef = new EnumTypeDefinition(){DispTypeGuid = metEnumDef.enum_guid, EnumStyle = tmpEstyle, EnumeratorValues = metEnumDef.etor_values, DisplayNameGuids = metEnumDef.etor_txt_guids};
                    tmpEnumTypeDefLookup.Add(metEnumDef.enum_guid, enmDispDef);
                }
                // When enum_defines is null, EnumDefinesByGuid is left unassigned and the lookup
                // stays null.
                mTrgtRoot.EnumDefinesByGuid = tmpEnumTypeDefLookup;
            }

            Dictionary<uint, EnumMonitorType> outEnmtypes = null;
            List<X1MetaParamTypeEnum> metEnmts = tmpRd.par_types_enum;
            if(metEnmts != null && metEnmts.Count > 0) {
                // Enum parameter types need the define lookup for FindDispEnum, so having them
                // without any define list aborts the import. An empty but non-null define list
                // passes this check.
                if(tmpEnumTypeDefLookup == null) {
                    throw new ArgumentNullException("enums require enum defines!");
                }
                outEnmtypes = new Dictionary<uint, EnumMonitorType>(metEnmts.Count);
                foreach(X1MetaParamTypeEnum metEnm in metEnmts) {
                    EnumMonitorType tmpEmt = new EnumMonitorType();
                    CommonToBaseMonitorType(metEnm.pt_common, tmpEmt, tmpFbTypesByGuid);
                    tmpEmt.DefaultValue = metEnm.default_val;
                    FindDispEnum(metEnm, tmpEmt, tmpEnumTypeDefLookup);
                    outEnmtypes.Add(tmpEmt.Guid, tmpEmt);
                }
            }

            Dictionary<uint, Int32MonitorType> outI32types = null;
            List<X1MetaParamTypeInt32> metI32t = tmpRd.par_types_i32;
            if(metI32t != null && metI32t.Count > 0) {
                outI32types = new Dictionary<uint, Int32MonitorType>(metI32t.Count);
                foreach(X1MetaParamTypeInt32 metI32 in metI32t) {
                    Int32MonitorType tmpI32 = new Int32MonitorType();
                    CommonToBaseMonitorType(metI32.pt_common, tmpI32, tmpFbTypesByGuid);
                    tmpI32.DefaultValue = metI32.default_val;
                    // A stored step of 0 is replaced by 1; any other value is kept.
                    tmpI32.StepSize = (metI32.step_size == 0) ? 1 : metI32.step_size;
                    tmpI32.Unit = metI32.pt_common.unit;
                    tmpI32.AbsoluteMinimum = metI32.abs_minimum;
                    tmpI32.AbsoluteMaximum = metI32.abs_maximum;
                    // Soft limits fall back to the absolute ones. For example, abs_minimum -10 and
                    // abs_maximum 50 with only soft_maximum 40 set give a soft range of -10..40.
                    tmpI32.SoftMinimum = metI32.soft_minimumSpecified ? metI32.soft_minimum : tmpI32.AbsoluteMinimum;
                    tmpI32.SoftMaximum = metI32.soft_maximumSpecified ? metI32.soft_maximum : tmpI32.AbsoluteMaximum;
                    outI32types.Add(tmpI32.Guid, tmpI32);
                }
            }

            Dictionary<uint, Float32MonitorType> outF32types = null;
            List<X1MetaParamTypeF32> metF32t = tmpRd.par_types_f32;
            if(metF32t != null && metF32t.Count > 0) {
                outF32types = new Dictionary<uint, Float32MonitorType>(metF32t.Count);
                foreach(X1MetaParamTypeF32 metF32 in metF32t) {
                    Float32MonitorType tmpF32 = new Float32MonitorType();
                    CommonToBaseMonitorType(metF32.pt_common, tmpF32, tmpFbTypesByGuid);
                    tmpF32.TargetScale = metF32.target_scale;
                    tmpF32.DefaultValue = metF32.default_val;
                    tmpF32.StepSize = (metF32.step_size == 0) ? 1f : metF32.step_size;
                    // f32_kind is cast without a range check, so an unknown number becomes an
                    // unnamed Float32Kind value.
                    tmpF32.Float32Kind = (Float32Kind)metF32.f32_kind;
                    tmpF32.Unit = metF32.pt_common.unit;
                    tmpF32.AbsoluteMinimum = metF32.abs_minimum;
                    tmpF32.AbsoluteMaximum = metF32.abs_maximum;
                    tmpF32.SoftMinimum = metF32.soft_minimumSpecified ? metF32.soft_minimum : tmpF32.AbsoluteMinimum;
                    tmpF32.SoftMaximum = metF32.soft_maximumSpecified ? metF32.soft_maximum : tmpF32.AbsoluteMaximum;
                    outF32types.Add(tmpF32.Guid, tmpF32);
                }
            }

            Dictionary<uint, FunctionalBlock> outFbs = null;
            List<X1MetaFuncBlkInstance> mtFbins = tmpRd.fb_instances;
            if( mtFbins != null && mtFbins.Count > 0) {
                outFbs = new Dictionary<uint, FunctionalBlock>(mtFbins.Count);
                foreach(X1MetaFuncBlkInstance xInFb in mtFbins) {
                    // Each instance goes into two maps: outFbs, which parameter instances use to
                    // find their block, and the top-level map, from which array handling may later
                    // remove it.
                    FunctionalBlock vFBlock = new FunctionalBlock(){Kind = EntityKind.ConcreteFunctionalBlock};
                    vFBlock.Guid = xInFb.inst_guid;
                    vFBlock.Identification = xInFb.identificationSpecified ? xInFb.identification : null;
                    if(xInFb.name_txt_guidSpecified) {
                        vFBlock.DisplayNameTextGuid = xInFb.name_txt_guid;
                    }
                    // A zero fbt_guid means no type. A non-zero GUID with no matching type leaves
                    // FbtRef unset.
                    if(xInFb.fbt_guid != 0) {
                        FunctionalBlockType tmpType = null;
                        if(tmpFbTypesByGuid.TryGetValue(xInFb.fbt_guid, out tmpType)) {
                            vFBlock.FbtRef = tmpType;
                        }
                    }
                    // Starts empty and is filled in the parameter-instance loop below.
                    vFBlock.ParamsByGuid = new Dictionary<uint, BaseParameter>(24);
                    outFbs.Add(vFBlock.Guid, vFBlock);
                    mTrgtRoot.FuncBlocksAndArraysByGuid.Add(vFBlock.Guid, vFBlock);
                }

            }

            Dictionary<uint, FunctionalBlockArray> funArrays = null;
            List<X1MetaFuncBlkArray> mtFbAs = tmpRd.fba_arrays;
            if(mtFbAs != null && mtFbAs.Count > 0) {
                funArrays = new Dictionary<uint, FunctionalBlockArray>(mtFbAs.Count);
                foreach(X1MetaFuncBlkArray xInFbA in mtFbAs) {
                    if(xInFbA.fba_instances == null || xInFbA.fba_instances.Count == 0) {
                        continue; // Skip empty or flawed entries
                    }
                    FunctionalBlockArray vFbArr = new FunctionalBlockArray(){Kind = EntityKind.FunctionalBlockArray};
                    vFbArr.Guid = xInFbA.instarray_guid;
                    vFbArr.Identification = xInFbA.identificationSpecified ? xInFbA.identification : null;
                    if(xInFbA.name_txt_guidSpecified) {
                        vFbArr.DisplayNameTextGuid = xInFbA.name_txt_guid;
                    }
                    vFbArr.FnBlocksByGuid = new Dictionary<uint, FunctionalBlock>(xInFbA.fba_instances.Count);
                    // Unlike block instances, the array's type link is gated by the Specified flag
                    // rather than a zero test.
                    if(xInFbA.fbt_guidSpecified) {
                        FunctionalBlockType tmpFbt = null;
                        if(tmpFbTypesByGuid.TryGetValue(xInFbA.fbt_guid, out tmpFbt)) {
                            vFbArr.BaseFbtRef = tmpFbt;
                        }
                    }
                    // Each listed GUID that names a block still in the top-level map is moved from
                    // that map into this array. A GUID is skipped if it is unknown, names an
                    // array, or was already claimed by an earlier array, so a block ends up in at
                    // most one array.
                    foreach(uint singleGuid in xInFbA.fba_instances) {
                        EntityBase arrayMemberFb;
                        if(mTrgtRoot.FuncBlocksAndArraysByGuid.TryGetValue(singleGuid, out arrayMemberFb)) {
                            FunctionalBlock tmpFb = arrayMemberFb as FunctionalBlock;
                            if(tmpFb != null) {
                                mTrgtRoot.FuncBlocksAndArraysByGuid.Remove(singleGuid);
                                vFbArr.FnBlocksByGuid.Add(singleGuid, tmpFb);
                            }
                        }
                    }
                    // A repeated array GUID throws here. An array GUID equal to a block GUID still
                    // in the top-level map throws on the next line.
                    funArrays.Add(vFbArr.Guid, vFbArr);
                    mTrgtRoot.FuncBlocksAndArraysByGuid.Add(vFbArr.Guid, vFbArr);
                }
            }

            List<X1MetaParamInstance> mtPars = tmpRd.param_instances;
            // param_instances is iterated without a null check. A ref_type_guid that matches no
            // Int32, enum or float type leaves outConcPar null, and that instance is skipped.
            foreach(X1MetaParamInstance aProtoBufConcreteParam in mtPars) {
                BaseMonitorValue outConcPar = null;
                Float32MonitorType f32type;
                Int32MonitorType i32type;
                EnumMonitorType enmtype;
                // Lookup order decides the value kind: Int32 first, then enum, then float. A GUID
                // present in more than one type list therefore becomes an Int32 value.
                if(outI32types != null && outI32types.TryGetValue(aProtoBufConcreteParam.ref_type_guid, out i32type)) {
                    outConcPar = new Int32MonitorValue(){DataType = ParameterDataType.Int32, Int32ParamTypeRef = i32type};
                    outConcPar = GetCanObjectData(aProtoBufConcreteParam, outConcPar);
                }
                else if(outEnmtypes != null && outEnmtypes.TryGetValue(aProtoBufConcreteParam.ref_type_guid, out enmtype)) {
                    outConcPar = new EnumMonitorValue(){DataType = ParameterDataType.Enum, EnumParamTypeRef = enmtype};
                    outConcPar = GetCanObjectData(aProtoBufConcreteParam, outConcPar);
                }
                else if(outF32types != null && outF32types.TryGetValue(aProtoBufConcreteParam.ref_type_guid, out f32type)) {
                    outConcPar = new Float32MonitorValue(){DataType = ParameterDataType.Float, Float32ParamTypeRef = f32type};
                    outConcPar = GetCanObjectData(aProtoBufConcreteParam, outConcPar);
                }
                if(outConcPar == null) {
                    continue;
                }
                outConcPar.Kind = EntityKind.ConcreteParameter;
                outConcPar.Guid = aProtoBufConcreteParam.inst_guid;
                // As in the parameter import, the first three entries fill the three slots in
                // order; further entries are ignored.
                if(aProtoBufConcreteParam.MaxParRef != null) {
                    if(aProtoBufConcreteParam.MaxParRef.Count >= 1) {
                        outConcPar.MaxParRef_1 = aProtoBufConcreteParam.MaxParRef[0];
                    }
                    if(aProtoBufConcreteParam.MaxParRef.Count >= 2) {
                        outConcPar.MaxParRef_2 = aProtoBufConcreteParam.MaxParRef[1];
                    }
                    if(aProtoBufConcreteParam.MaxParRef.Count >= 3) { // whatsoever although max one instance possible...
                        outConcPar.MaxParRef_3 = aProtoBufConcreteParam.MaxParRef[2];
                    }
                }
                if(aProtoBufConcreteParam.MinParRef != null) {
                    if(aProtoBufConcreteParam.MinParRef.Count >= 1) {
                        outConcPar.MinParRef_1 = aProtoBufConcreteParam.MinParRef[0];
                    }
                    if(aProtoBufConcreteParam.MinParRef.Count >= 2) {
                        outConcPar.MinParRef_2 = aProtoBufConcreteParam.MinParRef[1];
                    }
                    if(aProtoBufConcreteParam.MinParRef.Count >= 3) { // whatsoever although max one instance possible...
                        outConcPar.MinParRef_3 = aProtoBufConcreteParam.MinParRef[2];
                    }
                }
                // Text GUIDs are copied as stored, without the Specified checks used for types.
                outConcPar.DisplayNameTextGuid = aProtoBufConcreteParam.name_txt_guid;
                outConcPar.HelpTextGuid = aProtoBufConcreteParam.help_txt_guid;
                FunctionalBlock parFn;
                // Parameters are attached through outFbs, which still holds blocks moved into
                // arrays, so array members get their parameters too. A parameter whose ref_fb_guid
                // matches no block is built but attached nowhere.
                if(outFbs.TryGetValue(aProtoBufConcreteParam.ref_fb_guid, out parFn)) {
                    outConcPar.FbRef = parFn;
                    parFn.ParamsByGuid.Add(outConcPar.Guid, outConcPar);
                }
            }

            // Passed through unconverted.
            mTrgtRoot.ExceptionHandlerParams = tmpRd.ExceptionHdlDef;
            // Counts every parameter instance in the file, including ones skipped or left
            // unattached. For example, 10 instances of which 2 have unknown types still give 10.
            mTrgtRoot.CountOfParams = mtPars.Count;
            return mTrgtRoot;
        }


        /// <summary>
        /// Copies the CAN descriptor onto the value and returns the same object, so the callers'
        /// reassignment keeps the reference. monitor_can_desc is read for every field and must be
        /// set.
        /// </summary>
        private static BaseMonitorValue GetCanObjectData(X1MetaParamInstance protoBufConcreteParam, BaseMonitorValue aBaseMonitorValue) {
            aBaseMonitorValue.Guid = protoBufConcreteParam.inst_guid;
            aBaseMonitorValue.conversationFactor = protoBufConcreteParam.monitor_can_desc.conversationFactor;
            aBaseMonitorValue.bytePosition = protoBufConcreteParam.monitor_can_desc.bytePosition;
            aBaseMonitorValue.deviceId = protoBufConcreteParam.monitor_can_desc.deviceId;
            aBaseMonitorValue.CANtype = (ObjectType)protoBufConcreteParam.monitor_can_desc.objecttype;
            aBaseMonitorValue.CANDataType = protoBufConcreteParam.monitor_can_desc.datatype;
            // In the default unchecked context these narrowing casts keep only the low bits. An
            // index of 70000 becomes 4464 as a ushort, and a subIndex of 300 becomes 44 as a byte.
            aBaseMonitorValue.dataSize = (ushort)protoBufConcreteParam.monitor_can_desc.dataSize;
            aBaseMonitorValue.localServiceId = (ushort)protoBufConcreteParam.monitor_can_desc.localServiceId;
            aBaseMonitorValue.remoteServiceId = (ushort)protoBufConcreteParam.monitor_can_desc.remoteServiceId;
            aBaseMonitorValue.index = (ushort)protoBufConcreteParam.monitor_can_desc.index;
            aBaseMonitorValue.subIndex = (byte)protoBufConcreteParam.monitor_can_desc.subIndex;
            return aBaseMonitorValue;
        }
        /// <summary>
        /// An enumeration_guid of 0 means no display definition, and an unmatched GUID leaves
        /// EnumDispTypeRef unset. enudic must be non-null; the caller ensures this by throwing
        /// earlier when defines are missing.
        /// </summary>
        private static void FindDispEnum(X1MetaParamTypeEnum metin, EnumMonitorType outpt, Dictionary<uint, EnumTypeDefinition> enudic) {
            if(metin.enumeration_guid == 0) {
                return;
            }
            EnumTypeDefinition tmppar = null;
            if(enudic.TryGetValue(metin.enumeration_guid, out tmppar)) {
                outpt.EnumDispTypeRef = tmppar;
            }
        }
        /// <summary>
        /// Copies only the GUID and identification; the caller sets Kind.
        /// </summary>
        private static void MetaToFbt(X1MetaFuncBlkType infbt, FunctionalBlockType outfbt) {
            outfbt.Guid = infbt.type_guid;
            outfbt.Identification = infbt.identificationSpecified ? infbt.identification : null;
        }




        /// <summary>
        /// Passes a null lookup, so the shared method never sets FbtRef, even when ref_fbt_guid is
        /// present.
        /// </summary>
        public static void CommonToBaseMonitorType(X1MetaParamTypeCommon ptCommon, BaseMonitorType outType) {
            CommonToBaseMonitorType(ptCommon, outType, null);
        }
    }
}
