/*
 * Rounds and formats float values to the number of decimals a Float32Kind names, from none to
 * four, with midpoints rounded away from zero. Any other Float32Kind value leaves the value
 * unrounded or uses default formatting.
 */
using Jalvetia.Obvono.Core.DataModel;
using System;

namespace Jalvetia.Obvono.Core.Utilities
{
    /// <summary>
    /// Contains methods to convert variable parameter.
    /// E.g. rounding the value.
    /// </summary>
    public static class VariableParameterConverter
    {
        /// <summary>
        /// Rounds the value according to given Float32Kind.
        /// </summary>
        /// <param name="aValue">Value to round.</param>
        /// <param name="aFloat32Kind">Float32Kind.</param>
        /// <returns>Rounded float.</returns>
        public static float ClipDigits(this float aValue, Float32Kind aFloat32Kind)
        {
            // The float is widened to double for Math.Round and then narrowed back, so the result
            // is the nearest float to the rounded decimal. For example, 2.25 with OneDecimal gives
            // 2.3, stored as about 2.29999995.
            float lRetVal = 0.0f;

            switch (aFloat32Kind)
            {
                case Float32Kind.NoDecimals:
                    // AwayFromZero sends exact halves outward, so 2.5 becomes 3 and -2.5 becomes
                    // -3, where the default to-even rounding would give 2 and -2.
                    lRetVal = Convert.ToSingle(Math.Round(aValue, 0, MidpointRounding.AwayFromZero));
                    break;
                case Float32Kind.OneDecimal:
                    lRetVal = Convert.ToSingle(Math.Round(aValue, 1, MidpointRounding.AwayFromZero));
                    break;
                case Float32Kind.TwoDecimals:
                    lRetVal = Convert.ToSingle(Math.Round(aValue, 2, MidpointRounding.AwayFromZero));
                    break;
                case Float32Kind.ThreeDecimals:
                    lRetVal = Convert.ToSingle(Math.Round(aValue, 3, MidpointRounding.AwayFromZero));
                    break;
                case Float32Kind.FourDecimals:
                    lRetVal = Convert.ToSingle(Math.Round(aValue, 4, MidpointRounding.AwayFromZero));
                    break;
                // Kinds other than the five listed return the input unchanged and skip the
                // narrowing conversion.
                default:
                    return aValue;
            }

            return lRetVal;
        }

        /// <summary>
        /// Gets the string format for given accuracy.
        /// </summary>
        /// <param name="val">Value to convert.</param>
        /// <param name="aFloat32Kind">Float32Kind.</param>
        /// <returns>Formatted string.</returns>
        public static string FormatActualValue(float val, Float32Kind aFloat32Kind)
        {
            // The "F" format strings round for display and use the current culture's decimal
            // separator, so 3.14159 with TwoDecimals shows as "3.14" or "3,14".
            switch (aFloat32Kind)
            {
                case Float32Kind.NoDecimals:
                    return val.ToString("F0");
                case Float32Kind.OneDecimal:
                    return val.ToString("F1");
                case Float32Kind.TwoDecimals:
                    return val.ToString("F2");
                case Float32Kind.ThreeDecimals:
                    return val.ToString("F3");
                case Float32Kind.FourDecimals:
                    return val.ToString("F4");
                default:
                    // Other kinds fall back to the general float format, with no fixed count of
                    // decimals.
                    return val.ToString();
            }
        }

        /// <summary>
        /// Rounds to given Float32kind
        /// </summary>
        /// <param name="val">Value to round.</param>
        /// <param name="aFloat32Kind">Float32kind to use when rounding.</param>
        /// <returns>Rounded float.</returns>
        public static float RoundValue(double val, Float32Kind aFloat32Kind)
        {
            // This overload takes a double and returns a float, and the float overload below does
            // the reverse. A float argument picks that one, so callers get the return type of
            // whichever overload their argument selects.
            switch (aFloat32Kind)
            {
                case Float32Kind.NoDecimals:
                    return (float)Math.Round(val, 0, MidpointRounding.AwayFromZero);
                case Float32Kind.OneDecimal:
                    return (float)Math.Round(val, 1, MidpointRounding.AwayFromZero);
                case Float32Kind.TwoDecimals:
                    return (float)Math.Round(val, 2, MidpointRounding.AwayFromZero);
                case Float32Kind.ThreeDecimals:
                    return (float)Math.Round(val, 3, MidpointRounding.AwayFromZero);
                case Float32Kind.FourDecimals:
                    return (float)Math.Round(val, 4, MidpointRounding.AwayFromZero);
                default:
                    return (float)val;
            }
        }

        /// <summary>
        /// Rounds to given Float32kind
        /// </summary>
        /// <param name="val">Value to round.</param>
        /// <param name="aFloat32Kind">Float32kind to use when rounding.</param>
        /// <returns>Rounded double.</returns>
        public static double RoundValue(float val, Float32Kind aFloat32Kind)
        {
            // The float is widened before rounding, so its binary error shows in the double. For
            // example, 0.1f with FourDecimals is rounded from 0.100000001490116 and returns 0.1 as
            // a double.
            switch (aFloat32Kind)
            {
                case Float32Kind.NoDecimals:
                    return Math.Round(val, 0, MidpointRounding.AwayFromZero);
                case Float32Kind.OneDecimal:
                    return Math.Round(val, 1, MidpointRounding.AwayFromZero);
                case Float32Kind.TwoDecimals:
                    return Math.Round(val, 2, MidpointRounding.AwayFromZero);
                case Float32Kind.ThreeDecimals:
                    return Math.Round(val, 3, MidpointRounding.AwayFromZero);
                case Float32Kind.FourDecimals:
                    return Math.Round(val, 4, MidpointRounding.AwayFromZero);
                default:
                    // Unknown kinds return the float widened to double with its binary error kept,
                    // so 0.1f gives 0.100000001490116.
                    return val;
            }
        }
    }
}
