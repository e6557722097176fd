/*
 * Extension methods that read, write, validate and reset parameter objects by branching on their
 * DataType or runtime type and casting to the concrete Float32, Int32, Enum, String or ByteArray
 * parameter class. Casts go through AsType, which logs an error and returns null instead of
 * throwing when the type does not match. Values move between ActualValue, PendingWriteValue
 * (prepared by SetValue), ConnectValue (restored by Undo) and the type definition's DefaultValue.
 * Resolve combines AdjustRange with step-size rounding, and IsParamCorrupt combines IsInRange with
 * StepSized.
 */
#region using

using System;

using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.obvono.Core.Utilities;

using Jalvetia.Edes.Output;

#endregion using

namespace Jalvetia.Obvono.Core.Extensions.Parameter
{
    public static class BaseParameterExtensions
    {
        /// <summary>
        /// Cast Parameter to type T
        /// </summary>
        public static T AsType<T>(this BaseParameter baseParameter) where T : BaseParameter
        {
            T obj = default;
            // The pattern match fails both for null and for a wrong type, so both cases log and
            // return default, which is null because T is a BaseParameter class. Callers that
            // dereference the result without ?. will then throw NullReferenceException.
            if (baseParameter is T castedParameter)
            {
                obj = castedParameter;
            }
            else
            {
                ObvonoLogger.Log.Error(baseParameter == null ? "BaseParameter is null!" : $"Cannot convert type BaseParameter to {typeof(T)}!");
            }
            return obj;
        }

        /// <summary>
        /// Set parameter value.
        /// </summary>
        public static void SetValue<PType, VType>(this PType parameter, VType value, bool modified) where PType : BaseParameter where VType : unmanaged
        {
            // ActualValue is assigned first so the pending-value step below reads the new value.
            // For Float32Parameter the pending value comes from ParamHelper.ScalePendingValue; for
            // other types the actual value is cast back to VType. If that step throws, the
            // exception is only logged, ActualValue keeps the new value and WasModified is still
            // set.
            parameter.AsType<PType>().ActualValue = value;
            try
            {
                if (parameter is Float32Parameter float32Param)
                {
                    ParamHelper.ScalePendingValue(float32Param);
                }
                else
                {
                    parameter.AsType<PType>().PendingWriteValue = (VType)parameter.AsType<PType>().ActualValue;
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
            }
            parameter.AsType<PType>().WasModified = modified;
        }

        /// <summary>
        /// Gets read access level
        /// </summary>
        public static EAccessLevel GetReadAccessLevel(this BaseParameter parameter)
        {
            // Starting at 0 means data types not listed in the switch, such as ByteArray, map to
            // access level 0.
            uint? hasAccess = 0;
            switch (parameter.DataType)
            {
                case ParameterDataType.Float:
                    hasAccess = parameter.AsType<Float32Parameter>()?.Float32ParamTypeRef.ReadAccessGroup;
                    break;

                case ParameterDataType.Int32:
                    hasAccess = parameter.AsType<Int32Parameter>()?.Int32ParamTypeRef.ReadAccessGroup;
                    break;

                case ParameterDataType.Enum:
                    hasAccess = parameter.AsType<EnumParameter>()?.EnumParamTypeRef.ReadAccessGroup;
                    break;

                case ParameterDataType.String:
                    hasAccess = parameter.AsType<StringParameter>()?.StringTypeRef.ReadAccessGroup;
                    break;
            }
            return (EAccessLevel)hasAccess.Value;
        }

        /// <summary>
        /// Gets write access level
        /// </summary>
        public static EAccessLevel GetWriteAccessLevel(this BaseParameter parameter)
        {
            // Same lookup as GetReadAccessLevel but reads WriteAccessGroup; unlisted data types
            // again give level 0.
            uint? hasAccess = 0;
            switch (parameter.DataType)
            {
                case ParameterDataType.Float:
                    hasAccess = parameter.AsType<Float32Parameter>()?.Float32ParamTypeRef.WriteAccessGroup;
                    break;

                case ParameterDataType.Int32:
                    hasAccess = parameter.AsType<Int32Parameter>()?.Int32ParamTypeRef.WriteAccessGroup;
                    break;

                case ParameterDataType.Enum:
                    hasAccess = parameter.AsType<EnumParameter>()?.EnumParamTypeRef.WriteAccessGroup;
                    break;

                case ParameterDataType.String:
                    hasAccess = parameter.AsType<StringParameter>()?.StringTypeRef.WriteAccessGroup;
                    break;
            }
            return (EAccessLevel)hasAccess.Value;
        }

        /// <summary>
        /// Gets parameter actual value.
        /// </summary>
        public static object GetValue(this BaseParameter parameter)
        {
            // A null parameter returns a boxed int 0, while Float and Int32 return a boxed uint.
            object retVal = 0;

            if (parameter != null)
            {
                switch (parameter.DataType)
                {
                    case ParameterDataType.Enum:
                        retVal = parameter.AsType<EnumParameter>().ActualValue;
                        break;

                    case ParameterDataType.Float:
                        Float32Parameter floatParam = parameter.AsType<Float32Parameter>();

                        float value = floatParam.ActualValue;
                        // A TargetScale of 0 or 1 leaves the value unscaled; any other scale
                        // divides it first.
                        if (floatParam.Float32ParamTypeRef.TargetScale != 0.0f && floatParam.Float32ParamTypeRef.TargetScale != 1.0f)
                        {
                            value /= floatParam.Float32ParamTypeRef.TargetScale;
                        }
                        // Returns the IEEE-754 bit pattern, not the number. Example: ActualValue
                        // 5.0 with TargetScale 2 gives 2.5f, whose bits are 0x40200000.
                        retVal = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0); // convert from float32 to uint32 floatParam raw value
                        break;

                    case ParameterDataType.Int32:
                        // The cast reinterprets negative values, so -1 becomes 4294967295.
                        retVal = (uint)parameter.AsType<Int32Parameter>().ActualValue;
                        break;

                    case ParameterDataType.String:
                        retVal = parameter.AsType<StringParameter>().ActualValue;
                        break;

                    case ParameterDataType.ByteArray:
                        retVal = parameter.AsType<ByteArrayParameter>().ActualValue;
                        break;

                    default:
                        throw new Exception("Unknown data type - GetSimpleParametersValue");
                }
            }

            return retVal;
        }

