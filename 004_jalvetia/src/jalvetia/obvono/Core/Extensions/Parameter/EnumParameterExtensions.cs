#region using

using System;
using System.Linq;

using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;

#endregion using

namespace Jalvetia.Obvono.Core.Extensions.Parameter
{
    /// <summary>
    /// Range checks for enums are set membership, not min-max comparison.
    /// </summary>
    public static class EnumParameterExtensions
    {
        /// <summary>
        /// Sets the value and marks the parameter as modified.
        /// </summary>
        public static void SetValue(this EnumParameter parameter, uint value)
        {
            // Goes through the checked overload, so a value outside the set throws.
            parameter.SetValue(value, true);
        }

        /// <summary>
        /// Sets the value and the modified flag of the parameter.
        /// </summary>
        /// <param name="value">New value</param>
        /// <param name="modified">New modified flag</param>
        public static void SetValue(this EnumParameter parameter, uint value, bool modified)
        {
            if (parameter.IsInRange(value))
            {
                parameter.SetValue<EnumParameter, uint>(value, modified);
            }
            else
            {
                ObvonoLogger.Log.Warn($"Enum parameter {parameter.Guid} with value: {value} is not in range!");
                // Refreshes the parameter before throwing, and the exception message is the
                // parameter Guid.
                parameter.Refresh();
                throw new ArgumentOutOfRangeException(parameter.Guid.ToString());
            }
        }

        /// <summary>
        /// Check if parameter value is in range
        /// </summary>
        public static bool IsInRange(this EnumParameter parameter, uint value)
        {
            // Valid means listed among the enumerator values; gaps between listed values are out
            // of range.
            return parameter.EnumParamTypeRef.EnumDispTypeRef.EnumeratorValues.Contains(value);
        }

        /// <summary>
        /// Check if actual parameter value is in range
        /// </summary>
        public static bool IsInRange(this EnumParameter parameter)
        {
            return parameter.IsInRange(parameter.ActualValue);
        }

        /// <summary>
        /// Adjusts the value (if the value is out-of-range, it is set to default value)
        /// </summary>
        public static bool AdjustRange(this EnumParameter parameter)
        {
            bool isOutOfRange = false;
            if (!parameter.IsInRange())
            {
                // The default value is written without checking that it is itself a listed value.
                parameter.ActualValue = parameter.EnumParamTypeRef.DefaultValue;
                isOutOfRange = true;
            }
            // Returns true when a change was made, the opposite sense of the Float32 AdjustRange.
            return isOutOfRange;
        }
    }
}
