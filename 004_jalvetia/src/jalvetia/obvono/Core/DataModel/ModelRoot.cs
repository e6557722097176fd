/*
 * Holds a loaded parameter model: functional blocks and arrays keyed by guid, shared definition
 * collections, and a flat list of parameter objects with their guids. Most lookups by guid go
 * through ParameterReferences via GetParameterRef, while raw value writes and the clonable and
 * patch guid scans walk the blocks and the blocks nested in arrays. Raw byte buffers are decoded
 * by SetGobexValue into typed actual values, and IsConsistent checks actual values against each
 * type's limits and step size. The copy constructor builds new blocks and clones parameters but
 * shares the definition objects, which Dispose tracks through a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Edes.Output;
using jalvetia.x1meta;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.obvono.Core.Utilities;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>Base Parameter Type Class</summary>
    public class ModelRoot : IDisposable
    {
        
        /// <summary>
        /// Count of Params in file, for X1Displayer Auxiliary Data.
        /// </summary>
        public int CountOfParams { get; set; }
        /// <summary>
        /// DataBase with Guid as the key and EnumTypeDefinitions
        /// </summary>
        public Dictionary<uint, EnumTypeDefinition> EnumDefinesByGuid { get; set; }
        /// <summary>
        /// DataBase with Guid as the key contains all FuncBlock and Arrays
        /// </summary>
        public Dictionary<uint, EntityBase> FuncBlocksAndArraysByGuid { get; set; }
        /// <summary>
        /// List of all Logical Operations, Used by X1Displayer
        /// </summary>
        public List<SwitchDefinition> SwitchDefinitions { get; set; }
        /// <summary>
        /// List of all Party Functions used by X1Displayer.
        /// </summary>
        public List<FunctionDefinition> FunctionDefinitions { get; set; }
        /// <summary>
        /// List of all Combined Functions, Used by X1Displayer
        /// </summary>
        public List<CombinedFunctionDefinition> CombinedFunctionDefinitions { get; set; }
        /// <summary>
        /// List of All Exceptions, used by X1Displayer
        /// </summary>
        public List<ExceptionHandlerParams> ExceptionHandlerParams { get; set; }
        /// <summary>
        /// Backing list for ParameterGuids; its setter is private, so outside code can change the
        /// list's contents but cannot replace the list.
        /// </summary>
        private List<uint> _parameterGuids;
        /// <summary>
        /// Available Param Guids in the Model.
        /// </summary>
        public List<uint> ParameterGuids
        {
            get { return _parameterGuids; }
            private set { _parameterGuids = value; }
        }
        /// <summary>
        /// Backing list for ParameterReferences, searched linearly by GetParameterRef on each guid
        /// lookup.
        /// </summary>
        private List<BaseParameter> _parameterReferences;
        /// <summary>
        /// Set when the definitions were taken from another model.
        /// </summary>
        private bool _sharesDefinitions;
        /// <summary>
        /// List of all Param References in FunctionalBlockArrays, the guids used for recombination is unique.
        /// </summary>
        public List<BaseParameter> ParameterReferences
        {
            get { return _parameterReferences; }
            private set { _parameterReferences = value; }
        }
        /// <summary>
        /// Base Constructor.
        /// </summary>
        public ModelRoot()
        {
            // Only the two parameter lists are created here; the definition collections and
            // FuncBlocksAndArraysByGuid stay null until assigned, so methods that enumerate them
            // need them set first.
            _parameterGuids = new List<uint>();
            _parameterReferences = new List<BaseParameter>();
        }
        /// <summary>
        /// Clone Constructor.
        /// </summary>
        /// <param name="model"></param>
        public ModelRoot(ModelRoot model) : this()
        {
            //All Functional Blocks
            FuncBlocksAndArraysByGuid = new Dictionary<uint, EntityBase>();
            // Every value in the source dictionary must be a FunctionalBlockArray or a
            // FunctionalBlock, since anything else fails the cast in the else branch. Each entry
            // is re-keyed by its own Guid rather than the source key, so Add throws if two entries
            // carry the same Guid.
            if (model != null)
                foreach (var param in model.FuncBlocksAndArraysByGuid)
                {
                    if (param.Value is FunctionalBlockArray)
                    {
                        var fba = (FunctionalBlockArray)param.Value;
                        FuncBlocksAndArraysByGuid.Add(fba.Guid, new FunctionalBlockArray(fba));

                    }
                    else
                    {
                        var fb = (FunctionalBlock)param.Value;
                        FuncBlocksAndArraysByGuid.Add(fb.Guid, new FunctionalBlock(fb));
                    }
                }

            // With a null source only FuncBlocksAndArraysByGuid exists (empty); the definition
            // collections remain null and the parameter lists stay empty from the chained
            // constructor.
            if (model != null)
            {
                // These are new containers holding the same definition objects, so the definitions
                // themselves are shared with the source. Disposing the source disposes those shared
                // items; disposing the copy only clears its containers.
                _sharesDefinitions = true;
                EnumDefinesByGuid = new Dictionary<uint, EnumTypeDefinition>(model.EnumDefinesByGuid);
                CombinedFunctionDefinitions = new List<CombinedFunctionDefinition>(model.CombinedFunctionDefinitions);
                ExceptionHandlerParams = new List<ExceptionHandlerParams>(model.ExceptionHandlerParams);
                FunctionDefinitions = new List<FunctionDefinition>(model.FunctionDefinitions);
                EnumDefinesByGuid = new Dictionary<uint, EnumTypeDefinition>(model.EnumDefinesByGuid);
                SwitchDefinitions = new List<SwitchDefinition>(model.SwitchDefinitions);
                ExceptionHandlerParams = new List<ExceptionHandlerParams>(model.ExceptionHandlerParams);
                CountOfParams = model.CountOfParams;
                // ParameterGuids gets the source guids added in order, while ParameterReferences
                // receives the result of calling Clone on each source parameter; a null entry in
                // the source list would throw inside the Select.
                ParameterGuids = new List<uint>();
                if (model.ParameterGuids != null)
                    ParameterGuids.AddRange(model.ParameterGuids);
                ParameterReferences = new List<BaseParameter>();
                if (model.ParameterReferences != null)
                    ParameterReferences.AddRange(model.ParameterReferences.Select(parameter => parameter.Clone()));
            }
        }
        /// <summary>
        /// Sets the Value for the Gobex-Param, no type of conversion or scaling.
        /// </summary>
        /// <param name="value">Buffer with Data.</param>
        /// <param name="guid">Params Guid.</param>
        public void SetSimpleValueForGuid(byte[] value, uint guid)
        {
            // Writes to the first parameter whose Guid matches and then returns; this search walks
            // the blocks and ignores ParameterReferences. An unknown guid changes nothing, and
            // FuncBlocksAndArraysByGuid must not be null.
            foreach (var entity in FuncBlocksAndArraysByGuid)
            {
                if (entity.Value is FunctionalBlockArray)
                {
                    // Inside an array only the directly contained blocks' ParamsByGuid are
                    // scanned; the search goes one level deep.
                    foreach (var fnBlocksByGuid in ((FunctionalBlockArray)entity.Value).FnBlocksByGuid)
                        foreach (var paramsByGuid in fnBlocksByGuid.Value.ParamsByGuid)
                        {
                            var param = paramsByGuid.Value;
                            if (param.Guid == guid)
                            {
                                SetGobexValue(param, value);
                                return;
                            }
                        }
                }
                else
                {
                    foreach (var paramsByGuid in ((FunctionalBlock)entity.Value).ParamsByGuid)
                    {
                        var param = paramsByGuid.Value;
                        if (param.Guid == guid)
                        {
                            SetGobexValue(param, value);
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Retrieves all Params Guids.
        /// </summary>
        /// <returns>List of Params Guids.</returns>
        public List<uint> GetAllparamGuids()
        {
            // Returns the model's own list rather than a copy, so a caller that adds or removes
            // guids changes ParameterGuids itself.
            return ParameterGuids;
        }
        /// <summary>
        /// Returns all clonable parameters guids
        /// </summary>
        /// <returns>List of Params Guids.</returns>
        public List<uint> GetAllClonableParamGuids()
        {
            // Collects guids of parameters not flagged NonClonable; a guid appears once per block
            // that holds it, so duplicates are possible, and the order follows enumeration of the
            // dictionaries.
            var paramGuids = new List<uint>();

            foreach (var entity in FuncBlocksAndArraysByGuid)
            {
                if (entity.Value is FunctionalBlockArray)
                {
                    foreach (var fnBlocksByGuid in ((FunctionalBlockArray)entity.Value).FnBlocksByGuid)
                        foreach (var paramsByGuid in fnBlocksByGuid.Value.ParamsByGuid)
                        {
                            var param = paramsByGuid.Value;
                            if (!param.NonClonable)
                            {
                                paramGuids.Add(param.Guid);
                            }
                        }
                }
                else
                {
                    foreach (var paramsByGuid in ((FunctionalBlock)entity.Value).ParamsByGuid)
                    {
                        var param = paramsByGuid.Value;
                        if (!param.NonClonable)
                        {
                            paramGuids.Add(param.Guid);
                        }
                    }
                }
            }

            return paramGuids;
        }
        /// <summary>
        /// Sets Params Value if the params is owned by the model.
        /// </summary>
        /// <param name="param">Formal Params Object.</param>
        public void SetSimpleValueFromParam(BaseParameter param)
        {
            // Copies only ActualValue onto this model's reference with the same Guid. A null
            // param, a failed AsType conversion, or no reference of that Guid and type leaves the
            // model unchanged; ByteArray falls to the silent default, while Undefined and
            // Reference log a warning.
            if (param != null)
            {
                switch (param.DataType)
                {
                    case ParameterDataType.Enum:
                        var enumParameter = param.AsType<EnumParameter>();
                        if (enumParameter != null)
                        {
                            // The as-cast yields null when the stored reference is of another
                            // type, which is treated the same as a missing guid.
                            var parameterModel = GetParameterRef(enumParameter.Guid) as EnumParameter;
                            if (parameterModel != null)
                                parameterModel.ActualValue = enumParameter.ActualValue;
                        }
                        break;
                    case ParameterDataType.Float:
                        var floatParameter = param.AsType<Float32Parameter>();
                        if (floatParameter != null)
                        {
                            var parameterModel = GetParameterRef(floatParameter.Guid) as Float32Parameter;
                            if (parameterModel != null)
                                parameterModel.ActualValue = floatParameter.ActualValue;
                        }
                        break;
                    case ParameterDataType.Int32:
                        var int32Parameter = param.AsType<Int32Parameter>();
                        if (int32Parameter != null)
                        {
                            var parameterModel = GetParameterRef(int32Parameter.Guid) as Int32Parameter;
                            if (parameterModel != null)
                                parameterModel.ActualValue = int32Parameter.ActualValue;
                        }
                        break;
                    case ParameterDataType.String:
                        var stringParameter = param.AsType<StringParameter>();
                        if (stringParameter != null)
                        {
                            var parameterModel = GetParameterRef(stringParameter.Guid) as StringParameter;
                            if (parameterModel != null)
                                parameterModel.ActualValue = stringParameter.ActualValue;
                        }
                        break;
                    case ParameterDataType.Undefined:
                    case ParameterDataType.Reference:
                        ObvonoLogger.Log.Warn("Unsuported data type!");
                        break;
                    default:
                        break;
                }
            }
        }/// <summary>
         /// Given a specific guid, functional block or parameter is returned to caller.
         /// If none found, ret value is NULL
         /// </summary>
         /// <param name="guid">A parameter or functional block guid</param>
         /// <param name="entity">Out parameter, null if parameter does not exists</param>
        public void GetParameter(uint guid, out EntityBase entity)
        {
            // Lookup order is ParameterReferences first, then the top-level dictionary by key,
            // then blocks nested in arrays matched by Guid. A failed TryGetValue resets entityBase
            // to null before the nested search, and a null dictionary ends the search with null.
            var entityBase = GetParameterRef(guid);
            if (entityBase == null && FuncBlocksAndArraysByGuid != null && !FuncBlocksAndArraysByGuid.TryGetValue(guid, out entityBase))
                entityBase = FuncBlocksAndArraysByGuid.Values.OfType<FunctionalBlockArray>().SelectMany(array => array.FnBlocksByGuid.Values).FirstOrDefault(block => block.Guid == guid);
            // The caller receives a new object built by the matching constructor, never the stored
            // one; the order of these type tests decides which constructor runs when an object
            // passes more than one of them.
            if (entityBase is BuildingBlock)
            {
                entity = new BuildingBlock(entityBase as BuildingBlock);
                return;
            }
            if (entityBase is FunctionalBlockArray)
            {
                entity = new FunctionalBlockArray(entityBase as FunctionalBlockArray);
                return;
            }
            if (entityBase is FunctionalBlock)
            {
                entity = new FunctionalBlock(entityBase as FunctionalBlock);
                return;
            }

            if (entityBase is BaseParameter)
            {
                var param = entityBase as BaseParameter;


                // Only Enum, Float, Int32 and String parameters are copied; ByteArray and any
                // other data type log a warning and return null.
                switch (param.DataType)
                {
                    case ParameterDataType.Enum:
                        entity = new EnumParameter(param.AsType<EnumParameter>());
                        return;
                    case ParameterDataType.Float:
                        entity = new Float32Parameter(param.AsType<Float32Parameter>());
                        return;

                    case ParameterDataType.Int32:
                        entity = new Int32Parameter(param.AsType<Int32Parameter>());
                        return;

                    case ParameterDataType.String:
                        entity = new StringParameter(param.AsType<StringParameter>());
                        return;
                    default:
                        ObvonoLogger.Log.Warn("Unknown data type");
                        entity = null;
                        return;
                }
            }
            //If not base type, output null.
            entity = null;

        }

        /// <summary>
        /// Returns the pending write value from a specific param.
        /// </summary>
        /// <param name="parameter">The param to be tested.</param>
        /// <returns>The pending param value.</returns>
        public static object GetPentingParametersValue(BaseParameter parameter)
        {
            // A null parameter returns a boxed int 0; the Int32 branch returns a boxed uint, and
            // the other branches return the pending value of their own type.
            object value = 0;
            if (parameter != null)
            {
                switch (parameter.DataType)
                {
                    case ParameterDataType.Enum:
                        value = parameter.AsType<EnumParameter>().PendingWriteValue;
                        break;
                    case ParameterDataType.Float:
                        value = parameter.AsType<Float32Parameter>().PendingWriteValue;
                        break;
                    case ParameterDataType.Int32:
                        // The cast reinterprets the signed bits; in the default unchecked context
                        // a pending value of -1 comes back as 4294967295.
                        value = (uint)parameter.AsType<Int32Parameter>().PendingWriteValue;
                        break;

                    case ParameterDataType.String:
                        value = parameter.AsType<StringParameter>().PendingWriteValue;
                        break;
                    case ParameterDataType.ByteArray:
                        value = parameter.AsType<ByteArrayParameter>().PendingWriteValue;
                        break;
                    default:
                        // ByteArray is handled here although GetParameter and
                        // SetSimpleValueFromParam do not copy it; Undefined, Reference and unknown
                        // types throw.
                        throw new Exception("Unknown data type");
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the Access Mode for a parameter
        /// </summary>
        /// <param name="parameter">The parameter to be tested.</param>
        /// <returns>The Access Mode.</returns>
        public static EAccessMode GetParametersAccLevel(BaseParameter parameter)
        {
            // A null parameter, or one whose AsType conversion returns null, yields
            // default(EAccessMode); each handled type reads AccessMode from its own type
            // reference, ByteArray from ParameterType.
            EAccessMode accMode = default(EAccessMode);
            if (parameter != null)
            {
                switch (parameter.DataType)
                {
                    case ParameterDataType.Enum:
                        var enumParameter = parameter.AsType<EnumParameter>();
                        if (enumParameter != null)
                            accMode = enumParameter.EnumParamTypeRef.AccessMode;
                        break;
                    case ParameterDataType.Float:
                        var floatParameter = parameter.AsType<Float32Parameter>();
                        if (floatParameter != null)
                            accMode = floatParameter.Float32ParamTypeRef.AccessMode;
                        break;
                    case ParameterDataType.Int32:
                        var int32Parameter = parameter.AsType<Int32Parameter>();
                        if (int32Parameter != null)
                            accMode = int32Parameter.Int32ParamTypeRef.AccessMode;
                        break;
                    case ParameterDataType.String:
                        var stringParameter = parameter.AsType<StringParameter>();
                        if (stringParameter != null)
                            accMode = stringParameter.StringTypeRef.AccessMode;
                        break;
                    case ParameterDataType.ByteArray:
                        var byteArrayParameter = parameter.AsType<ByteArrayParameter>();
                        if (byteArrayParameter != null)
                            accMode = byteArrayParameter.ParameterType.AccessMode;
                        break;
                    default:
                        throw new Exception("Unknown data type");
                }
            }

            return accMode;
        }
        /// <summary>
        /// NOTE Should not be used!  Only used for backuphelper in legacy.
        /// Returns the actualValue from a specific params Guid.
        /// </summary>
        /// <param name="guid">The params Guid.</param>
        /// <returns>The actual param value in uint.</returns>
        public uint GetSimpleParametersValue(uint guid)
        {
            // Only ParameterReferences are searched; a missing guid reaches the final else and
            // throws, so an unknown guid gives an exception rather than 0.
            var entity = GetParameterRef(guid);

            uint value = 0;
            if (entity != null && entity is BuildingBlock) throw new Exception("GUID - Building Block is not supported");
            if (entity != null && entity is FunctionalBlockArray) throw new Exception("GUID -Functional Block Array is not supported");
            if (entity != null && entity is FunctionalBlock) throw new Exception("GUID - Functional Block is not supported");
            if (entity != null && entity is BaseParameter)
                value = (uint)(entity as BaseParameter).GetValue();
            else
                throw new Exception("GUID - is not supported");

            return value;
        }
        /// <summary>
        /// Set the upper level text container for all parameters.
        /// </summary>
        /// <param name="textContainer">Initialized text model.</param>
        public void SetTextContainer(SystemLanguageStorage textContainer)
        {
            // Every guid in ParameterGuids must resolve in ParameterReferences, since a missing
            // one leaves entity null and the assignment below throws.
            foreach (var guid in GetAllparamGuids())
            {
                var entity = GetParameterRef(guid);
                entity.TextContainer = textContainer;
                // The container is also pushed into each parameter's type reference, and for enums
                // into the display type too, so text lookups through those objects use the same
                // container; ByteArray and other types only get the parameter-level assignment.
                switch (entity)
                {
                    case EnumParameter enumParam:
                        enumParam.EnumParamTypeRef.EnumDispTypeRef.TextContainer = textContainer;
                        enumParam.EnumParamTypeRef.TextContainer = textContainer;
                        break;
                    case Float32Parameter floatParam:
                        floatParam.Float32ParamTypeRef.TextContainer = textContainer;
                        break;
                    case Int32Parameter intParam:
                        intParam.Int32ParamTypeRef.TextContainer = textContainer;
                        break;
                    case StringParameter strParam:
                        strParam.StringTypeRef.TextContainer = textContainer;
                        break;
                }
            }
        }
        /// <summary>
        /// Gets all referenced BaseParameters
        /// </summary>
        /// <returns></returns>
        public List<BaseParameter> GetAllReferencesParams()
        {
            // Selects guids in ParameterGuids that no block reports as clonable, which covers
            // NonClonable parameters and guids held by no block. A selected guid absent from
            // ParameterReferences yields a null entry. Contains is a linear scan, so cost grows
            // with the product of both list sizes.
            var allParamsGuids = GetAllparamGuids();
            var allClonableParams = GetAllClonableParamGuids();
            var refParams = allParamsGuids.Where(paramGuid => !allClonableParams.Contains(paramGuid))
                .Select(paramreferenceGuid => GetParameterRef(paramreferenceGuid) as BaseParameter).ToList();

            return refParams;
        }
        /// <summary>
        /// Gets all referenced BaseParameter Guid's
        /// </summary>
        /// <returns></returns>
        public List<uint> GetAllReferencesParamsGuids()
        {
            // Same filter as GetAllReferencesParams, but the guids are returned without being
            // resolved, so no null entries can arise.
            var allParamsGuids = GetAllparamGuids();
            var allClonableParamGuids = GetAllClonableParamGuids();
            var refParamGuids = allParamsGuids.Where(paramGuid => !allClonableParamGuids.Contains(paramGuid)).ToList();

            return refParamGuids;
        }
        /// <summary>
        /// Gets all guids of params that needs to be exported in case of DTC/RTC patches.
        /// </summary>
        /// <returns></returns>
        public List<uint> GetAllPatchParamsGuids()
        {
            // Same walk as GetAllClonableParamGuids but keeps parameters with AddToPatch set;
            // duplicates are possible when a guid sits in several blocks.
            var clonedParams = new List<uint>();

            foreach (var entity in FuncBlocksAndArraysByGuid)
            {
                if (entity.Value is FunctionalBlockArray)
                {
                    foreach (var fnBlocksByGuid in ((FunctionalBlockArray)entity.Value).FnBlocksByGuid)
                        foreach (var paramsByGuid in fnBlocksByGuid.Value.ParamsByGuid)
                        {
                            var param = paramsByGuid.Value;
                            if (param.AddToPatch)
                            {
                                clonedParams.Add(param.Guid);
                            }
                        }
                }
                else
                {
                    foreach (var paramsByGuid in ((FunctionalBlock)entity.Value).ParamsByGuid)
                    {
                        var param = paramsByGuid.Value;
                        if (param.AddToPatch)
                        {
                            clonedParams.Add(param.Guid);
                        }
                    }
                }
            }

            return clonedParams;
        }

        /// <summary>
        /// Returns the first non-null reference with the given Guid, or null when the list is null
        /// or nothing matches; most guid lookups in this class start here.
        /// </summary>
        public EntityBase GetParameterRef(uint guid)
        {
            if (ParameterReferences == null)
                return null;
            return ParameterReferences.FirstOrDefault(parameter => parameter != null && parameter.Guid == guid);
        }
        /// <summary>
        /// Checks if the functional block contain parameter or functional block with the same guid
        /// </summary>
        /// <param name="functionalBlock">FunctionalBlock to check</param>
        /// <param name="guid">Guid to look for</param>
        /// <returns>Functional block or parameter, null if guid not found</returns>
        public EntityBase CheckFunctionalBlock(FunctionalBlock functionalBlock, uint guid)
        {
            //If the functional block is the one we are looking for, return it
            if (functionalBlock.Guid == guid)
                return functionalBlock;
            //Else, look if one of the parameters match
            foreach (var param in functionalBlock.ParamsByGuid)
            {
                // Only the block's own Guid and its direct ParamsByGuid entries are compared;
                // nothing nested is searched, and functionalBlock must not be null.
                var value = param.Value;
                if (value.Guid == guid)
                    return value;
            }
            //And if not, return null
            return null;
        }
        /// <summary>
        /// Sets the specified value to the provided baseparameter
        /// </summary>
        /// <param name="baseParameter">The structure/class containing information on the parameter that will be set</param>
        /// <param name="value">The parameter's default/actual value to be set</param>
        public static void SetGobexValue(BaseParameter baseParameter, byte[] value)
        {
            // A null parameter is ignored. Only Int32, Enum and Float are decoded, while String,
            // ByteArray and other data types leave the value untouched; each setter accepts both
            // the parameter class and the matching monitor value class.
            if (baseParameter != null)
            {
                switch (baseParameter.DataType)
                {
                    case ParameterDataType.Int32:
                        SetIntegerValue(baseParameter, value);
                        break;
                    case ParameterDataType.Enum:
                        SetEnumValue(baseParameter, value);
                        break;
                    case ParameterDataType.Float:
                        SetFloatValue(baseParameter, value);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Sets the specified float value to the provided baseparameter
        /// </summary>
        /// <param name="baseParameter">The structure/class containing information on the parameter that will be set</param>
        /// <param name="value">The parameter-byte to be set</param>
        private static void SetFloatValue(BaseParameter baseParameter, byte[] value)
        {
            // Reads four bytes from offset 0 in the machine's byte order; a null or shorter buffer
            // throws, and unlike SetIntegerValue that exception is not caught here.
            var floatActualValue = BitConverter.ToSingle(value, 0);
            if (baseParameter is Float32Parameter float32Parameter)
            {
                // A non-zero TargetScale multiplies the raw value: bytes holding 2.5 with
                // TargetScale 10 store 25, while a TargetScale of 0 keeps 2.5.
                if (float32Parameter.Float32ParamTypeRef.TargetScale != 0F || float32Parameter.Float32ParamTypeRef.TargetScale == 1F)
                    floatActualValue *= float32Parameter.Float32ParamTypeRef.TargetScale;
                float32Parameter.ActualValue = floatActualValue;
            }
            else if (baseParameter is Float32MonitorValue float32MonitorValue)
            {
                // Monitor values follow the same scaling rule as parameters.
                if (float32MonitorValue.Float32ParamTypeRef.TargetScale != 0F || float32MonitorValue.Float32ParamTypeRef.TargetScale == 1F)
                    floatActualValue *= float32MonitorValue.Float32ParamTypeRef.TargetScale;
                float32MonitorValue.ActualValue = floatActualValue;
            }
        }
        private static void SetEnumValue(BaseParameter baseParameter, byte[] value)
        {
            // The first four bytes become the enumerator value without being checked against the
            // allowed values; IsConsistent is where that check happens.
            var enumActualValue = BitConverter.ToUInt32(value, 0);
            if (baseParameter is EnumParameter enumParameter)
            {
                enumParameter.ActualValue = enumActualValue;
            }
            else if (baseParameter is EnumMonitorValue enumMonitorValue)
            {
                enumMonitorValue.ActualValue = enumActualValue;
            }
        }
        private static void SetIntegerValue(BaseParameter baseParameter, byte[] value)
        {
            // Starting at 0 means a failed decode still writes 0 after logging: a two-byte buffer
            // logs an error and sets ActualValue to 0.
            var intActualValue = 0;
            try
            {
                intActualValue = BitConverter.ToInt32(value, 0);
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
            }
            if (baseParameter is Int32Parameter int32Parameter)
            {
                // Exceptions from assigning ActualValue are logged and swallowed, so callers of
                // SetGobexValue never see an Int32 failure.
                try
                {
                    int32Parameter.ActualValue = intActualValue;
                }
                catch (Exception ex)
                {
                    ObvonoLogger.Log.Error(ex);
                }
            }
            else if (baseParameter is Int32MonitorValue int32MonitorValue)
            {
                try
                {
                    int32MonitorValue.ActualValue = intActualValue;
                }
                catch (Exception ex)
                {
                    ObvonoLogger.Log.Error(ex);
                }
            }
        }
        /// <summary>
        /// Gets a list of all the string parameters in the functional block based the known GUIDs of the functional block
        /// </summary>
        /// <returns>List of string parameters</returns>
        public List<StringParameter> GetAllStringParams()
        {
            // Filters by DataType rather than runtime type, so every parameter reporting String
            // must be a StringParameter or the cast throws; unresolved guids are skipped.
            var strParams = new List<StringParameter>();
            foreach (var guid in GetAllparamGuids())
            {
                var strParam = GetParameterRef(guid) as BaseParameter;
                if (strParam != null)
                    if (strParam.DataType == ParameterDataType.String)
                        strParams.Add((StringParameter)strParam);
            }
            return strParams;
        }
        /// <summary>
        /// Checks if a model is consistent
        /// </summary>
        /// <returns>True if all parameters are within there consistency limits</returns>
        public bool IsConsistent()
        {
            // Checks every guid in ParameterGuids and discards the deviation texts.
            var deviations = new List<string>();
            return IsConsistent(out deviations, null);
        }
        /// <summary>
        /// Checks if a model is consistent for specific parameters
        /// </summary>
        /// <param name="deviations">Returns a list of deviations</param>
        /// <param name="guidList">List of guids to be checked (null if we are checking the whole model)</param>
        /// <returns>True if all parameters are within there consistency limits</returns>
        public bool IsConsistent(out List<string> deviations, List<uint> guidList = null)
        {
            // Checking goes on after a failure, so deviations can hold several entries; guids that
            // do not resolve to a BaseParameter, and data types other than Int32, Enum and Float,
            // pass unchecked.
            var consistent = true;
            deviations = new List<string>();
            // A null list means the whole model; an empty list checks nothing and returns true.
            if (guidList == null) guidList = GetAllparamGuids();
            foreach (var guid in guidList)
            {
                var entity = GetParameterRef(guid);
                if (entity is BaseParameter baseParameter)
                {
                    switch (baseParameter.DataType)
                    {
                        case ParameterDataType.Int32:
                            {
                                var int32 = baseParameter.AsType<Int32Parameter>().Int32ParamTypeRef;
                                // The range check comes first and includes both limits: with
                                // minimum 0 and maximum 100, 100 passes and 101 fails.
                                if ((int)baseParameter.ActualValue < int32.AbsoluteMinimum ||
                                    (int)baseParameter.ActualValue > int32.AbsoluteMaximum)
                                {
                                    consistent = false;
                                    var deviation = $"Parameter actual value is out of range: Guid[{baseParameter.Guid}] Name:[{int32.ActLangDisplayName}] Value:[{baseParameter.ActualValue}] Min[{int32.AbsoluteMinimum}] Max[{int32.AbsoluteMaximum}]";
                                    deviations.Add(deviation);
                                    ObvonoLogger.Log.Debug(deviation);
                                    // continue moves on to the next guid, so each parameter
                                    // contributes at most one deviation.
                                    continue;
                                }
                                // The value conforms to the step only if ComputeStepSizedValue
                                // returns it unchanged when both are compared as int.
                                var computed = ParamHelper.ComputeStepSizedValue((int)baseParameter.ActualValue, int32.StepSize, int32.AbsoluteMinimum, int32.AbsoluteMaximum, Float32Kind.NoDecimals);
                                if ((int)baseParameter.ActualValue != (int)computed)
                                {
                                    consistent = false;
                                    var deviation = $"Parameter actual value is out of step size: Guid[{baseParameter.Guid}] Name:[{int32.ActLangDisplayName}] Value:[{baseParameter.ActualValue}] Min[{int32.AbsoluteMinimum}] Max[{int32.AbsoluteMaximum}] Step[{int32.StepSize}]";
                                    deviations.Add(deviation);
                                    ObvonoLogger.Log.Debug(deviation);
                                    continue;
                                }
                            }
                            break;
                        case ParameterDataType.Enum:
                            {
                                var enumInt32 = ((EnumParameter)baseParameter).EnumParamTypeRef;
                                // An enum value is valid only if listed in the display type's
                                // EnumeratorValues; enums have no step check.
                                if (!enumInt32.EnumDispTypeRef.EnumeratorValues.Contains((uint)baseParameter.ActualValue))
                                {
                                    consistent = false;
                                    var deviation = $"Parameter actual value is out of range: Guid[{baseParameter.Guid}] Name:[{enumInt32.ActLangDisplayName}] Value:[{baseParameter.ActualValue}]";
                                    deviations.Add(deviation);
                                    ObvonoLogger.Log.Debug(deviation);
                                    continue;
                                }
                            }
                            break;
                        case ParameterDataType.Float:
                            {
                                var float32 = baseParameter.AsType<Float32Parameter>().Float32ParamTypeRef;
                                // The value is first clipped to the digits of its Float32Kind, and
                                // the clipped value feeds both the range and the step check.
                                var normalizedActualValue = VariableParameterConverter.ClipDigits((float)baseParameter.ActualValue, float32.Float32Kind);
                                if (normalizedActualValue < float32.AbsoluteMinimum ||
                                    normalizedActualValue > float32.AbsoluteMaximum)
                                {
                                    consistent = false;
                                    var deviation = $"Parameter actual value is out of range: Guid[{baseParameter.Guid}] Name:[{float32.ActLangDisplayName}] Value:[{normalizedActualValue}] Min[{float32.AbsoluteMinimum}] Max[{float32.AbsoluteMaximum}]";
                                    deviations.Add(deviation);
                                    ObvonoLogger.Log.Debug(deviation);
                                    continue;
                                }
                                var computedValue = ParamHelper.ComputeStepSizedValue(normalizedActualValue, float32.StepSize, float32.AbsoluteMinimum, float32.AbsoluteMaximum, float32.Float32Kind);
                                // A difference above 1e-06 between the clipped value and its
                                // step-sized version counts as a step deviation.
                                if (Math.Abs(normalizedActualValue - computedValue) > 1e-06)
                                {
                                    consistent = false;
                                    // Unlike the range message, this one reports the unclipped
                                    // ActualValue.
                                    var deviation = $"Parameter actual value is out step size: Guid[{baseParameter.Guid}] Name:[{float32.ActLangDisplayName}] Value:[{baseParameter.ActualValue}] Min[{float32.AbsoluteMinimum}] Max[{float32.AbsoluteMaximum}] Step[{float32.StepSize}]";
                                    deviations.Add(deviation);
                                    ObvonoLogger.Log.Debug(deviation);
                                    continue;
                                }
                            }
                            break;
                    }
                }
            }
            return consistent;
        }
        /// <summary>
        /// Implements the IDisposable Interface Pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is released. When _sharesDefinitions is set, shared
            // definition items are left for the source model and only this object's containers are
            // cleared; FunctionDefinitions items and all blocks are disposed either way, and
            // ParameterGuids and ParameterReferences are untouched.
            if (disposing)
            {
                //CombinedFunctionDefinitions
                if (CombinedFunctionDefinitions != null)
                {
                    if (!_sharesDefinitions)
                        foreach (var item in CombinedFunctionDefinitions)
                        {
                            item?.Dispose();
                        }
                    CombinedFunctionDefinitions.Clear();
                }
                //EnumDefinesByGuid
                if (EnumDefinesByGuid != null)
                {
                    if (!_sharesDefinitions)
                        foreach (var item in EnumDefinesByGuid.Values)
                        {
                            item?.Dispose();
                        }
                    EnumDefinesByGuid.Clear();
                }
                //ExceptionHandlerParams
                if (ExceptionHandlerParams != null)
                {
                    if (!_sharesDefinitions)
                        foreach (var item in ExceptionHandlerParams)
                        {
                            // Exception handler entries are not disposed; their ErrorIdLiteral is
                            // reset to an empty string instead.
                            item.ErrorIdLiteral = String.Empty;
                        }
                    ExceptionHandlerParams.Clear();
                }
                //FunctionDefinitions
                if (FunctionDefinitions != null)
                {
                    foreach (var item in FunctionDefinitions)
                    {
                        item?.Dispose();
                    }
                    FunctionDefinitions.Clear();
                }
                //SwitchDefinitions
                if (SwitchDefinitions != null)
                {
                    if (!_sharesDefinitions)
                        foreach (var item in SwitchDefinitions)
                        {
                            item.Dispose();
                        }
                    SwitchDefinitions?.Clear();
                }
                //FuncBlocksAndArraysByGuid
                if (FuncBlocksAndArraysByGuid?.Values != null)
                {
                    // Blocks are disposed even in a copy, because the copy constructor built its
                    // own block instances.
                    foreach (var item in FuncBlocksAndArraysByGuid.Values)
                    {
                        item?.Dispose();
                    }
                    // Each collection is cleared after disposal, so a second Dispose call finds
                    // nothing left to dispose.
                    FuncBlocksAndArraysByGuid.Clear();
                }
            }
        }
        /// <summary>
        /// Implements the IDisposable Interface Pattern, allows for override in deriving classes.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