        /// <summary>
        /// Checks if the value is within min-max range.
        /// </summary>
        public static bool IsInRange(this BaseParameter parameter)
        {
            // A null parameter (DataType null) and any type other than Int32, Float or Enum fall
            // through and count as in range.
            switch (parameter?.DataType)
            {
                case ParameterDataType.Int32:
                    return parameter.AsType<Int32Parameter>().IsInRange();

                case ParameterDataType.Float:
                    return parameter.AsType<Float32Parameter>().IsInRange();

                case ParameterDataType.Enum:
                    return parameter.AsType<EnumParameter>().IsInRange();
            }

            return true;
        }

        /// <summary>
        /// Returns true when either the range check or the step-size check fails.
        /// </summary>
        public static bool IsParamCorrupt(this BaseParameter parameter)
        {
            bool range = parameter.IsInRange();
            bool sized = parameter.StepSized();

            return !(range && sized);
        }

        /// <summary>
        /// Checks if the value are in step size.
        /// </summary>
        public static bool StepSized(this BaseParameter parameter)
        {
            switch (parameter?.DataType)
            {
                case ParameterDataType.Float:
                    Float32Parameter floatParam = parameter.AsType<Float32Parameter>();

                    if (floatParam?.Float32ParamTypeRef != null)
                    {
                        // Element [3] of decimal.GetBits holds the scale in bits 16 to 23, and
                        // byte [2] of that int picks it out on little-endian machines, giving the
                        // number of decimal places of the step size. Example: StepSize 0.05 has
                        // scale 2.
                        int digits = BitConverter.GetBytes(decimal.GetBits((decimal)floatParam.Float32ParamTypeRef.StepSize)[3])[2];

                        float stepSizedValue = floatParam.GetStepSizedValue();

                        if (floatParam.Float32ParamTypeRef != null)
                        {
                            // A fractional step gets a tolerance of one hundredth of the step
                            // (0.05 gives 0.0005); a whole-number step gets a fixed 0.001.
                            double precision = digits > 0 ? (floatParam.Float32ParamTypeRef.StepSize / 100) : (0.001);

                            // The value counts as step-sized when ActualValue lies within that
                            // tolerance of the value GetStepSizedValue snaps it to.
                            return (Math.Abs(stepSizedValue - floatParam.ActualValue) < precision);
                        }
                    }
                    return true;

                case ParameterDataType.Int32:
                    Int32Parameter intParam = parameter.AsType<Int32Parameter>();

                    int diff = 0;
                    if (intParam?.Int32ParamTypeRef != null)
                    {
                        // The offset from Minimum must be a whole multiple of StepSize. Example:
                        // Minimum 0, StepSize 5, ActualValue 12 gives diff 2, so false. Without a
                        // type reference diff stays 0 and the result is true.
                        diff = (intParam.ActualValue - intParam.Minimum) % (intParam.Int32ParamTypeRef.StepSize);
                    }
                    return (diff == 0);
            }

            return true;
        }

