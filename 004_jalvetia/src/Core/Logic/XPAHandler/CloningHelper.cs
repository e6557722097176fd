/*
 * Builds the list of parameters to write when cloning settings from a source parameter set onto a
 * target set. PrepareCloningList stores the filtered source set, the target set and the
 * non-clonable flag in static fields, which CreateCloneParameter, CopyDependencies and the Modify
 * helpers read, so it must run first and each call replaces that state. For each GUID, the
 * matching target parameter is checked against its source twin and given the target's limit
 * references and type information. It is then fitted to range, step size or length, and logged
 * through CloningLogger when its value changes or it cannot be cloned. A range handler re-fits
 * earlier clones while the list is built, and every result finally gets its actual value as
 * pending write value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Jalvetia.Obvono.Core;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.obvono.Core.Utilities;
using JetBrains.Annotations;

namespace Core.Logic.XPAHandler
{
    public static class CloningHelper
    {
        /// <summary>
        /// Full target set as passed in; searched by GUID for the target twin and for limit
        /// references.
        /// </summary>
        private static IEnumerable<BaseParameter> _targetMeta;
        /// <summary>
        /// Source parameters limited to the GUIDs in the requested list, set anew on each
        /// PrepareCloningList call.
        /// </summary>
        private static IEnumerable<BaseParameter> _sourceMeta;
        private static bool _includeNonClonable;



        /// <summary>
        /// Returns at most one entry per GUID; GUIDs without a usable target, source or type match
        /// are logged and left out, and an empty parameterList gives an empty list.
        /// </summary>
        public static List<BaseParameter> PrepareCloningList(List<uint> parameterList,
            IEnumerable<BaseParameter> sourceMeta, IEnumerable<BaseParameter> targetMeta, bool includeNonClonable)
        {
            _sourceMeta =
                sourceMeta.Where(parameter => parameterList.Exists(guid => guid == parameter.Guid)).ToList();
            _includeNonClonable = includeNonClonable;
            _targetMeta = targetMeta;


            List<BaseParameter> cloneParamList = new List<BaseParameter>();
            // Uses a non-short-circuit OR, so a GUID matches when the parameter is clonable or
            // includeNonClonable is true.
            // Parameters whose limits other parameters set come after those, so that the target takes
            // their values within the limits already cloned, not clipped to its limits before.
            foreach (var parameter in parameterList.Select(guid =>
                    _targetMeta.FirstOrDefault(parameter =>
                        parameter.Guid == guid && (!(parameter.NonClonable)) | includeNonClonable))
                    .OrderBy(parameter => parameter != null && ParamHelper.HasDependencies(parameter)).ToList())
            {
                // GUIDs with no matching target give null, which sorts first under the false key
                // and is skipped here, so CreateCloneParameter never receives null from this loop.
                if (parameter != null)
                {
                    var cloneParam = CreateCloneParameter(parameter, out var err);
                    if (!err)
                    {
                        // Removing before adding keeps one subscription even if the same object
                        // comes back for a repeated GUID; the handler stays attached through the
                        // rest of the loop, so limit changes made while cloning later parameters
                        // re-fit this one.
                        cloneParam.PropertyChanged -= TestParameterRangeEventHandler;
                        cloneParam.PropertyChanged += TestParameterRangeEventHandler;
                        // A repeated GUID in parameterList yields a second clone of the same
                        // parameter; only the first is kept.
                        if (cloneParamList.FirstOrDefault(paramInList => paramInList.Guid == parameter.Guid) == null)
                        {
                            cloneParamList.Add(cloneParam);
                        }
                    }
                }
            }

            foreach (var baseParameter in cloneParamList)
            {
                // Handlers are removed before returning, so later edits to Minimum or Maximum on
                // these objects no longer trigger re-fitting.
                baseParameter.PropertyChanged -= TestParameterRangeEventHandler;
            }

            // CreateCloneParameter copies NonClonable from target to source, so this second check
            // catches clones flagged that way and logs each one it drops.
            cloneParamList = cloneParamList.FindAll(parameter =>
            {
                if (parameter.NonClonable && !includeNonClonable)
                {
                    CloningLogger.AddLogEntry(parameter, "Non cloneable");
                    ObvonoLogger.Log.Trace($"{parameter} is NON cloneable!");
                    return false;
                }

                return true;
            });


            return cloneParamList.Select(SetActualValueAsPendingWiteValue).ToList();
        }


        /// <summary>
        /// Floats get their pending value through ParamHelper.ScalePendingValue, while every other
        /// type copies ActualValue unchanged; the same object is returned.
        /// </summary>
        public static BaseParameter SetActualValueAsPendingWiteValue(BaseParameter parameter)
        {
            if (parameter.DataType == ParameterDataType.Float)
            {
                ParamHelper.ScalePendingValue(parameter as Float32Parameter);
            }
            else
            {
                parameter.PendingWriteValue = parameter.ActualValue;
            }

            return parameter;
        }

        /// <summary>
        /// Reacts only to Minimum and Maximum changes. Both branches snap the value to the step
        /// size, set the pending value, run AdjustRange and log a nonconforming range. A float then
        /// logs a dependency change once the fitted value moved by at least one step, an integer on
        /// any change.
        /// </summary>
        private static void TestParameterRangeEventHandler([NotNull] object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Minimum" || e.PropertyName == "Maximum")
            {
                var baseParameter = sender as BaseParameter;
                if (sender is Float32Parameter param)
                {
                    baseParameter.ActualValue = param.GetStepSizedValue();
                    ParamHelper.ScalePendingValue(param);
                    var originalValue = param.ActualValue;
                    var result = param.AdjustRange();
                    if (!result)
                    {
                        CloningLogger.AddLogEntry(param, "Nonconforming Min/Max Range");
                    }

                    if (Math.Abs(originalValue - param.ActualValue) >= param.Float32ParamTypeRef.StepSize)
                    {
                        AddOutOfRangeLogEntry(baseParameter, originalValue);
                    }
                }
                else
                {
                    if (sender is Int32Parameter intParam)
                    {
                        baseParameter.ActualValue = intParam.GetStepSizedValue();
                        baseParameter.PendingWriteValue = baseParameter.ActualValue;
                        var originalValue = intParam.ActualValue;
                        var result = intParam.AdjustRange();
                        if (!result)
                        {
                            CloningLogger.AddLogEntry(intParam, "Nonconforming Min/Max Range");
                        }

                        if (Math.Abs(originalValue - intParam.ActualValue) != 0)
                        {
                            AddOutOfRangeLogEntry(baseParameter, originalValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the entries of listOfParams whose GUID equals any of the six Max/Min references
        /// of parameter, each entry at most once since FindAll tests each one a single time.
        /// </summary>
        private static List<BaseParameter> GetDependencyList([NotNull] List<BaseParameter> listOfParams,
            BaseParameter parameter)
        {
            return (listOfParams.FindAll(baseParameter => baseParameter.Guid == parameter.MaxParRef_1 ||
                                                          baseParameter.Guid == parameter.MaxParRef_2 ||
                                                          baseParameter.Guid == parameter.MaxParRef_3 ||
                                                          baseParameter.Guid == parameter.MinParRef_1 ||
                                                          baseParameter.Guid == parameter.MinParRef_2 ||
                                                          baseParameter.Guid == parameter.MinParRef_3));
        }

        [CanBeNull]
        private static BaseParameter CreateCloneParameter(BaseParameter parameterData, out bool error)
        {
            // Logs with a null parameter; the loop in PrepareCloningList filters nulls before
            // calling.
            if (parameterData == null)
            {
                CloningLogger.AddLogEntry(parameterData, "Not exist in source");
                error = true;
                return null;
            }

            var sourceParam = _sourceMeta.FirstOrDefault(parameter => parameter.Guid == parameterData.Guid);
            var targetParam = _targetMeta.FirstOrDefault(parameter => parameter.Guid == parameterData.Guid);

            if (sourceParam == null)
            {
                CloningLogger.AddLogEntry(parameterData, "Not exist in source");
                error = true;
                return null;
            }

            if (targetParam == null)
            {
                CloningLogger.AddLogEntry(parameterData, "Not exist in target");
                error = true;
                return null;
            }

            // Runs before the type check, so the source object takes the target's limit references
            // and NonClonable flag even when cloning then fails.
            CopyDependencies(targetParam, sourceParam);
            sourceParam.NonClonable = targetParam.NonClonable;


            // parameterData is the target parameter, so this compares the source and target data
            // types.
            if (sourceParam.DataType != parameterData.DataType)
            {
                CloningLogger.AddLogEntry(parameterData, "indifferent parameter type");
                error = true;
                return null;
            }

            error = false;

            if (sourceParam is Float32Parameter)
            {
                return ModifyFloatParam(parameterData, ref error, sourceParam, targetParam);
            }

            if (sourceParam is Int32Parameter)
            {
                return ModifyIntegerParam(parameterData, ref error, sourceParam, targetParam);
            }

            if (sourceParam is EnumParameter)
            {
                return ModifyEnumParam(parameterData, targetParam, sourceParam);
            }

            if (sourceParam is StringParameter)
            {
                return ModifyStringParam(sourceParam, targetParam);
            }

            // Types other than float, integer, enum and string cannot be cloned.
            error = true;
            return null;
        }


        /// <summary>
        /// Copy the dependencies of the targetParam to the sourceParam
        /// BUT ONLY if the clone list has either cloneable or none cloneable checked.
        /// </summary>
        /// <param name="targetParam"></param>
        /// <param name="sourceParam"></param>
        private static void CopyDependencies(BaseParameter targetParam, BaseParameter sourceParam)
        {
            // Both lists use the target's references: the first holds the target objects they
            // name, the second the source objects with the same GUIDs, which exist only for GUIDs
            // in the clone list.
            var targetDependents = GetDependencyList(_targetMeta.ToList(), targetParam);
            var couldCloneDependents = GetDependencyList(_sourceMeta.ToList(), targetParam);

            foreach (var dependent in targetDependents)
            {
                // Clean out any non cloneable guids
                if (dependent.NonClonable && !_includeNonClonable)
                {
                    couldCloneDependents.RemoveAll(parameter => parameter.Guid == dependent.Guid);
                }
            }

            foreach (var couldDependents in couldCloneDependents)
            {
                // Clean out any duplicate guids - dependent on a dependent
                targetDependents.RemoveAll(parameter => parameter.Guid == couldDependents.Guid);
            }

            // Example: the target's MaxParRef_1 is 7 and MinParRef_1 is 9, and the source list
            // holds 7 but not 9. The combined list is source 7 plus target 9, so a limit points at
            // the value being cloned where one exists and otherwise at the target's own parameter.
            couldCloneDependents.AddRange(targetDependents);

            // The source takes the target's reference GUIDs, then SetDependencyParameters links
            // each one to its object from the combined list.
            sourceParam.MaxParRef_1 = targetParam.MaxParRef_1;
            sourceParam.MaxParRef_2 = targetParam.MaxParRef_2;
            sourceParam.MaxParRef_3 = targetParam.MaxParRef_3;
            sourceParam.MinParRef_1 = targetParam.MinParRef_1;
            sourceParam.MinParRef_2 = targetParam.MinParRef_2;
            sourceParam.MinParRef_3 = targetParam.MinParRef_3;

            SetDependencyParameters(couldCloneDependents, sourceParam);
        }

        [NotNull]
        private static BaseParameter ModifyStringParam(BaseParameter param, [NotNull] BaseParameter targetParam)
        {
            // Returns the target object, whose ActualValue after GetValues is fitted to the
            // target's length rules. With MinLen 4 and MaxLen 8, "ab" becomes "ab" plus two
            // spaces, "abcdefghij" becomes "abcdefgh", and an empty or null value becomes four
            // spaces.
            targetParam.GetValues(param);
            var stringParam = targetParam.AsType<StringParameter>();
            string temp = stringParam.ActualValue;
            if (string.IsNullOrEmpty(temp))
            {
                temp = new string(' ', (int)stringParam.StringTypeRef.MinLen);
            }
            else if (temp.Length > stringParam.StringTypeRef.MaxLen)
            {
                temp = temp.Substring(0, (int)stringParam.StringTypeRef.MaxLen);
            }
            else if (temp.Length < stringParam.StringTypeRef.MinLen)
            {
                temp += new string(' ', (int)stringParam.StringTypeRef.MinLen - temp.Length);
            }

            stringParam.ActualValue = temp;
            stringParam.PendingWriteValue = stringParam.ActualValue;

            return stringParam;
        }

        [CanBeNull]
        private static BaseParameter ModifyEnumParam(BaseParameter parameterData, BaseParameter targetParam,
            BaseParameter sourceParam)
        {
            // The source takes the target's enum type reference, so AdjustRange below checks
            // against the target's type reference.
            if (targetParam.AsType<EnumParameter>() != null)
            {
                sourceParam.AsType<EnumParameter>().EnumParamTypeRef = targetParam.AsType<EnumParameter>().EnumParamTypeRef;
            }

            var originalValue = (sourceParam as EnumParameter).ActualValue;
            sourceParam.AsType<EnumParameter>().AdjustRange();
            sourceParam.AsType<EnumParameter>().PendingWriteValue = sourceParam.AsType<EnumParameter>().ActualValue;

            // A value changed by AdjustRange is logged together with the value it had before.
            if (originalValue != sourceParam.AsType<EnumParameter>().ActualValue)
            {
                CloningLogger.AddDependencyLogEntry(parameterData as EnumParameter, "Parameter Dependency",
                    originalValue);
            }

            targetParam.GetValues(sourceParam);

            // Returns the source object, not the target.
            return sourceParam as EnumParameter;
        }

        [CanBeNull]
        private static BaseParameter ModifyIntegerParam(BaseParameter parameterData, ref bool error,
            BaseParameter sourceParam, BaseParameter targetParam)
        {
            var currentParam = sourceParam.AsType<Int32Parameter>();
            var target = targetParam.AsType<Int32Parameter>();
            // Captured before the type reference is replaced, so the unit check below compares the
            // source's own unit with the target's.
            var sourceUnit = currentParam.Int32ParamTypeRef.Unit;

            if (target != null)
            {
                currentParam.Int32ParamTypeRef = target.Int32ParamTypeRef;
            }

            var originalValue = currentParam.NonClonable == false
                ? currentParam.ActualValue
                : (_includeNonClonable ? currentParam.ActualValue : currentParam.ActualValue);


            currentParam.ActualValue = originalValue;
            // On a unit mismatch the source has already taken the target's type reference; null is
            // returned with error set.
            if (sourceUnit != parameterData.AsType<Int32Parameter>().Int32ParamTypeRef.Unit)
            {
                CloningLogger.AddLogEntry(parameterData, "indifferent Unit");
                error = true;
                return null;
            }

            var result = currentParam.AdjustRange();

            if (!result)
            {
                CloningLogger.AddLogEntry(currentParam, "Corrupt Min/Max Limit values");
            }

            // Example: StepSize 5, original 12, and AdjustRange clamps to 8. The difference 4 is
            // under one step, so no range entry is written and the step-size check runs instead; a
            // clamp to 5 would give 7 and a range entry.
            if (Math.Abs(originalValue - currentParam.ActualValue) >= currentParam.Int32ParamTypeRef.StepSize)
            {
                AddOutOfRangeLogEntry(currentParam, originalValue);
            }
            else
            {
                int stepSizedValue = currentParam.GetStepSizedValue();
                if (currentParam.ActualValue != stepSizedValue)
                {
                    string reason = ($"Integer Parameter Value out of step size - Min:{currentParam.Int32ParamTypeRef.AbsoluteMinimum} " +
                                     $"Max:{currentParam.Int32ParamTypeRef.AbsoluteMaximum} Step:{currentParam.Int32ParamTypeRef.StepSize}");
                    currentParam.ActualValue = stepSizedValue;
                    CloningLogger.AddDependencyLogEntry(currentParam, reason, originalValue);
                }
            }

            currentParam.PendingWriteValue = currentParam.ActualValue;
            // The source object is returned after its values are handed to the target.
            targetParam.GetValues(currentParam);


            return currentParam;
        }

        private static void AddOutOfRangeLogEntry(BaseParameter baseParameter, object originalValue)
        {
            // Stays empty for types other than float and integer, so such entries carry no reason
            // text.
            string reason = String.Empty;
            if (baseParameter is Float32Parameter param)
            {
                param.GetRange(out var min, out var max, out var minDefault, out var maxDefault);
                reason = ($"Float Parameter Dependency - [Min:{minDefault} / Max{maxDefault}] [{min}/{max}]");
            }
            else
            {
                if (baseParameter is Int32Parameter intParam)
                {
                    intParam.GetRange(out var min, out var max, out var minDefault, out var maxDefault);
                    reason = ($"Integer Parameter Dependency - [Min:{minDefault} / Max{maxDefault}] [{min}/{max}]");
                }
            }

            CloningLogger.AddDependencyLogEntry(baseParameter, reason, originalValue);
        }

        [CanBeNull]
        private static BaseParameter ModifyFloatParam(BaseParameter baseParameter, ref bool error,
            BaseParameter sourceParam, BaseParameter targetParam)
        {
            var currentParam = sourceParam.AsType<Float32Parameter>();
            var sourceUnit = currentParam.Float32ParamTypeRef.Unit;
            // The source takes the target's float type reference before the unit check, so range
            // and step size come from the target.
            currentParam.Float32ParamTypeRef = targetParam.AsType<Float32Parameter>().Float32ParamTypeRef;
            var target = (Float32Parameter) targetParam;

            // A non-clonable parameter keeps its source value only when non-clonable ones are
            // included; otherwise it starts from the target's current value.
            var originalValue = currentParam.NonClonable == false
                ? currentParam.ActualValue
                : (_includeNonClonable ? currentParam.ActualValue : target.ActualValue);

            currentParam.ActualValue = originalValue;
            if (sourceUnit != baseParameter.AsType<Float32Parameter>().Float32ParamTypeRef.Unit)
            {
                CloningLogger.AddLogEntry(baseParameter, "indifferent Unit");
                error = true;
                return null;
            }

            var result = currentParam.AdjustRange();

            if (!result)
            {
                CloningLogger.AddLogEntry(currentParam, "Nonconforming Min/Max Range");
            }

            currentParam.AdjustRange();
            currentParam.ActualValue = currentParam.GetStepSizedValue();
            // A change of a full step or more from AdjustRange and snapping is logged as a range
            // dependency; a smaller one goes to the step check, where values within 0.00001 count
            // as equal.
            if (Math.Abs(originalValue - currentParam.ActualValue) >= currentParam.Float32ParamTypeRef.StepSize)
            {
                AddOutOfRangeLogEntry(currentParam, originalValue);
            }
            else
            {
                var clonedValue = currentParam.GetStepSizedValue();
                if (Math.Abs(currentParam.ActualValue - clonedValue) > 0.00001)
                {
                    string reason = ($"Float Parameter Value out of step size - Min: {currentParam.Float32ParamTypeRef.AbsoluteMinimum} " +
                                     $"Max: {currentParam.Float32ParamTypeRef.AbsoluteMaximum} Step: {currentParam.Float32ParamTypeRef.StepSize}");
                    currentParam.ActualValue = clonedValue;
                    CloningLogger.AddDependencyLogEntry(currentParam, reason, originalValue);
                }
            }


            // The pending value is derived through ScalePendingValue, then the values are handed
            // to the target and the source object is returned.
            ParamHelper.ScalePendingValue(currentParam);
            targetParam.GetValues(currentParam);
            return currentParam;
        }

        /// <summary>
        /// A reference of 0 is never linked. A dependency that matches several references fills
        /// each of them, and a null list leaves param unchanged.
        /// </summary>
        private static void SetDependencyParameters(List<BaseParameter> listOfDependencies, [NotNull] BaseParameter param)
        {
            if (listOfDependencies != null)
            {
                foreach (var depend in listOfDependencies)
                {
                    if (param.MaxParRef_1 != 0 && param.MaxParRef_1 == depend.Guid)
                    {
                        param.MaxParRefReal_1 = depend;
                    }

                    if (param.MaxParRef_2 != 0 && param.MaxParRef_2 == depend.Guid)
                    {
                        param.MaxParRefReal_2 = depend;
                    }

                    if (param.MaxParRef_3 != 0 && param.MaxParRef_3 == depend.Guid)
                    {
                        param.MaxParRefReal_3 = depend;
                    }

                    if (param.MinParRef_1 != 0 && param.MinParRef_1 == depend.Guid)
                    {
                        param.MinParRefReal_1 = depend;
                    }

                    if (param.MinParRef_2 != 0 && param.MinParRef_2 == depend.Guid)
                    {
                        param.MinParRefReal_2 = depend;
                    }

                    if (param.MinParRef_3 != 0 && param.MinParRef_3 == depend.Guid)
                    {
                        param.MinParRefReal_3 = depend;
                    }
                }
            }
        }
    }
}
