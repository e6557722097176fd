/*
 * Converts and checks text input for integer and float parameters, snaps values to a step grid
 * inside minimum and maximum bounds, and orders parameters that depend on others through up to
 * three minimum and three maximum references. ConvertToNumber<T> passes the text through
 * FormatText before the strict parse in ConvertToNumber, which throws when the text does not
 * survive a round trip. FillResolveList and FillResolveListClone recurse to build a list in which
 * referenced parameters come before the parameters that use them. The clone variant lists Clone
 * results and rewires their references to the listed copies. Failures are logged through
 * ObvonoLogger.
 */
namespace Jalvetia.obvono.Core.Utilities
{
    using Jalvetia.Obvono.Core.DataModel;
    using Jalvetia.Obvono.Core.Extensions.Parameter;
    using Jalvetia.Obvono.Core.Utilities;
    using Jalvetia.Obvono.Core.Utilities.Logging;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// The class <see cref="ParamHelper"/> is a static class that contains static methods to alleviate
    /// handling of dependencies for the dependency tree.
    /// </summary>
    public static class ParamHelper
    {
        public static void ScalePendingValue(Float32Parameter float32Parameter)
        {
            var actualValue = float32Parameter.ActualValue;
            // Divides by TargetScale whenever it is nonzero: ActualValue 25 with TargetScale 10
            // gives 2.5. A zero scale leaves the value unscaled.
            if (float32Parameter.Float32ParamTypeRef.TargetScale != 0 || float32Parameter.Float32ParamTypeRef.TargetScale == 1)
                actualValue /= float32Parameter.Float32ParamTypeRef.TargetScale;
            // Stores the value's first four raw bytes reinterpreted as an unsigned 32-bit integer,
            // not a numeric conversion of the value.
            float32Parameter.PendingWriteValue = BitConverter.ToUInt32(BitConverter.GetBytes(actualValue), 0);
        }

        /// <summary>
        /// Converts the string <paramref name="valueText"/> to a number respecting the current culture settings.
        /// </summary>
        public static T ConvertToNumber<T>(string valueText, BaseParameter parameter) where T : unmanaged
        {
            // FormatText first rewrites the separators for float parameters so the text can pass
            // the exact round-trip check. Convert.ChangeType then turns the double into T and
            // throws if T cannot hold it.
            return (T)Convert.ChangeType(ConvertToNumber(FormatText(valueText, parameter), parameter), typeof(T));
        }

