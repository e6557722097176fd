/*
 * Fits numeric parameters to limits set by other parameters' current values.
 * RestrictParameterRange looks up the up-to-three maximum and minimum references of an Int32 or
 * Float parameter in the model. It writes the smallest referenced maximum and the largest
 * referenced minimum into the parameter's type. ResolveDependentParameters runs this on clones
 * along each out-of-range parameter's resolve list, resolves them, and copies any changed value
 * back into the model. The range helpers fold the referenced values and report through an out flag
 * whether any reference was found, so a limit is overwritten only when one exists.
 */
namespace Jalvetia.Obvono.Core.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalvetia.obvono.Core.Utilities;
    using Jalvetia.Obvono.Core.DataModel;
    using Jalvetia.Obvono.Core.Extensions.Parameter;
    using static System.Math;

    public static class ParameterDependenciesHandler
    {
        public static BaseParameter RestrictParameterRange(BaseParameter currentParameter, ModelRoot modelRoot)
        {
            // A null parameter, and any data type other than Int32 or Float, falls through and is
            // returned unchanged.
            if (currentParameter != null)
            {
                var necessaryToChange = false;
                switch (currentParameter.DataType)
                {
                    case ParameterDataType.Int32:
                        var int32Parameter = currentParameter.AsType<Int32Parameter>();
                        // Each reference is cast with as, so a guid that resolves to nothing or to
                        // a parameter of another type becomes null and is skipped by the helper.
                        // For example, references holding 50, nothing and 30 give a maximum of 30.
                        var maximumInt =
                            GetMaxIntRange(
                                new List<Int32Parameter>
                                    {
                                        GetParameterReference(int32Parameter.MaxParRef_1, modelRoot) as Int32Parameter, 
                                        GetParameterReference(int32Parameter.MaxParRef_2, modelRoot) as Int32Parameter, 
                                        GetParameterReference(int32Parameter.MaxParRef_3, modelRoot) as Int32Parameter, 
                                    },
                                out necessaryToChange);

                        if (necessaryToChange)
                        {
                            // The limit goes into the parameter's type object, not the parameter
                            // itself.
                            int32Parameter.Int32ParamTypeRef.AbsoluteMaximum = maximumInt;
                        }

                        // necessaryToChange is reused here; the maximum has already been applied,
                        // so overwriting the flag is harmless.
                        var minimumInt =
                            GetMinIntRange(
                                new List<Int32Parameter>
                                    {
                                        GetParameterReference(int32Parameter.MinParRef_1, modelRoot) as Int32Parameter,
                                        GetParameterReference(int32Parameter.MinParRef_2, modelRoot) as Int32Parameter,
                                        GetParameterReference(int32Parameter.MinParRef_3, modelRoot) as Int32Parameter,
                                    },
                                out necessaryToChange);
                        if (necessaryToChange)
                        {
                            int32Parameter.Int32ParamTypeRef.AbsoluteMinimum = minimumInt;
                        }

                        return int32Parameter;
                    // Mirrors the Int32 branch, but keeps the limits as float without truncation.
                    case ParameterDataType.Float:
                        var float32Parameter = currentParameter.AsType<Float32Parameter>();
                        var maximumFloat =
                            GetMaxFloatRange(
                                new List<Float32Parameter>
                                    {
                                        GetParameterReference(float32Parameter.MaxParRef_1, modelRoot) as Float32Parameter,
                                        GetParameterReference(float32Parameter.MaxParRef_2, modelRoot) as Float32Parameter,
                                        GetParameterReference(float32Parameter.MaxParRef_3, modelRoot) as Float32Parameter,
                                    },
                                out necessaryToChange);

                        if (necessaryToChange)
                        {
                            float32Parameter.Float32ParamTypeRef.AbsoluteMaximum = maximumFloat;
                        }

                        var minimumFloat =
                            GetMinFloatRange(
                                new List<Float32Parameter>
                                    {
                                        GetParameterReference(float32Parameter.MinParRef_1, modelRoot) as Float32Parameter,
                                        GetParameterReference(float32Parameter.MinParRef_2, modelRoot) as Float32Parameter,
                                        GetParameterReference(float32Parameter.MinParRef_3, modelRoot) as Float32Parameter,
                                    },
                                out necessaryToChange);

                        if (necessaryToChange)
                        {
                            float32Parameter.Float32ParamTypeRef.AbsoluteMinimum = minimumFloat;
                        }

                        return float32Parameter;
                }
            }

            return currentParameter;
        }

        /// <summary>
        /// After a change: each parameter whose references leave it out of its range or step
        /// (ParamHelper.HasDependencies, IsParamCorrupt) is fitted in the order of its resolve list
        /// on clones (ParamHelper.FillResolveListClone), whose own types take the limits of the
        /// references (RestrictParameterRange) so that the shared types keep theirs; the model's
        /// parameters take the fitted values. Returns the parameters that changed; deviations lists
        /// what the fitted parameters still break (ModelRoot.IsConsistent).
        /// </summary>
        public static List<BaseParameter> ResolveDependentParameters(ModelRoot modelRoot, out List<string> deviations)
        {
            var resolved = new List<BaseParameter>();
            // ToList evaluates the filter once, before any values are changed, so parameters
            // fitted below are not re-tested during this call.
            var dependents = modelRoot.ParameterReferences.Where(parameter => parameter != null && ParamHelper.HasDependencies(parameter) && parameter.IsParamCorrupt()).ToList();
            foreach (var dependent in dependents)
            {
                var resolveList = new List<BaseParameter>();
                // The list holds clones in the order they must be fitted.
                ParamHelper.FillResolveListClone(dependent, resolveList);
                foreach (var clone in resolveList)
                {
                    // References are read from the model, not from the clones, so a value copied
                    // back for an earlier clone already limits the clones after it.
                    RestrictParameterRange(clone, modelRoot).Resolve();
                    var parameter = (BaseParameter)modelRoot.GetParameterRef(clone.Guid);
                    // The static Equals compares the values, including boxed ones. A parameter
                    // that sits in several resolve lists and changes each time is added to
                    // resolved more than once.
                    if (!Equals(parameter.ActualValue, clone.ActualValue))
                    {
                        parameter.ActualValue = clone.ActualValue;
                        resolved.Add(parameter);
                    }
                }
            }
            // Only the deviations are used from this call; its return value is ignored.
            modelRoot.IsConsistent(out deviations, dependents.Select(parameter => parameter.Guid).ToList());
            return resolved;
        }

        private static float GetMaxFloatRange(List<Float32Parameter> parameterList, out bool necessaryToChange)
        {
            necessaryToChange = false;
            // Starting high means the first reference found sets the maximum. If none is found,
            // this value is returned with the flag still false, and the caller ignores it.
            var maximum = 10000000000.0f;
            foreach (var paramter in parameterList)
            {
                if (paramter != null)
                {
                    necessaryToChange = true;
                    maximum = (float)Min(maximum, paramter.ActualValue);
                }
            }

            return maximum;
        }

        private static float GetMinFloatRange(List<Float32Parameter> parameterList, out bool necessaryToChange)
        {
            necessaryToChange = false;
            // Because the fold starts at 0, the result is never below 0. References holding -5 and
            // 12 give 12, and -5 alone gives 0 with the flag set.
            var minimum = 0.0f;
            foreach (var paramter in parameterList)
            {
                if (paramter != null)
                {
                    necessaryToChange = true;
                    minimum = (float)Max(minimum, paramter.ActualValue);
                }
            }

            return minimum;
        }

        private static int GetMaxIntRange(List<Int32Parameter> parameterList, out bool necessaryToChange)
        {
            necessaryToChange = false;
            // The fold runs in float and is truncated only on return. References holding 7 and 3
            // give 3.
            var maximum = 10000000000.0f;
            foreach (var paramter in parameterList)
            {
                if (paramter != null)
                {
                    necessaryToChange = true;
                    maximum = (float)Min(maximum, paramter.ActualValue);
                }
            }

            return (int)maximum;
        }

        private static int GetMinIntRange(List<Int32Parameter> parameterList, out bool necessaryToChange)
        {
            necessaryToChange = false;
            // Same floor at 0 as GetMinFloatRange, truncated to int on return.
            var minimum = 0.0f;
            foreach (var paramter in parameterList)
            {
                if (paramter != null)
                {
                    necessaryToChange = true;
                    minimum = (float)Max(minimum, paramter.ActualValue);
                }
            }

            return (int)minimum;
        }

        private static EntityBase GetParameterReference(uint parameterGuid, ModelRoot modelRoot)
        {
            EntityBase param;
            // Returns whatever GetParameter places in the out argument for this guid.
            modelRoot.GetParameter(parameterGuid, out param);
            return param;
        }
    }
}
