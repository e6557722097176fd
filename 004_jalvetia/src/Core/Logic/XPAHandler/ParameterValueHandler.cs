/*
 * Moves parameter values between a ModelRoot's function-block parameters and typed value
 * containers, matching entries by guid. InitParameterValues with a container stores it in a static
 * field, walks every block (expanding block arrays into their member blocks) and sets each enum,
 * int32, float and string parameter from the matching list; the one-argument overload fills that
 * field from the model instead. InitRootModel writes a container back into the model, connect
 * values included, while DuplicateRootModelToContainer and CreatePatchParameterValueContainer
 * build containers from all parameters or from patch-listed ones. Strings travel as UTF-8 bytes,
 * and floats are rounded and then digit-clipped per their Float32Kind whenever they are written
 * into the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.obvono.Core.Utilities;
using Jalvetia.Edes.Output;
using Core.Logic.XPAHandler.Data;
namespace Core.Logic.XPAHandler
{
    public static class ParameterValueHandler
    {
        /// <summary>
        /// Shared state for the lookups in ReadParameterList. It stays null until an
        /// InitParameterValues overload or the property setter has run, and the GetValueFrom
        /// methods dereference it without a check.
        /// </summary>
        private static ParameterValueDataContainer _parameterValueDataContainer;
        /// <summary>
        /// A guid carries a type code in its upper half: shifting right by 16 drops the low 16
        /// bits, and the 15-bit mask then drops bit 31, as IsStringParameter shows.
        /// </summary>
        public const int GuidTypeBitShift = 16;
        public const uint GuidTypeMask = 0x7fff;

        public static ParameterValueDataContainer ParameterValueData
        {
            // The setter stores a new container built from the assigned one, not the assigned
            // instance itself, so the getter returns the constructed object.
            set { _parameterValueDataContainer = new ParameterValueDataContainer(value); }
            get { return _parameterValueDataContainer; }
        }

        /// <summary>
        /// Loads values from a container into every enum, int32, float and string parameter of the
        /// model's function blocks. When isOnlineSystem is false, each value is also copied into
        /// ConnectValue; when it is true, ConnectValue keeps its old value.
        /// </summary>
        public static void InitParameterValues(ModelRoot modelRoot, ParameterValueDataContainer parameterValueDataContainer,
                                               bool isOnlineSystem)
        {
            // A null container returns before the stored container is replaced, so the previous
            // values stay in effect.
            if(parameterValueDataContainer == null)
                return;
            ParameterValueData = parameterValueDataContainer;
            if (ParameterValueData == null)
                return;
            // All four lists of the stored container must exist, because the lookups used by
            // ReadParameterList enumerate them. If any list is null, the method returns after
            // storing the container but before touching the model.
            if(ParameterValueData.DataBlockEnumContainer == null)
                return;
            if (ParameterValueData.DataBlockFloatContainer == null)
                return;
            if (ParameterValueData.DataBlockInt32Container == null)
                return;
            if (ParameterValueData.DataBlockStringContainer == null)
                return;
            var allParameterList = new List<BaseParameter>(32);
            if (modelRoot != null)
            {
              var funcDic = modelRoot.FuncBlocksAndArraysByGuid;
              if (funcDic != null)
              {
                foreach (var functionalBlock in funcDic)
                {
                    // A block array holds its own blocks by guid, so its parameters come from each
                    // member block; any other value goes through a direct cast to FunctionalBlock.
                    if (functionalBlock.Value is FunctionalBlockArray)
                    {
                        foreach (var fb in ((FunctionalBlockArray) functionalBlock.Value).FnBlocksByGuid)
                        {
                            InitFbParamValues(fb.Value.ParamsByGuid, allParameterList, isOnlineSystem);
                        }
                    }
                    else
                        InitFbParamValues(((FunctionalBlock) (functionalBlock.Value)).ParamsByGuid, allParameterList, isOnlineSystem);
                }
              }
              else
              {
                // A missing model or a missing block dictionary counts as unloaded metadata and
                // throws, unlike the null-container case, which returns quietly.
                throw new Exception("The parameter metadata file was not loaded properly!");
              }
            }
            else
            {
              throw new Exception("The parameter metadata file was not loaded properly!");
            }

            // A model with no enum, int32, float or string parameters skips this call.
            if (allParameterList.Count > 0)
            {
                ReadParameterList(allParameterList, isOnlineSystem);
            }
        }

        /// <summary>
        /// Flags each model parameter whose guid appears in any of the patch container's four lists
        /// by setting AddToPatch. Guids that GetParameterRef does not resolve to a BaseParameter
        /// are skipped. A null list in the container throws at its foreach, and a null model throws
        /// at the first lookup when there is at least one guid.
        /// </summary>
        public static void InitPatchParameters(ModelRoot modelRoot, PatchParameterValueDataContainer patchParameterValueDataContainer)
        {
            if (patchParameterValueDataContainer == null)
                return;

            List<uint> guidList = new List<uint>();
            foreach (var item in patchParameterValueDataContainer.DataBlockEnumContainer)
            {
                guidList.Add(item.Guid);
            }
            foreach (var item in patchParameterValueDataContainer.DataBlockFloatContainer)
            {
                guidList.Add(item.Guid);
            }
            foreach (var item in patchParameterValueDataContainer.DataBlockInt32Container)
            {
                guidList.Add(item.Guid);
            }
            foreach (var item in patchParameterValueDataContainer.DataBlockStringContainer)
            {
                guidList.Add(item.Guid);
            }
            foreach(var guid in guidList)
            {
                var entity = modelRoot.GetParameterRef(guid) as BaseParameter;
                if(entity != null)
                {
                    entity.AddToPatch = true;
                }
            }
        }

        /// <summary>
        /// Appends parameters of the four value types to the shared list and skips every other
        /// DataType. Each time an Add brings the list to exactly 32 entries, the list so far is
        /// passed to ReadParameterList.
        /// </summary>
        private static void InitFbParamValues(Dictionary<uint, BaseParameter> parameterDictionary,
                                              List<BaseParameter> parameterList, bool isOnlineSystem)
        {
            if (parameterDictionary == null)
                return;
            foreach (var parameterKeyValue in parameterDictionary)
            {
                BaseParameter baseparameter = parameterKeyValue.Value;

                switch (baseparameter.DataType)
                {
                    case ParameterDataType.Float:
                    case ParameterDataType.Enum:
                    case ParameterDataType.Int32:
                    case ParameterDataType.String:
                        parameterList.Add(baseparameter);
                        if (parameterList.Count == 32)
                            ReadParameterList(parameterList, isOnlineSystem);
                        break;
                }  
            }
        }

        /// <summary>
        /// For each parameter, takes the value stored under its guid in the matching typed list and
        /// writes it to ActualValue, then sets ConnectValid; on offline systems it also writes
        /// ConnectValue. A parameter whose AsType cast gives null is left untouched.
        /// </summary>
        private static void ReadParameterList(IEnumerable<BaseParameter> baseParameters, bool isOnlineSystem)
        {
            foreach (var parameter in baseParameters)
            {
                uint guid = parameter.Guid;
                switch (parameter.DataType)
                {
                    case ParameterDataType.Int32:
                        // FirstOrDefault gives 0 when no entry has this guid, so a parameter
                        // missing from the container is set to 0 rather than keeping its value.
                        Int32 int32Value = GetValueFromIn32List(guid);
                        var int32Parameter = parameter.AsType<Int32Parameter>();
                        if (int32Parameter != null)
                        {
                            int32Parameter.ActualValue = int32Value;
                            if (!isOnlineSystem)
                                int32Parameter.ConnectValue = int32Value;
                            int32Parameter.ConnectValid = true;
                        }
                        break;
                    case ParameterDataType.Enum:
                        // A missing guid gives 0 here as well.
                        uint enumValue = GetValueFromEnumList(guid);
                        var enumParameter = parameter.AsType<EnumParameter>();
                        if (enumParameter != null)
                        {
                            enumParameter.ActualValue = enumValue;
                            if (!isOnlineSystem)
                                enumParameter.ConnectValue = enumValue;
                            enumParameter.ConnectValid = true;
                        }

                        break;
                    case ParameterDataType.Float:
                        float floatValue = GetValueFromFloatList(guid);
                        var floatParameter = parameter.AsType<Float32Parameter>();
                        if (floatParameter != null)
                        {
                            // Rounding and digit clipping both follow the parameter's Float32Kind.
                            // Rounding comes first, so ClipDigits sees the already rounded value.
                            // For floats, ConnectValue is written before ActualValue, the reverse
                            // of the other types.
                            floatValue = Convert.ToSingle(
                                VariableParameterConverter.RoundValue(floatValue, floatParameter.Float32ParamTypeRef.Float32Kind));
                            floatValue = VariableParameterConverter.ClipDigits(floatValue, floatParameter.Float32ParamTypeRef.Float32Kind);
                            if (!isOnlineSystem)
                                floatParameter.ConnectValue = floatValue;
                            floatParameter.ActualValue = floatValue;
                            floatParameter.ConnectValid = true;
                        }
                        break;
                    case ParameterDataType.String:
                        // FirstOrDefault yields null for a missing guid. The fallback is a
                        // one-byte zero array, which decodes to a one-character string holding
                        // U+0000.
                        byte[] tmpValue = GetValueFromStringList(guid) ?? new byte[1];
                        String stringValue = Encoding.UTF8.GetString(tmpValue, 0, tmpValue.Length);
                        var stringParameter = parameter.AsType<StringParameter>();
                        if (stringParameter != null)
                        {
                            stringParameter.ActualValue = stringValue;
                            if (!isOnlineSystem)
                                stringParameter.ConnectValue = stringValue;
                            stringParameter.ConnectValid = true;
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Returns the ActualValue of the first entry with this guid, so when a guid appears twice
        /// the earlier entry wins. Throws NullReferenceException if no container has been stored.
        /// </summary>
        private static uint GetValueFromEnumList(uint guid)
        {
            return _parameterValueDataContainer.DataBlockEnumContainer.Where(parameterValue => parameterValue.Guid == guid).Select(
                parameterValue => parameterValue.ActualValue).FirstOrDefault();
        }

        private static Int32 GetValueFromIn32List(uint guid)
        {
            return _parameterValueDataContainer.DataBlockInt32Container.Where(parameterValue => parameterValue.Guid == guid).Select(
                parameterValue => parameterValue.ActualValue).FirstOrDefault();
        }

        private static float GetValueFromFloatList(uint guid)
        {
            return _parameterValueDataContainer.DataBlockFloatContainer.Where(parameterValue => parameterValue.Guid == guid).Select(
                parameterValue => parameterValue.ActualValue).FirstOrDefault();
        }


        /// <summary>
        /// Unlike the numeric lookups, a miss here returns null, which ReadParameterList replaces
        /// with a one-byte array.
        /// </summary>
        private static byte[] GetValueFromStringList(uint guid)
        {
            return _parameterValueDataContainer.DataBlockStringContainer.Where(parameterValue => parameterValue.Guid == guid).Select(
                parameterValue => parameterValue.ActualValue).FirstOrDefault();
        }

        /// <summary>
        /// Copies ActualValue and ConnectValue from the list into each string parameter of the
        /// model with the same guid, walking blocks and block arrays the way InitParameterValues
        /// does. ConnectValid is not changed, and model parameters absent from the list keep their
        /// values. The model and its block dictionary must not be null.
        /// </summary>
        public static void WriteStringParameterValue(ModelRoot modelRoot, List<StringParameter> stringParameterList)
        {
            foreach (var funcBlock in modelRoot.FuncBlocksAndArraysByGuid)
            {
                if (funcBlock.Value is FunctionalBlockArray)
                {
                    foreach(var fnBlock in  ((FunctionalBlockArray)funcBlock.Value).FnBlocksByGuid)
                    {
                        WriteStringParamValues(fnBlock.Value.ParamsByGuid, stringParameterList);
                    }
                }
                else
                    WriteStringParamValues(((FunctionalBlock)funcBlock.Value).ParamsByGuid, stringParameterList);
            }
        }

        private static void WriteStringParamValues(Dictionary<uint, BaseParameter> parameterDictionary,
            List<StringParameter> stringParameters)
        {
            if (parameterDictionary == null)
                return;
            foreach (var parameterKeyValue in parameterDictionary)
            {
                if(parameterKeyValue.Value.DataType == ParameterDataType.String)
                {
                    var  stringParamRef = parameterKeyValue.Value.AsType<StringParameter>();
                    // Every list entry is compared, so if the list holds the same guid twice, the
                    // later entry's values are the ones left.
                    foreach(var stringParameter in stringParameters)
                    {
                        if(stringParameter.Guid == stringParamRef.Guid )
                        {
                            stringParamRef.ActualValue = stringParameter.ActualValue;
                            stringParamRef.ConnectValue = stringParameter.ConnectValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the model's string parameters from every block, including each block inside an
        /// array. A null model, or one whose CountOfParams is zero, gives an empty list, never
        /// null.
        /// </summary>
        public static List<StringParameter> GetStringParameterList(ModelRoot modelRoot)
        {
            List<StringParameter> stringParameterList = new List<StringParameter>();
            if (modelRoot != null && modelRoot.CountOfParams > 0)
            {
                foreach (var funcBlock in modelRoot.FuncBlocksAndArraysByGuid)
                {
                    if (funcBlock.Value is FunctionalBlockArray)
                    {
                        foreach (var fnBlock in ((FunctionalBlockArray)funcBlock.Value).FnBlocksByGuid)
                        {
                            List<StringParameter> result = GetStringParams(fnBlock.Value.ParamsByGuid);
                            // GetStringParams returns null only for a block without a parameter
                            // dictionary, and such a block is skipped here.
                            if (result != null)
                                stringParameterList.AddRange(result);
                        }
                    }
                    else
                    {
                        List<StringParameter> result = GetStringParams(((FunctionalBlock)funcBlock.Value).ParamsByGuid);
                        if (result != null)
                            stringParameterList.AddRange(result);
                    }
                }
            }
            return stringParameterList;
        }

        /// <summary>
        /// Collects the String-typed entries through AsType. The list is created before the null
        /// check, but a null dictionary returns null rather than that empty list.
        /// </summary>
        private static List<StringParameter> GetStringParams(Dictionary<uint, BaseParameter> parameterDictionary)
        {
            List<StringParameter> stringParameterList = new List<StringParameter>();
            if (parameterDictionary == null)
                return null;
            foreach (var parameterKeyValue in parameterDictionary)
            {
                if (parameterKeyValue.Value.DataType == ParameterDataType.String)
                {
                    stringParameterList.Add(parameterKeyValue.Value.AsType<StringParameter>());
                }
            }
            return stringParameterList;
        }

        /// <summary>
        /// Worked example: uid 0x80050012 shifts to 0x8005, and masking with 0x7fff gives 5. Bit 31
        /// therefore does not affect the type code that is compared with
        /// UidDef.UIDT_PARAM_UTF8_STRING.
        /// </summary>
        public static bool IsStringParameter(uint uid)
        {
            return ((uid >> GuidTypeBitShift) & GuidTypeMask) == UidDef.UIDT_PARAM_UTF8_STRING;
        }

        /// <summary>
        /// Snapshots every parameter the model lists into a new container stamped with
        /// ParameterMagic.CURRENT. Each enum, float, int32 or string parameter becomes one entry,
        /// with HasChanged taken from WasModified. The method fills the container's lists directly,
        /// so it relies on a new container already having all four.
        /// </summary>
        public static void DuplicateRootModelToContainer(ModelRoot model, out ParameterValueDataContainer container)
        {
            container = new ParameterValueDataContainer(){Magic = ParameterMagic.CURRENT};
            var allParameterGuids = model.GetAllparamGuids();
            foreach(var guid in allParameterGuids)
            {
                var entity = model.GetParameterRef(guid);

                // The casts run in the order enum, float, int32, string, and each match ends with
                // continue, so every guid yields at most one entry; other parameter kinds add
                // nothing.
                var enumParameter = entity as EnumParameter;
                if (enumParameter != null)
                {
                    container.DataBlockEnumContainer.Add(new DataBlockEnum()
                    {
                        ActualValue = enumParameter.ActualValue,
                        Guid = entity.Guid,
                        HasChanged = enumParameter.WasModified
                    });
                    continue;
                }

                var floatParameter = entity as Float32Parameter;
                if (floatParameter != null)
                {
                    container.DataBlockFloatContainer.Add(new DataBlockFloat()
                    {
                        ActualValue = floatParameter.ActualValue,
                        Guid = entity.Guid,
                        HasChanged = floatParameter.WasModified
                    });
                    continue;
                }

                var int32Parameter = entity as Int32Parameter;
                if (int32Parameter != null)
                {
                    container.DataBlockInt32Container.Add(new DataBlockInt32()
                    {
                        ActualValue = int32Parameter.ActualValue,
                        Guid = entity.Guid,
                        HasChanged = int32Parameter.WasModified
                    });
                    continue;
                }

                var stringParameter = entity as StringParameter;
                if (stringParameter != null)
                {
                    // A null string is stored as an empty byte array, which SetStringParam decodes
                    // back to an empty string.
                    var actualValue = stringParameter.ActualValue ?? string.Empty;
                    container.DataBlockStringContainer.Add(new DataBlockString()
                    {
                        ActualValue = Encoding.UTF8.GetBytes(actualValue),
                        Guid = entity.Guid,
                        HasChanged = stringParameter.WasModified
                    });
                    continue;
                }

            }
        }

        /// <summary>
        /// Builds a patch container the same way as DuplicateRootModelToContainer, but only from
        /// the guids that GetAllPatchParamsGuids returns. The result is returned and not stored in
        /// the shared field.
        /// </summary>
        public static PatchParameterValueDataContainer
            CreatePatchParameterValueContainer(ModelRoot metaData)
        {
            var guidlist = metaData.GetAllPatchParamsGuids();

            var outputParameter = new PatchParameterValueDataContainer() { Magic = ParameterMagic.CURRENT };

            foreach (var guid in guidlist)
            {
                var parameter = metaData.GetParameterRef(guid);
                // The nested else chain keeps the same cast order and the same one-entry-per-guid
                // result as the continue statements in DuplicateRootModelToContainer.
                var enumParameter = parameter as EnumParameter;
                if (enumParameter != null)
                {
                    outputParameter.DataBlockEnumContainer.Add(new DataBlockEnum()
                    {
                        ActualValue = enumParameter.ActualValue,
                        Guid = parameter.Guid,
                        HasChanged = enumParameter.WasModified
                    });
                }
                else
                {
                    var floatParameter = parameter as Float32Parameter;
                    if (floatParameter != null)
                    {
                        outputParameter.DataBlockFloatContainer.Add(new DataBlockFloat()
                        {
                            ActualValue = floatParameter.ActualValue,
                            Guid = parameter.Guid,
                            HasChanged = floatParameter.WasModified
                        });
                    }
                    else
                    {
                        var int32Parameter = parameter as Int32Parameter;
                        if (int32Parameter != null)
                        {
                            outputParameter.DataBlockInt32Container.Add(new DataBlockInt32()
                            {
                                ActualValue = int32Parameter.ActualValue,
                                Guid = parameter.Guid,
                                HasChanged = int32Parameter.WasModified
                            });
                        }
                        else
                        {
                            var stringParameter = parameter as StringParameter;
                            if (stringParameter != null)
                            {
                                var actualValue = stringParameter.ActualValue ?? string.Empty;
                                outputParameter.DataBlockStringContainer.Add(new DataBlockString()
                                {
                                    ActualValue = Encoding.UTF8.GetBytes(actualValue),
                                    Guid = parameter.Guid,
                                    HasChanged = stringParameter.WasModified
                                });
                            }
                        }
                    }
                }
            }

            return outputParameter;
        }

        /// <summary>
        /// Writes every value in the container back into the model. Actual and connect values are
        /// both overwritten. Guids the model lacks, and type mismatches, are silently skipped.
        /// Parameters whose limits other parameters set come after those, so that the setter does
        /// not clip their values to the limits the model held before.
        /// </summary>
        private static void DuplicateContainerToRootModel(ModelRoot metaData, ParameterValueDataContainer parameterValues)
        {
            foreach (DataBlockEnum enumParam in parameterValues.DataBlockEnumContainer)
            {
                var parameterEntity = metaData.GetParameterRef(enumParam.Guid);
                var enumParameter = parameterEntity as EnumParameter;
                SetEnumParam(enumParameter, enumParam);
            }
            // OrderBy on a bool key puts false before true and is stable, so parameters without
            // dependencies come first and each group keeps its order. With A (has dependencies), B
            // (none) and C (has), the writes go B, A, C.
            foreach (DataBlockInt32 intParam in parameterValues.DataBlockInt32Container.OrderBy(value => HasDependencies(metaData, value.Guid)))
            {
                var parameterEntity = metaData.GetParameterRef(intParam.Guid);
                var intParameter = parameterEntity as Int32Parameter;
                SetIntegerParam(intParameter, intParam);
            }
            // Floats get the same ordering. Enum and string lists are written in container order
            // because no dependency sort is applied to them.
            foreach (DataBlockFloat floatParam in parameterValues.DataBlockFloatContainer.OrderBy(value => HasDependencies(metaData, value.Guid)))
            {
                var parameterEntity = metaData.GetParameterRef(floatParam.Guid);
                var floatParameter = parameterEntity as Float32Parameter;
                SetFloatParam(floatParameter, floatParam);
            }
            foreach (DataBlockString stringParam in parameterValues.DataBlockStringContainer)
            {
                var parameterEntity = metaData.GetParameterRef(stringParam.Guid);
                var stringParameter = parameterEntity as StringParameter;
                SetStringParam(stringParameter, stringParam);
            }
        }


        /// <summary>
        /// Returns false when the guid does not resolve to a BaseParameter, so unknown guids sort
        /// with the parameters that have no dependencies.
        /// </summary>
        private static bool HasDependencies(ModelRoot metaData, uint guid)
        {
            return metaData.GetParameterRef(guid) is BaseParameter parameter && ParamHelper.HasDependencies(parameter);
        }

        /// <summary>
        /// Unlike ReadParameterList, these setters always write ConnectValue as well as ActualValue
        /// and set ConnectValid. A null parameter, whether from a missing guid or a different type,
        /// is skipped.
        /// </summary>
        private static void SetEnumParam(EnumParameter enumParameter, DataBlockEnum enumParam)
        {
            if (enumParameter != null)
            {
                enumParameter.ActualValue = enumParam.ActualValue;
                enumParameter.ConnectValue = enumParam.ActualValue;
                enumParameter.ConnectValid = true;
            }
        }

        private static void SetIntegerParam(Int32Parameter intParameter, DataBlockInt32 intParam)
        {
            if (intParameter != null)
            {
                intParameter.ActualValue = intParam.ActualValue;
                intParameter.ConnectValue = intParam.ActualValue;
                intParameter.ConnectValid = true;
            }

        }

        private static void SetStringParam(StringParameter stringParameter, DataBlockString stringParam)
        {
            if (stringParameter != null)
            {
                // A null byte array is treated as empty, giving an empty string for both values.
                var tempValue = stringParam.ActualValue ?? new byte[0];
                stringParameter.ActualValue =
                    Encoding.UTF8.GetString(tempValue, 0, tempValue.Length);
                stringParameter.ConnectValue = Encoding.UTF8.GetString(tempValue, 0, tempValue.Length);
                stringParameter.ConnectValid = true;
            }
        }

        private static void SetFloatParam(Float32Parameter floatParameter, DataBlockFloat floatParam)
        {
            if (floatParameter != null)
            {
                float valueForSetting = floatParam.ActualValue;
                // Uses the same rounding-then-clipping as ReadParameterList, with ConnectValue
                // written before ActualValue.
                valueForSetting = Convert.ToSingle(
                    VariableParameterConverter.RoundValue(valueForSetting, floatParameter.Float32ParamTypeRef.Float32Kind));
                valueForSetting = VariableParameterConverter.ClipDigits(valueForSetting, floatParameter.Float32ParamTypeRef.Float32Kind);

                floatParameter.ConnectValue = valueForSetting;
                floatParameter.ActualValue = valueForSetting;
                floatParameter.ConnectValid = true;
            }

        }

        /// <summary>
        /// Fills the shared container from the model's current parameters rather than from a passed
        /// container, so later lookups see the model's own values. A null model leaves the shared
        /// container unchanged.
        /// </summary>
        public static void InitParameterValues(ModelRoot aModelRoot)
        {
            if (aModelRoot == null)
                return;

            ParameterValueDataContainer parameterValue;
            DuplicateRootModelToContainer(aModelRoot, out parameterValue);
            ParameterValueData = parameterValue;
        }

        /// <summary>
        /// Public entry for writing a container into the model. Neither argument is checked, so a
        /// null container throws when its enum list is read. The shared container is neither read
        /// nor changed.
        /// </summary>
        public static void InitRootModel(ModelRoot metaData,
            ParameterValueDataContainer parameterValues)
        {
            DuplicateContainerToRootModel(metaData, parameterValues);
        }
    }
}