        /// <summary>
        /// Adjusts the value if it is out-of-range (does nothing when value is inside the range).
        /// </summary>
        public static bool AdjustRange(this BaseParameter parameter)
        {
            bool success = false;
            // Each handled case stores its typed AdjustRange result and jumps to the shared Q16
            // label to return it. Q16, String and ByteArray return false untouched, and any other
            // type throws. The meaning of true differs: the enum version returns true when it
            // reset an out-of-range value, the float version when min is not above max.
            switch (parameter.DataType)
            {
                case ParameterDataType.Enum:
                    success = parameter.AsType<EnumParameter>().AdjustRange();
                    goto case ParameterDataType.Q16;

                case ParameterDataType.Int32:
                    success = parameter.AsType<Int32Parameter>().AdjustRange();
                    goto case ParameterDataType.Q16;

                case ParameterDataType.Float:
                    success = parameter.AsType<Float32Parameter>().AdjustRange();
                    goto case ParameterDataType.Q16;

                default:
                    throw new Exception("Data type undefined");

                case ParameterDataType.Q16:
                case ParameterDataType.String:
                case ParameterDataType.ByteArray:
                    return success;
            }
        }

        /// <summary>
        /// Gets actual value as byte array.
        /// </summary>
        public static byte[] GetValueBytes(this BaseParameter parameter)
        {
            // Float, Int32 and Enum go through GetValue and a uint cast, giving 4 bytes in machine
            // byte order; for Float these are the scaled raw bits. Strings are encoded as UTF-8,
            // ByteArray returns its array directly, and null or other types give an empty array.
            switch (parameter?.DataType)
            {
                case ParameterDataType.Float:
                    return BitConverter.GetBytes((uint)(parameter.AsType<Float32Parameter>().GetValue()));

                case ParameterDataType.Int32:
                    return BitConverter.GetBytes((uint)parameter.AsType<Int32Parameter>().GetValue());

                case ParameterDataType.Enum:
                    return BitConverter.GetBytes((uint)parameter.AsType<EnumParameter>().GetValue());

                case ParameterDataType.ByteArray:
                    return parameter.AsType<ByteArrayParameter>().ActualValue;

                case ParameterDataType.String:
                    return System.Text.Encoding.UTF8.GetBytes(parameter.AsType<StringParameter>().ActualValue);

                default:
                    return (new byte[0]);
            }
        }

        /// <summary>
        /// Copies the type definition's DefaultValue into ActualValue and clears WasModified;
        /// ByteArray and other types are left unchanged.
        /// </summary>
        public static void ResetSetToDefaultValue(this BaseParameter parameter)
        {
            if (parameter is Float32Parameter floatParam)
            {
                parameter.ActualValue = floatParam.Float32ParamTypeRef.DefaultValue;
                parameter.WasModified = false;
                return;
            }

            if (parameter is Int32Parameter intParam)
            {
                parameter.ActualValue = intParam.Int32ParamTypeRef.DefaultValue;
                parameter.WasModified = false;
                return;
            }

            if (parameter is EnumParameter enumParam)
            {
                parameter.WasModified = false;
                parameter.ActualValue = enumParam.EnumParamTypeRef.DefaultValue;
                return;
            }

            if (parameter is StringParameter stringParam)
            {
                parameter.ActualValue = stringParam.StringTypeRef.DefaultValue;
                parameter.WasModified = false;
                return;
            }
        }

        public static void Undo(this BaseParameter parameter)
        {
            if (parameter != null)
            {
                // WasModified is cleared for every non-null parameter, including types that have
                // no ConnectValue branch below.
                parameter.WasModified = false;
                if (parameter is Float32Parameter floatParam)
                {
                    floatParam.ActualValue = floatParam.ConnectValue;
                    return;
                }

                if (parameter is Int32Parameter intParam)
                {
                    intParam.ActualValue = intParam.ConnectValue;
                    return;
                }

                if (parameter is EnumParameter enumParam)
                {
                    enumParam.ActualValue = enumParam.ConnectValue;
                    return;
                }

                if (parameter is StringParameter stringParam)
                {
                    stringParam.ActualValue = stringParam.ConnectValue;
                    return;
                }
            }
        }

