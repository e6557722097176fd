/*
 * Builds float, integer, string and enum parameter types from the definitions in an X1MetaStore,
 * found by type guid, and caches each one it builds. The guid-based getters all go through
 * GetParameterType. It first checks the cache, then picks the matching meta entry, copies its
 * common fields and runs an import step for that kind. Callers always get a Clone, never the
 * cached object. The cache is keyed only by guid and CLR type, not by store, so a type cached from
 * one store is returned for any later store until Reset is called. The feature-based overloads try
 * a main guid first and fall back to a backup guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;
using Jalvetia.Edes.Output;
using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    public class MetaTypeFactory
    {
        /// <summary>
        /// Cache of built types shared by every caller of the single instance; each read and write
        /// locks on the list itself.
        /// </summary>
        private readonly List<BaseParameterType> _storage = new List<BaseParameterType>();

        /// <summary>
        /// Private, so Instance is the only object and the cache is process-wide.
        /// </summary>
        private MetaTypeFactory()
        {
        }

        /// <summary>
        /// Returns null when there is no store. Otherwise it returns a clone of the cached or newly
        /// built float type.
        /// </summary>
        public Float32ParameterType GetFloatTypeFromMetaStore(Guids guid, X1MetaStore metaDefinitions, SystemLanguageStorage textContainer)
        {
            if (metaDefinitions == null)
            {
                return null;
            }
            return GetParameterType<Float32ParameterType, X1MetaParamTypeF32>(guid,
                metaDefinitions, meta => meta.par_types_f32,
                (metaType, paramType) =>
                {
                    paramType.ImportFromMetaModel(metaType);

                    // Unit is assigned after ImportFromMetaModel, so the unit from pt_common is
                    // the value the built type keeps.
                    paramType.Unit = metaType.pt_common.unit;
                    // The text container is attached only when the type is first built. A later
                    // call with another container gets a clone of the cached type, and this action
                    // does not run again.
                    paramType.TextContainer = textContainer;
                });
        }

        public Int32ParameterType GetIntegerTypeFromMetaStore(Guids guid, X1MetaStore metaDefinitions)
        {
            if (metaDefinitions == null)
            {
                return null;
            }
            return GetParameterType<Int32ParameterType, X1MetaParamTypeInt32>(guid,
                metaDefinitions, meta => meta.par_types_i32,
                (metaType, paramType) =>
                {
                    paramType.ImportFromMetaModel(metaType);
                    paramType.Unit = metaType.pt_common.unit;
                    // A step size of 0 from the import becomes 1, while any other step is kept;
                    // e.g. 0 gives 1 and 5 stays 5.
                    paramType.StepSize = paramType.StepSize == 0 ? 1 : paramType.StepSize;
                });
        }
        /// <summary>
        /// String types need no extra import step; their common fields sit under pt_bin and are
        /// reached through ConvertCommon.
        /// </summary>
        public BinParameterType GetStringTypeFromMetaStore(Guids guid, X1MetaStore metaDefinitions)
        {
            if (metaDefinitions == null)
            {
                return null;
            }
            return GetParameterType<BinParameterType, X1MetaParamTypeString>(guid,
                metaDefinitions, meta => meta.par_types_string,
                (metaType, paramType) =>
                {
                });
        }
        public EnumParameterType GetEnumTypeFromMetaStore(Guids guid, X1MetaStore metaDefinitions, SystemLanguageStorage textContainer)
        {
            if (metaDefinitions == null)
            {
                return null;
            }
            return GetParameterType<EnumParameterType, X1MetaParamTypeEnum>(guid,
                metaDefinitions, meta => meta.par_types_enum,
                (metaType, paramType) =>
                {
                    paramType.ImportFromMetaModel(metaType);
                    paramType.TextContainer = textContainer;
                    // Attaches the display definition whose enum_guid equals the type's
                    // enumeration_guid. The first match wins, and with no match EnumDispTypeRef
                    // stays as ImportFromMetaModel left it.
                    foreach (var enumDef in metaDefinitions.enum_defines)
                    {
                        if (enumDef.enum_guid == metaType.enumeration_guid)
                        {
                            // The enumerator values and text guids are copied into new lists.
                            // enum_style is used only when enum_styleSpecified is set; otherwise
                            // the style is Undefined.
                            paramType.EnumDispTypeRef = new EnumTypeDefinition
                            {
                                DispTypeGuid = enumDef.enum_guid,
                                EnumStyle = (enumDef.enum_styleSpecified ? (EnumStyle)enumDef.enum_style : EnumStyle.Undefined),
                                EnumeratorValues = new List<uint>(enumDef.etor_values),
                                DisplayNameGuids = new List<uint>(enumDef.etor_txt_guids),
                                TextContainer = textContainer
                            };
                            break;
                        }
                    }
                });
        }

        /// <summary>
        /// Shared build path. TParamType must be cloneable and have a parameterless constructor so
        /// a fresh instance can be filled and a copy handed out.
        /// </summary>
        private TParamType GetParameterType<TParamType, TMetaType>(Guids typeGuid, X1MetaStore metaDefinitions, Func<X1MetaStore, IEnumerable<TMetaType>> selector, Action<TMetaType, TParamType> importAction) where TParamType : BaseParameterType, ICloneable, new() where TMetaType : class
        {
            lock (_storage)
            {
                // A cached entry matches when its Guid equals the requested guid and it is a
                // TParamType. This means a float and an enum type with the same guid are cached
                // separately.
                var storedReference = _storage.FirstOrDefault(type => type.Guid == (uint)typeGuid && type is TParamType) as TParamType;
                if (storedReference != null)
                {
                    return (TParamType)storedReference?.Clone();
                }
            }

            // The selector chooses the kind's list in the store. The first entry whose type_guid
            // equals the request is used.
            var metaType = selector(metaDefinitions).FirstOrDefault(meta => ConvertToUintGuid(meta) == (uint)typeGuid);
            if (metaType != null)
            {
                var paramType = new TParamType();

                // Common fields are copied before the kind-specific action, so the action can
                // overwrite them. The fresh instance goes into the cache and the caller receives a
                // clone of it.
                MetaProtoImporter.CommonToBaseParamType(ConvertCommon(metaType), paramType);
                importAction(metaType, paramType);
                lock (_storage)
                {
                    _storage.Add(paramType);
                }
                return (TParamType)paramType.Clone();
            }
            // When no entry matches, null is returned and nothing is cached, so the next call
            // searches the store again.
            return default(TParamType);
        }

        /// <summary>
        /// Maps each supported meta class to its common block; string types keep it one level down
        /// under pt_bin. Any other type gives null.
        /// </summary>
        private X1MetaParamTypeCommon ConvertCommon<TMetaType>(TMetaType metaType)
        {
            if (metaType is X1MetaParamTypeInt32)
            {
                return (metaType as X1MetaParamTypeInt32).pt_common;
            }
            if (metaType is X1MetaParamTypeEnum)
            {
                return (metaType as X1MetaParamTypeEnum).pt_common;
            }
            if (metaType is X1MetaParamTypeF32)
            {
                return (metaType as X1MetaParamTypeF32).pt_common;
            }
            if (metaType is X1MetaParamTypeBin)
            {
                return (metaType as X1MetaParamTypeBin).pt_common;
            }
            if (metaType is X1MetaParamTypeString)
            {
                return (metaType as X1MetaParamTypeString).pt_bin.pt_common;
            }
            return null;
        }
        /// <summary>
        /// Same mapping as ConvertCommon but returns the block's type_guid; unsupported types give
        /// 0.
        /// </summary>
        private uint ConvertToUintGuid<TMetaType>(TMetaType metaType)
        {
            if (metaType is X1MetaParamTypeInt32)
            {
                return (metaType as X1MetaParamTypeInt32).pt_common.type_guid;
            }
            if (metaType is X1MetaParamTypeEnum)
            {
                return (metaType as X1MetaParamTypeEnum).pt_common.type_guid;
            }
            if (metaType is X1MetaParamTypeF32)
            {
                return (metaType as X1MetaParamTypeF32).pt_common.type_guid;
            }
            if (metaType is X1MetaParamTypeBin)
            {
                return (metaType as X1MetaParamTypeBin).pt_common.type_guid;
            }
            if (metaType is X1MetaParamTypeString)
            {
                return (metaType as X1MetaParamTypeString).pt_bin.pt_common.type_guid;
            }
            return 0;
        }

        public static MetaTypeFactory Instance { get; } = new MetaTypeFactory();


        /// <summary>
        /// GetFeatureGuids yields a main and a backup guid, where a backup of 0 means there is
        /// none. If main finds nothing and backup is, say, 7, the result of the lookup for 7 is
        /// returned; with backup 0 the result is null.
        /// </summary>
        public Float32ParameterType GetFloatTypeFromMetaStore(EnumFeature feature, X1MetaStore metaDefinitions, SystemLanguageStorage textContainer)
        {
            var (main, backup) = ObvonoInfrastructureProvider.GetFeatureGuids(feature);

            var typeFromMetaStore = GetFloatTypeFromMetaStore(main, metaDefinitions, textContainer);

            return typeFromMetaStore == null && backup != 0 ? GetFloatTypeFromMetaStore(backup, metaDefinitions, textContainer) : typeFromMetaStore;
        }

        public Int32ParameterType GetIntegerTypeFromMetaStore(EnumFeature feature, X1MetaStore metaDefinitions)
        {
            var (main, backup) = ObvonoInfrastructureProvider.GetFeatureGuids(feature);

            var typeFromMetaStore = GetIntegerTypeFromMetaStore(main, metaDefinitions);

            return typeFromMetaStore == null && backup != 0 ? GetIntegerTypeFromMetaStore(backup, metaDefinitions) : typeFromMetaStore;
        }

        /// <summary>
        /// Reads the store directly without the cache or an import action. The result gets no text
        /// container, and EnumDispTypeRef is only what ImportFromMetaModel sets. The first matching
        /// entry wins.
        /// </summary>
        [Obsolete("*** SHOULD NOT BE USED IN FUTURE - USE 'GetEnumTypeDefFromMetaStore(..., textContainer)' if possible ")]
        public EnumParameterType GetEnumTypeFromMetaStore(Guids typeGuid, X1MetaStore metaDefinitions)
        {
            EnumParameterType enumType = null;

            if (metaDefinitions != null)
            {
                foreach (var enumParam in metaDefinitions.par_types_enum)
                {
                    if (enumParam.pt_common.type_guid == (uint)typeGuid)
                    {
                        enumType = new EnumParameterType();
                        MetaProtoImporter.CommonToBaseParamType(enumParam.pt_common, enumType);
                        enumType.ImportFromMetaModel(enumParam);
                        break;
                    }
                }
            }

            return enumType;
        }
        /// <summary>
        /// Same main-then-backup fallback as the other feature overloads, on the obsolete uncached
        /// path.
        /// </summary>
        [Obsolete("*** SHOULD NOT BE USED IN FUTURE - USE 'GetEnumTypeDefFromMetaStore(..., textContainer)' if possible ")]
        public EnumParameterType GetEnumTypeFromMetaStore(EnumFeature feature, X1MetaStore metaDefinitions)
        {
            var (main, backup) = ObvonoInfrastructureProvider.GetFeatureGuids(feature);

            var typeFromMetaStore = GetEnumTypeFromMetaStore(main, metaDefinitions);

            return typeFromMetaStore == null && backup != 0 ? GetEnumTypeFromMetaStore(backup, metaDefinitions) : typeFromMetaStore;
        }

        /// <summary>
        /// Works in two passes: find the parameter type's enumeration_guid, then the enum
        /// definition with that guid. If no parameter type matches, enumGuid stays 0 and the second
        /// pass looks for a definition whose enum_guid is 0. The result has no TextContainer.
        /// </summary>
        [Obsolete("*** SHOULD NOT BE USED IN FUTURE - USE 'GetEnumTypeDefFromMetaStore(..., textContainer)' if possible ")]
        public EnumTypeDefinition GetEnumTypeDefFromMetaStore(Guids paramTypeGuid, X1MetaStore metaDefinitions)
        {
            EnumTypeDefinition enumType = null;
            uint enumGuid = 0;

            foreach (var enumParam in metaDefinitions.par_types_enum)
            {
                if (enumParam.pt_common.type_guid == (uint)paramTypeGuid)
                {
                    enumGuid = enumParam.enumeration_guid;
                    break;
                }
            }

            foreach (var enumDef in metaDefinitions.enum_defines)
            {
                // The style is computed for every definition visited but used only for the
                // matching one.
                var enumStyle = (enumDef.enum_styleSpecified ? (EnumStyle)enumDef.enum_style : EnumStyle.Undefined);
                if (enumDef.enum_guid == enumGuid)
                {
                    enumType = new EnumTypeDefinition
                    {
                        DispTypeGuid = enumDef.enum_guid,
                        EnumStyle = enumStyle,
                        EnumeratorValues = new List<uint>(enumDef.etor_values),
                        DisplayNameGuids = new List<uint>(enumDef.etor_txt_guids)

                    };
                    break;
                }
            }

            return enumType;
        }
        [Obsolete("*** SHOULD NOT BE USED IN FUTURE - USE 'GetEnumTypeDefFromMetaStore(..., textContainer)' if possible ")]
        public EnumTypeDefinition GetEnumTypeDefFromMetaStore(EnumFeature feature, X1MetaStore metaDefinitions)
        {
            var (main, backup) = ObvonoInfrastructureProvider.GetFeatureGuids(feature);

            var typeFromMetaStore = GetEnumTypeDefFromMetaStore(main, metaDefinitions);

            return typeFromMetaStore == null && backup != 0 ? GetEnumTypeDefFromMetaStore(backup, metaDefinitions) : typeFromMetaStore;
        }

        /// <summary>
        /// Tries main, then backup when it is non-zero, and then passes the result, possibly null,
        /// through BackWardCompatibilityIntegration.
        /// </summary>
        public EnumParameterType GetEnumTypeFromMetaStore(EnumFeature feature, X1MetaStore metaDefinitions, SystemLanguageStorage textContainer)
        {
            var (main, backup) = ObvonoInfrastructureProvider.GetFeatureGuids(feature);

            var typeFromMetaStore = GetEnumTypeFromMetaStore(main, metaDefinitions, textContainer) ?? (backup == 0 ? null : GetEnumTypeFromMetaStore(backup, metaDefinitions, textContainer));
            typeFromMetaStore = BackWardCompatibilityIntegration(feature, textContainer, typeFromMetaStore);
            return typeFromMetaStore;
        }

        /// <summary>
        /// For SeatCombinedFunction a missing type is replaced by a built one. The listed features
        /// pass their result through unchanged, null included. Any other feature throws
        /// ArgumentOutOfRangeException even when a type was found.
        /// </summary>
        private static EnumParameterType BackWardCompatibilityIntegration(EnumFeature feature, SystemLanguageStorage textContainer, EnumParameterType typeFromMetaStore)
        {
            switch (feature)
            {
                case EnumFeature.SeatCombinedFunction:
                    //Artificial mapping for display names from combined function, used where the combined function definition is missing.
                    if (typeFromMetaStore == null)
                    {
                        // The built type has DefaultValue 0 and is not cached, so each call makes
                        // a new one.
                        typeFromMetaStore = new EnumParameterType
                        {
                            TextContainer = textContainer,
                            DefaultValue = 0
                        };
                        // Enumerator values and display name guids both come from the keys of
                        // CombinedSeatFunctionIds, so each value is also its own text id. That
                        // same dictionary supplies the texts in the current language.
                        typeFromMetaStore.EnumDispTypeRef = new EnumTypeDefinition
                        {
                            DispTypeGuid = 0,
                            EnumStyle = EnumStyle.Undefined,
                            EnumeratorValues = new List<uint>(Dependencies.CombinedSeatFunctionIds.Keys),
                            DisplayNameGuids = new List<uint>(Dependencies.CombinedSeatFunctionIds.Keys),
                            TextContainer =  new SystemLanguageStorage(Dependencies.CombinedSeatFunctionIds,Dependencies.CombinedSeatFunctionIds,null,null, ProtoApplicationContext.CurrentLanguage)
                        };
                    }
                    break;
                case EnumFeature.BbcActuatorType:
                case EnumFeature.MemoryFunctionType:
                case EnumFeature.ChairDriveLimit:
                case EnumFeature.MappingModules:
                case EnumFeature.EndSwitches:
                case EnumFeature.EndSwitchesAM:
                case EnumFeature.EndSwitchesPB:
                case EnumFeature.RestrictionDisplayIndication:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(feature), feature, null);
            }

            return typeFromMetaStore;
        }

        public BinParameterType GetStringTypeFromMetaStore(EnumFeature feature, X1MetaStore metaDefinitions)
        {
            var (main, backup) = ObvonoInfrastructureProvider.GetFeatureGuids(feature);

            var typeFromMetaStore = GetStringTypeFromMetaStore(main, metaDefinitions);

            return typeFromMetaStore == null && backup != 0 ? GetStringTypeFromMetaStore(backup, metaDefinitions) : typeFromMetaStore;
        }

        /// <summary>
        /// Empties the cache so later requests rebuild from whatever store they are given.
        /// </summary>
        public void Reset()
        {
            lock (_storage)
            {
                _storage?.Clear();
            }
        }
    }
}