        /// <summary>
        /// Converts the string <paramref name="valueText"/> to a number respecting the current culture settings.
        /// </summary>
        public static double ConvertToNumber(string valueText, BaseParameter parameter)
        {
            // Stays 0 for parameters that are neither Int32Parameter nor Float32Parameter.
            double conversionFloatValue = 0;
            if (parameter is Int32Parameter)
            {
                try
                {
                    if (double.TryParse(valueText, NumberStyles.Any, CultureInfo.CurrentCulture, out double doubleValue))
                    {
                        // Parses with the current culture's separators and rounds halves away from
                        // zero, so 2.5 gives 3 and -2.5 gives -3.
                        conversionFloatValue = (int)Math.Round(doubleValue, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        ObvonoLogger.Log.Error("Input string was in wrong format");
                        // The catch below logs this exception a second time and rethrows it, so a
                        // parse failure always reaches the caller.
                        throw new Exception("Input string was in wrong format");
                    }
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                    throw;
                }
            }
            if (parameter is Float32Parameter float32Parameter)
            {
                var number = 0d;
                try
                {
                    if (!double.TryParse(valueText,
                            NumberStyles.Any,
                            CultureInfo.CurrentCulture,
                            out number))
                    {
                        // A failed parse only warns and leaves number at 0; the round-trip check
                        // below then rejects the text unless it is exactly how 0 formats in that
                        // pattern.
                        ObvonoLogger.Log.Warn("Cannot parse text value to double!");
                    }
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                    throw;
                }

                // Finds the first separator, trying '.', then ',', then an apostrophe, so it can
                // count the digits shown after it.
                var commaPosition = -1;
                if (valueText.Contains("."))
                {
                    commaPosition = valueText.IndexOf(".");
                }
                else if (valueText.Contains(","))
                {
                    commaPosition = valueText.IndexOf(",");
                }
                else if (valueText.Contains("\'"))
                {
                    commaPosition = valueText.IndexOf("\'");
                }

                var afterDecimalPointFormatString = string.Empty;
                if (commaPosition != -1)
                {
                    var maxAfterDecimalPoint = valueText.Length - commaPosition - 1;
                    // Builds a pattern that keeps exactly the decimals shown: "12.50" has two,
                    // giving "#0", so the format is "##0.#0" and 12.5 formats back to "12.50".
                    afterDecimalPointFormatString = new string('#', maxAfterDecimalPoint - 1) + "0";
                }

                // The parsed value is formatted again in the current culture and must equal the
                // input exactly. Text that TryParse accepts with NumberStyles.Any but that formats
                // differently is rejected, for example leading zeros ("012.5" formats as "12.5"),
                // group separators or spaces.
                var refNumberString = number.ToString("##0." + afterDecimalPointFormatString, CultureInfo.CurrentCulture);
                if (!refNumberString.Equals(valueText))
                {
                    ObvonoLogger.Log.Error("Input string was in wrong format");
                    throw new Exception("Input string was in wrong format");
                }

                // How the value is rounded depends on Float32Kind, through
                // VariableParameterConverter.
                conversionFloatValue = VariableParameterConverter.RoundValue(number, float32Parameter.Float32ParamTypeRef.Float32Kind);
            }

            return conversionFloatValue;
        }

        /// <summary>
        /// Snaps value down onto the grid minValue + k * stepSize and then clamps it. stepSize must
        /// be nonzero, because zero throws DivideByZeroException at the modulo.
        /// </summary>
        public static int ComputeStepSizedValue(int value, int stepSize, int minValue, int maxValue)
        {
            int computedValue;

            //check if input value needs to be updated to achieve versus step size
            if ((value - minValue) % stepSize != 0)
            {
                // (value - minValue) / stepSize is integer division and already truncates toward
                // zero, so the decimal Round and Floor change nothing: value 17, min 0 and step 5
                // give 3 * 5 = 15.
                computedValue = (int)(Math.Floor(Math.Round((decimal)((value - minValue) / stepSize))) * stepSize + minValue);
            }
            else
            {
                computedValue = value;
            }

            //test for min and max value
            if (minValue < maxValue)
            {
                // Clamping tests the original value, not the snapped one, and is skipped when
                // minValue is not below maxValue.
                if (value < minValue) computedValue = minValue;
                if (value > maxValue) computedValue = maxValue;
            }

            return computedValue;
        }

        /// <summary>
        /// Unlike the int version, this snaps to the nearest step rather than down, then clips
        /// digits according to float32Kind and clamps as the int version does.
        /// </summary>
        public static float ComputeStepSizedValue(float value, float stepSize, float minValue, float maxValue, Float32Kind float32Kind)
        {
            float computedValue;

            //check if input value needs to be updated to achieve versus step size
            var decimalStep = new decimal((value - minValue) / stepSize);
            // Treats a step count whose fractional part exceeds 1E-09 as off the grid: value 0.27,
            // min 0 and step 0.05 give 5.4, which rounds to 5 and so to 0.25. Halves round away
            // from zero.
            if (Math.Abs(decimalStep - Math.Floor(decimalStep)) > 1E-09M)
            {
                decimalStep = Math.Round(decimalStep, MidpointRounding.AwayFromZero);
                computedValue = Convert.ToSingle(decimalStep * (decimal)stepSize) + minValue;
            }
            else
            {
                computedValue = value;
            }

            //clip number
            computedValue = VariableParameterConverter.ClipDigits(computedValue, float32Kind);

            //test for min and max value
            if (minValue < maxValue)
            {
                // As in the int version, the bounds are tested on the original value and replace
                // the snapped, clipped result.
                if (value < minValue) computedValue = minValue;
                if (value > maxValue) computedValue = maxValue;
            }

            return computedValue;
        }

        /// <summary>
        /// Formats the input string according the content of the parameter in use.
        /// </summary>
        public static string FormatText(string valueText, BaseParameter parameter)
        {
            if (parameter is Int32Parameter)
            {
                // Interpolation ignores a format specifier on a string, so integer text comes back
                // exactly as given.
                return $"{valueText:0}";
            }

            //format float32 input according to parameter parameters
            if (parameter is Float32Parameter float32Parameter)
            {
                var digits = float32Parameter.Float32ParamTypeRef.Float32Kind;

                try
                {
                    // Commas and apostrophes are both taken as decimal points and parsed
                    // invariantly: "2,5" becomes "2.5", while "1,234.5" becomes "1.234.5", fails
                    // to parse and is returned in that replaced form.
                    valueText = valueText.Replace(",", ".");
                    valueText = valueText.Replace("\'", ".");

                    if (double.TryParse(valueText,
                        NumberStyles.Any,
                        CultureInfo.InvariantCulture,
                        out var doubleValue))
                    {
                        // A successful parse is rewritten in the format of the parameter's
                        // Float32Kind; this is the text ConvertToNumber then compares with its own
                        // formatting.
                        valueText = VariableParameterConverter.FormatActualValue((float)doubleValue, digits);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged and swallowed, and the text is returned as far as it
                    // had been changed.
                    ObvonoLogger.Log.Error(e);
                }
            }

            return valueText;
        }

        /// <summary>
        /// The method <see cref="ParamHelper.HasDependencies(BaseParameter)"/> returns true if the current parameter is dependent.
        /// </summary>
        public static bool HasDependencies(BaseParameter parameter)
        {
            // Any one of the six references counts; what they refer to is not inspected.
            return parameter.MinParRefReal_1 != null || parameter.MinParRefReal_2 != null || parameter.MinParRefReal_3 != null ||
                   parameter.MaxParRefReal_1 != null || parameter.MaxParRefReal_2 != null || parameter.MaxParRefReal_3 != null;
        }

        /// <summary>
        /// The method <see cref="ParamHelper.HasMinDependencies(BaseParameter)"/> returns true if the current parameter has minimum dependencies.
        /// </summary>
        public static bool HasMinDependencies(BaseParameter parameter)
        {
            return parameter.MinParRefReal_1 != null || parameter.MinParRefReal_2 != null || parameter.MinParRefReal_3 != null;
        }

        /// <summary>
        /// The method <see cref="ParamHelper.HasMaxDependencies(BaseParameter)"/> returns true if the current parameter has maximum dependencies.
        /// </summary>
        public static bool HasMaxDependencies(BaseParameter parameter)
        {
            return parameter.MaxParRefReal_1 != null || parameter.MaxParRefReal_2 != null || parameter.MaxParRefReal_3 != null;
        }

        /// <summary>
        /// The method <see cref="ParamHelper.FillResolveList(BaseParameter, System.Collections.Generic.List{BaseParameter})"/> fills the dependency list for the recomputation.
        /// </summary>
        /// <param name="parameterLeaf"></param>
        /// <param name="resolveList"></param>
        public static void FillResolveList(BaseParameter parameterLeaf, List<BaseParameter> resolveList)
        {
            // A null list makes this do nothing. A leaf whose Guid is already listed returns at
            // once and keeps its earlier position.
            if (resolveList == null || resolveList.Any(parameter => parameter.Guid == parameterLeaf.Guid))
                return;
            // Listed before its references are followed, so that a reference back to it ends
            // there; it is moved behind its references at the end.
            resolveList.Add(parameterLeaf);

            // Only references whose IsParamCorrupt() returns true are collected. One without
            // dependencies goes to the front, ahead of everything listed so far, while a dependent
            // one recurses. Front inserts are not checked against listed Guids, so such a
            // reference reached twice is listed twice.
            if (parameterLeaf.MaxParRefReal_1 != null && parameterLeaf.MaxParRefReal_1.IsParamCorrupt())
            {
                if (!HasDependencies(parameterLeaf.MaxParRefReal_1))
                {
                    resolveList.Insert(0, parameterLeaf.MaxParRefReal_1);
                }
                else
                {
                    // The dependent reference is appended by its own recursion as that call's
                    // leaf, after its own references.
                    FillResolveList(parameterLeaf.MaxParRefReal_1, resolveList);
                }
            }

            if (parameterLeaf.MaxParRefReal_2 != null && parameterLeaf.MaxParRefReal_2.IsParamCorrupt())
            {
                if (!HasDependencies(parameterLeaf.MaxParRefReal_2))
                {
                    resolveList.Insert(0, parameterLeaf.MaxParRefReal_2);
                }
                else
                {
                    FillResolveList(parameterLeaf.MaxParRefReal_2, resolveList);
                }
            }

            if (parameterLeaf.MaxParRefReal_3 != null && parameterLeaf.MaxParRefReal_3.IsParamCorrupt())
            {
                if (!HasDependencies(parameterLeaf.MaxParRefReal_3))
                {
                    resolveList.Insert(0, parameterLeaf.MaxParRefReal_3);
                }
                else
                {
                    FillResolveList(parameterLeaf.MaxParRefReal_3, resolveList);
                }
            }

            if (parameterLeaf.MinParRefReal_1 != null && parameterLeaf.MinParRefReal_1.IsParamCorrupt())
            {
                if (!HasDependencies(parameterLeaf.MinParRefReal_1))
                {
                    resolveList.Insert(0, parameterLeaf.MinParRefReal_1);
                }
                else
                {
                    FillResolveList(parameterLeaf.MinParRefReal_1, resolveList);
                }
            }

            if (parameterLeaf.MinParRefReal_2 != null && parameterLeaf.MinParRefReal_2.IsParamCorrupt())
            {
                if (!HasDependencies(parameterLeaf.MinParRefReal_2))
                {
                    resolveList.Insert(0, parameterLeaf.MinParRefReal_2);
                }
                else
                {
                    FillResolveList(parameterLeaf.MinParRefReal_2, resolveList);
                }
            }

            if (parameterLeaf.MinParRefReal_3 != null && parameterLeaf.MinParRefReal_3.IsParamCorrupt())
            {
                if (!HasDependencies(parameterLeaf.MinParRefReal_3))
                {
                    resolveList.Insert(0, parameterLeaf.MinParRefReal_3);
                }
                else
                {
                    FillResolveList(parameterLeaf.MinParRefReal_3, resolveList);
                }
            }
            // Moving the leaf to the end puts it after everything its references added. Example
            // with all parameters corrupt: A has MaxParRefReal_1 = B (no dependencies) and
            // MinParRefReal_1 = C, which depends on D (no dependencies). The list goes [A], then
            // [B, A]; the recursion on C gives [B, A, C], then [D, B, A, C] and moves C last;
            // finally A moves last, giving [D, B, C, A].
            resolveList.Remove(parameterLeaf);
            resolveList.Add(parameterLeaf);
        }

        /// <summary>
        /// Orders the list as FillResolveList does, but follows every non-null reference whatever
        /// IsParamCorrupt says. It lists Clone results and points each listed leaf's reference
        /// fields at listed copies.
        /// </summary>
        public static void FillResolveListClone(BaseParameter parameterLeaf, List<BaseParameter> resolveList)
        {
            if (resolveList == null || resolveList.Any(parameter => parameter.Guid == parameterLeaf.Guid))
                return;

            //clone current root element to work with unworked list
            parameterLeaf = parameterLeaf.Clone();
            // Listed before its references are followed, so that a reference back to it ends
            // there; it is moved behind its references at the end.
            resolveList.Add(parameterLeaf);

            // The Guid check above ran on the argument before cloning, and the clone is what gets
            // listed. Each reference is cloned and stored back into that clone before the
            // dependency test.
            if (parameterLeaf.MaxParRefReal_1 != null)
            {
                var tmpParam = parameterLeaf.MaxParRefReal_1.Clone();
                parameterLeaf.MaxParRefReal_1 = tmpParam;
                if (!HasDependencies(parameterLeaf.MaxParRefReal_1))
                {
                    // A reference without dependencies is inserted at the front directly, without
                    // a second clone, and can be listed twice, as in FillResolveList.
                    resolveList.Insert(0, tmpParam);
                }
                else
                {
                    FillResolveListClone(tmpParam, resolveList);
                    // The recursive call clones tmpParam again and lists that copy, or lists
                    // nothing if the Guid was already there. Looking up by Guid points the field
                    // at whichever copy is actually listed. This relies on Clone keeping the Guid,
                    // since First throws when nothing matches.
                    parameterLeaf.MaxParRefReal_1 = resolveList.First(parameter => parameter.Guid == tmpParam.Guid);
                }
            }

            if (parameterLeaf.MaxParRefReal_2 != null)
            {
                var tmpParam = parameterLeaf.MaxParRefReal_2.Clone();
                parameterLeaf.MaxParRefReal_2 = tmpParam;
                if (!HasDependencies(parameterLeaf.MaxParRefReal_2))
                {
                    resolveList.Insert(0, tmpParam);
                }
                else
                {
                    FillResolveListClone(tmpParam, resolveList);
                    parameterLeaf.MaxParRefReal_2 = resolveList.First(parameter => parameter.Guid == tmpParam.Guid);
                }
            }

            if (parameterLeaf.MaxParRefReal_3 != null)
            {
                var tmpParam = parameterLeaf.MaxParRefReal_3.Clone();
                parameterLeaf.MaxParRefReal_3 = tmpParam;
                if (!HasDependencies(parameterLeaf.MaxParRefReal_3))
                {
                    resolveList.Insert(0, tmpParam);
                }
                else
                {
                    FillResolveListClone(tmpParam, resolveList);
                    parameterLeaf.MaxParRefReal_3 = resolveList.First(parameter => parameter.Guid == tmpParam.Guid);
                }
            }

            if (parameterLeaf.MinParRefReal_1 != null)
            {
                var tmpParam = parameterLeaf.MinParRefReal_1.Clone();
                parameterLeaf.MinParRefReal_1 = tmpParam;
                if (!HasDependencies(parameterLeaf.MinParRefReal_1))
                {
                    resolveList.Insert(0, tmpParam);
                }
                else
                {
                    FillResolveListClone(tmpParam, resolveList);
                    parameterLeaf.MinParRefReal_1 = resolveList.First(parameter => parameter.Guid == tmpParam.Guid);
                }
            }

            if (parameterLeaf.MinParRefReal_2 != null)
            {
                var tmpParam = parameterLeaf.MinParRefReal_2.Clone();
                parameterLeaf.MinParRefReal_2 = tmpParam;
                if (!HasDependencies(parameterLeaf.MinParRefReal_2))
                {
                    resolveList.Insert(0, tmpParam);
                }
                else
                {
                    FillResolveListClone(tmpParam, resolveList);
                    parameterLeaf.MinParRefReal_2 = resolveList.First(parameter => parameter.Guid == tmpParam.Guid);
                }
            }

            if (parameterLeaf.MinParRefReal_3 != null)
            {
                var tmpParam = parameterLeaf.MinParRefReal_3.Clone();
                parameterLeaf.MinParRefReal_3 = tmpParam;
                if (!HasDependencies(parameterLeaf.MinParRefReal_3))
                {
                    resolveList.Insert(0, tmpParam);
                }
                else
                {
                    FillResolveListClone(tmpParam, resolveList);
                    parameterLeaf.MinParRefReal_3 = resolveList.First(parameter => parameter.Guid == tmpParam.Guid);
                }
            }
            // As in FillResolveList, the cloned leaf moves behind everything its references added.
            resolveList.Remove(parameterLeaf);
            resolveList.Add(parameterLeaf);
        }
    }
}