        public static bool IsActualEqualToConnectValue(this BaseParameter parameter)
        {
            bool retVal = false;
            if (parameter != null)
            {
                if (parameter is Float32Parameter floatParam)
                {
                    // Floats compare with a 0.00001 tolerance; the other types compare exactly.
                    // Null or unlisted types give false.
                    retVal = Math.Abs(floatParam.ActualValue - floatParam.ConnectValue) < 0.00001;
                }
                else if (parameter is Int32Parameter intParam)
                {
                    retVal = intParam.ActualValue == intParam.ConnectValue;
                }
                else if (parameter is EnumParameter enumParam)
                {
                    retVal = enumParam.ActualValue == enumParam.ConnectValue;
                }
                else if (parameter is StringParameter stringParam)
                {
                    retVal = stringParam.ActualValue == stringParam.ConnectValue;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same comparison rules as IsActualEqualToConnectValue, but against the default value.
        /// </summary>
        public static bool IsActualEqualToDefaultValue(this BaseParameter parameter)
        {
            bool retVal = false;
            if (parameter != null)
            {
                if (parameter is Float32Parameter floatParam)
                {
                    retVal = Math.Abs(floatParam.ActualValue - floatParam.Float32ParamTypeRef.DefaultValue) < 0.00001;
                }
                else if (parameter is Int32Parameter intParam)
                {
                    retVal = intParam.ActualValue == intParam.Int32ParamTypeRef.DefaultValue;
                }
                else if (parameter is EnumParameter enumParam)
                {
                    retVal = enumParam.ActualValue == enumParam.EnumParamTypeRef.DefaultValue;
                }
                else if (parameter is StringParameter stringParam)
                {
                    retVal = stringParam.ActualValue == stringParam.DefaultValue;
                }
            }
            return retVal;
        }

        public static void Resolve(this BaseParameter parameter)
        {
            if (parameter != null)
            {
                // Clamping comes before step snapping, so the snapped value is computed from an
                // in-range value. AdjustRange throws for unlisted data types, so Resolve does too.
                // WasModified is not touched.
                parameter.AdjustRange();
                if (parameter.DataType == ParameterDataType.Float)
                {
                    parameter.ActualValue = parameter.AsType<Float32Parameter>().GetStepSizedValue();
                }
                else if (parameter.DataType == ParameterDataType.Int32)
                {
                    parameter.ActualValue = parameter.AsType<Int32Parameter>().GetStepSizedValue();
                }
                else if (parameter.DataType == ParameterDataType.Enum)
                {
                    parameter.ActualValue = parameter.AsType<EnumParameter>().EnumParamTypeRef.DefaultValue;
                }
            }
        }

        /// <summary>
        /// Only Float32 and Int32 are handled. They use the parameter's Minimum property rather
        /// than the referenced limits from GetRange, and WasModified is cleared.
        /// </summary>
        public static void ResetToMinValue(this BaseParameter parameter)
        {
            if (parameter is Float32Parameter floatParam)
            {
                parameter.ActualValue = floatParam.Minimum;
                parameter.WasModified = false;
                return;
            }
            if (parameter is Int32Parameter intParam)
            {
                parameter.ActualValue = intParam.Minimum;
                parameter.WasModified = false;
                return;
            }
        }

        /// <summary>
        /// Mirrors ResetToMinValue using Maximum; other types are left unchanged.
        /// </summary>
        public static void ResetToMaxValue(this BaseParameter parameter)
        {
            if (parameter is Float32Parameter floatParam)
            {
                parameter.ActualValue = floatParam.Maximum;
                parameter.WasModified = false;
                return;
            }
            if (parameter is Int32Parameter intParam)
            {
                parameter.ActualValue = intParam.Maximum;
                parameter.WasModified = false;
                return;
            }
        }

        /// <summary>
        /// Converts PendingWriteValue to uint as raw bits and not as a number.
        /// </summary>
        public static uint PendingWriteValueAsUInt(this BaseParameter parameter)
        {
            uint result = 0;
            try
            {
                // Negative Int32 values are cast directly so their bits are kept: -1 becomes
                // 0xFFFFFFFF, where Convert.ToUInt32 would throw OverflowException.
                if (parameter is Int32Parameter intParameter && intParameter.PendingWriteValue < 0)
                {
                    // Just cast it (the nasty hack, which does not modify the bits)
                    result = (uint)intParameter.PendingWriteValue;
                }
                else
                {
                    // Other values are converted numerically, not bitwise. A float 2.5 would round
                    // to even and give 2. Any failure is logged and the method returns 0.
                    result = Convert.ToUInt32(parameter.PendingWriteValue);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
            }
            return result;
        }
    }
}
