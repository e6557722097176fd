/*
 * Extension methods that validate, clamp and set an Int32Parameter's value against a range that
 * GetRange builds from its type's absolute limits and the actual values of up to three linked
 * maximum and three linked minimum parameters. IsInRange, SetValue and AdjustRange all rely on
 * that range. SetValue passes in-range values to the generic BaseParameterExtensions.SetValue and
 * rejects the rest.
 */
using System;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.obvono.Core.Utilities;

namespace Jalvetia.Obvono.Core.Extensions.Parameter
{
    public static class Int32ParameterExtensions
    {
        public static void SetValue(this Int32Parameter parameter, int value)
        {
            SetValue(parameter, value, true);
        }

        public static void SetValue(this Int32Parameter parameter, int value, bool modified)
        {
            if (parameter.IsInRange(value))
            {
                BaseParameterExtensions.SetValue<Int32Parameter, int>(parameter, value, modified);
            }
            else
            {
                // Out of range, the value is not stored: the warning logs the rejected and current
                // values, Refresh re-raises ActualValue so listeners re-read the unchanged value,
                // and the exception carries the display name as its parameter name.
                ObvonoLogger.Log.Warn($"Int32 parameter {parameter.Guid} with value: {value} is not in range! {parameter.ActualValue}");
                parameter.Refresh();
                throw new ArgumentOutOfRangeException(parameter.ActLangDisplayName);
            }
        }

        public static bool IsInRange(this Int32Parameter parameter, int value)
        {
            parameter.GetRange(out int min, out int max, out string minName, out string maxName);
            // Inclusive on both ends: with min 0 and max 10, the value 10 passes and 11 fails.
            return !(value > max) && !(value < min);
        }

        public static bool IsInRange(this Int32Parameter parameter)
        {
            return IsInRange(parameter, parameter.ActualValue);
        }

        public static void GetRange(this Int32Parameter parameter, out int min, out int max, out string minName, out string maxName)
        {
            // Starts from the type's absolute limits, and each resolved linked parameter can only
            // narrow them. The names report the last non-null link checked in order 1 to 3, or
            // "Non" when there is none: AbsoluteMaximum 100 with max links 1 = 80 and 3 = 90 gives
            // max 80 with link 3's name.
            max = parameter.Int32ParamTypeRef.AbsoluteMaximum;
            min = parameter.Int32ParamTypeRef.AbsoluteMinimum;

            maxName = "Non";
            minName = "Non";

            if (parameter.MaxParRefReal_1 != null)
            {
                max = Math.Min(max, parameter.MaxParRefReal_1.AsType<Int32Parameter>().ActualValue);
                maxName = parameter.MaxParRefReal_1.AsType<Int32Parameter>().Int32ParamTypeRef.ActLangDisplayName;
            }

            if (parameter.MaxParRefReal_2 != null)
            {
                max = Math.Min(max, parameter.MaxParRefReal_2.AsType<Int32Parameter>().ActualValue);
                maxName = parameter.MaxParRefReal_2.AsType<Int32Parameter>().Int32ParamTypeRef.ActLangDisplayName;
            }

            if (parameter.MaxParRefReal_3 != null)
            {
                max = Math.Min(max, parameter.MaxParRefReal_3.AsType<Int32Parameter>().ActualValue);
                maxName = parameter.MaxParRefReal_3.AsType<Int32Parameter>().Int32ParamTypeRef.ActLangDisplayName;
            }

            if (parameter.MinParRefReal_1 != null)
            {
                min = Math.Max(min, parameter.MinParRefReal_1.AsType<Int32Parameter>().ActualValue);
                minName = parameter.MinParRefReal_1.AsType<Int32Parameter>().Int32ParamTypeRef.ActLangDisplayName;
            }

            if (parameter.MinParRefReal_2 != null)
            {
                min = Math.Max(min, parameter.MinParRefReal_2.AsType<Int32Parameter>().ActualValue);
                minName = parameter.MinParRefReal_2.AsType<Int32Parameter>().Int32ParamTypeRef.ActLangDisplayName;
            }

            if (parameter.MinParRefReal_3 != null)
            {
                min = Math.Max(min, parameter.MinParRefReal_3.AsType<Int32Parameter>().ActualValue);
                minName = parameter.MinParRefReal_3.AsType<Int32Parameter>().Int32ParamTypeRef.ActLangDisplayName;
            }
        }

        public static bool AdjustRange(this Int32Parameter parameter)
        {
            var actualValue = parameter.ActualValue;
            parameter.GetRange(out var min, out var max, out var minName, out var maxName);
            // The linked limits have crossed, e.g. min 50 and max 40: a value of 60 becomes 40, 30
            // becomes 50, 45 stays as it is, and false is returned.
            if (max < min)
            {
                if ((actualValue > max) && (actualValue > min))
                {
                    parameter.ActualValue = max;
                }
                else if (actualValue < min && actualValue < max)
                {
                    parameter.ActualValue = min;
                }
                return false;
            }
            // The normal case clamps into [min, max]: with min 0 and max 10 the value 15 becomes
            // 10. It returns true even when nothing changed.
            parameter.ActualValue = Math.Min(Math.Max(actualValue, min), max);
            return true;
        }

        public static int GetStepSizedValue(this Int32Parameter parameter)
        {
            return GetStepSizedValue(parameter, parameter.ActualValue);
        }

        public static int GetStepSizedValue(this Int32Parameter parameter, int newValue)
        {
            var type = parameter.Int32ParamTypeRef;
            var stepSize = type.StepSize;
            // A StepSize of 0 is passed as 1, so the helper never receives a zero step; the bounds
            // come from the parameter's Minimum and Maximum, not from GetRange.
            return ParamHelper.ComputeStepSizedValue(newValue, stepSize == 0 ? 1 : stepSize, parameter.Minimum, parameter.Maximum);
        }
    }
}
