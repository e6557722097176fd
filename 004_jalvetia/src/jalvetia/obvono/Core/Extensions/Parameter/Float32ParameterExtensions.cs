#region using

using System;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.DataType;
using Jalvetia.obvono.Core.Utilities;

#endregion using

namespace Jalvetia.Obvono.Core.Extensions.Parameter
{
    /// <summary>
    /// Extension methods for Float32Parameter.
    /// </summary>
    public static class Float32ParameterExtensions
    {
        /// <summary>
        /// Sets the value and marks the parameter as modified.
        /// </summary>
        public static void SetValue(this Float32Parameter parameter, float value)
        {
            parameter.SetValue(value, true);
        }

        /// <summary>
        /// Sets the value and the modified flag of the parameter.
        /// </summary>
        /// <param name="value">New value</param>
        /// <param name="modified">New modified flag</param>
        public static void SetValue(this Float32Parameter parameter, float value, bool modified)
        {
            if (parameter.IsInRange(value))
            {
                parameter.SetValue<Float32Parameter, float>(value, modified);
            }
            else
            {
                // Out-of-range input is saturated, not rejected: with range 0 to 10, 12 stores 10
                // and -3 stores 0.
                parameter.GetRange(out float minVal, out float maxVal, out _, out _);
                parameter.SetValue<Float32Parameter, float>(value < minVal ? minVal : maxVal, modified);  // saturate
            }
        }

        /// <summary>
        /// Checks if the value is out-of-range according min-max attributes
        /// </summary>
        public static bool IsInRange(this Float32Parameter parameter, float value)
        {
            // The names returned by GetRange are unused here.
            parameter.GetRange(out float minVal, out float maxVal,out string minName,out string maxName);
            return (value <= maxVal && value >= minVal);
        }

        /// <summary>
        /// Checks if the actual value is out-of-range according min-max attributes
        /// </summary>
        public static bool IsInRange(this Float32Parameter parameter)
        {
            return parameter.IsInRange(parameter.ActualValue);
        }

        /// <summary>
        /// Gets the min-max range of the value.
        /// </summary>
        public static void GetRange(this Float32Parameter parameter, out float min, out float max,out string minName,out string maxName)
        {
            max = parameter.Float32ParamTypeRef.AbsoluteMaximum;
            min = parameter.Float32ParamTypeRef.AbsoluteMinimum;
            maxName = "Non";
            minName = "Non";
            // Each referenced parameter can only tighten the bound; when several are set, the name
            // reported is that of the last one applied, not of the tightest one.
            if (parameter.MaxParRefReal_1 != null)
            {
                max = Math.Min(max, parameter.MaxParRefReal_1.AsType<Float32Parameter>().ActualValue);
                maxName = parameter.MaxParRefReal_1.AsType<Float32Parameter>().Float32ParamTypeRef.ActLangDisplayName;
            }
            if (parameter.MaxParRefReal_2 != null)
            {
                max = Math.Min(max, parameter.MaxParRefReal_2.AsType<Float32Parameter>().ActualValue);
                maxName = parameter.MaxParRefReal_2.AsType<Float32Parameter>().Float32ParamTypeRef.ActLangDisplayName;
            }
            if (parameter.MaxParRefReal_3 != null)
            {
                max = Math.Min(max, parameter.MaxParRefReal_3.AsType<Float32Parameter>().ActualValue);
                maxName = parameter.MaxParRefReal_3.AsType<Float32Parameter>().Float32ParamTypeRef.ActLangDisplayName;
            }
            if (parameter.MinParRefReal_1 != null)
            {
                min = Math.Max(min, parameter.MinParRefReal_1.AsType<Float32Parameter>().ActualValue);
                minName = parameter.MinParRefReal_1.AsType<Float32Parameter>().Float32ParamTypeRef.ActLangDisplayName;
            }
            if (parameter.MinParRefReal_2 != null)
            {
                min = Math.Max(min, parameter.MinParRefReal_2.AsType<Float32Parameter>().ActualValue);
                minName = parameter.MinParRefReal_2.AsType<Float32Parameter>().Float32ParamTypeRef.ActLangDisplayName;
            }
            if (parameter.MinParRefReal_3 != null)
            {
                min = Math.Max(min, parameter.MinParRefReal_3.AsType<Float32Parameter>().ActualValue);
                minName = parameter.MinParRefReal_3.AsType<Float32Parameter>().Float32ParamTypeRef.ActLangDisplayName;
            }
        }

        /// <summary>
        /// Adjusts the value (if the value is out-of-range, it is saturated).
        /// </summary>
        public static bool AdjustRange(this Float32Parameter parameter)
        {
            float val = parameter.ActualValue;

            parameter.GetRange(out float min, out float max, out _,out _);

            // Referenced limits can cross and leave max below min; then only values outside both
            // bounds are moved, and false is returned.
            if (max < min)
            {
                // May happen when a max/min-ParRef are reciprocically used 
                if (val > max && val > min)
                {
                    parameter.ActualValue = max;
                }
                else if (val < min && val < max)
                {
                    parameter.ActualValue = min;
                }
                return false;
            }
            else
            {
                // Normal clamp: with min 0 and max 10, 12 becomes 10. Returns true even when
                // nothing changed.
                parameter.ActualValue = Math.Min(Math.Max(val, min), max);
                return true;
            }
        }

        /// <summary>
        /// Gets the step-sized value of the parameter.
        /// </summary>
        public static float GetStepSizedValue(this Float32Parameter parameter)
        {
            return parameter.GetStepSizedValue(parameter.ActualValue);
        }

        /// <summary>
        /// Gets the step-sized value of the parameter (see <see cref="GetStepSizedValue(Float32Parameter)"/>).
        /// </summary>
        public static float GetStepSizedValue(this Float32Parameter parameter, float newValue)
        {
            // The grid uses the parameter's Minimum and Maximum, which may differ from the range
            // GetRange computes from references.
            return ParamHelper.ComputeStepSizedValue(newValue, parameter.Float32ParamTypeRef.StepSize, parameter.Minimum, parameter.Maximum, parameter.Float32ParamTypeRef.Float32Kind);
        }

        public static bool CanActualValueChanged(this Float32Parameter parameter, float newValue, float stepSize)
        {
            // Check whether the value passed is actually different from the current one (so we are actually changing the value).
            bool changed = false;
            if (parameter != null)
            {
                float currValue = parameter.ActualValue;
                // Counts as changed when the value differs under IsEqualTo or moves by at least
                // one stepSize.
                if (!newValue.IsEqualTo(currValue) || Math.Abs(newValue - currValue) >= stepSize)
                {
                    changed = true;
                }
            }
            return changed;
        }
    }
}
