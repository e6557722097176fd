using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model;
using Jalvetia.Obvono.Core.Utilities.Localization;
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    /// helper functions for the conditions or restrictions as part of the dealer view
    /// </summary>
    public static class DealerViewTools
    {
        /// <summary>
        /// Sort the list of conditions or restrictions as a combination as part of the dealer view
        /// </summary>
        /// <param name="x">First compare parameter</param>
        /// <param name="y">Second compare parameter</param>
        /// <returns>0, -1 or 1</returns>
        public static int OrderActuatorMovementTable(IInclinationConditionRestrictionData x, IInclinationConditionRestrictionData y)
        {
            // Pairs that fall outside every branch below (for example, neither side has a
            // restriction set) compare as equal.
            var sortOrder = 0;
            if ((x.ActuatorRestriction != null) && (y.ActuatorRestriction != null))
            {
                // The null checks are on ActuatorRestriction, but the id is read through
                // RestrictionModel.actuatorRestriction, so those must be non-null as well.
                var xCompare = x.RestrictionModel.actuatorRestriction.actuatorId;
                var yCompare = y.RestrictionModel.actuatorRestriction.actuatorId;
                if (xCompare != yCompare)
                {
                    sortOrder = xCompare > yCompare ? 1 : -1;
                }
            }
            else if ((x.FunctionRestriction != null) && (y.FunctionRestriction != null))
            {
                // FunctionId + 1 puts functions on the same scale as actuator ids. For example,
                // function 2 compares as 3 and lands next to actuator 3.
                var xCompare = x.FunctionRestriction.FunctionId + 1; // increment by one because actuator IDs start with 1 but function IDs start with 0
                var yCompare = y.FunctionRestriction.FunctionId + 1;
                if (xCompare != yCompare)
                {
                    sortOrder = xCompare > yCompare ? 1 : -1;
                }
            }
            else if ((x.FunctionRestriction != null) && (y.ActuatorRestriction != null))
            {
                var xCompare = x.FunctionRestriction.FunctionId + 1; // increment by one because actuator IDs start with 1 but function IDs start with 0
                var yCompare = y.RestrictionModel.actuatorRestriction.actuatorId;
                if (xCompare != yCompare)
                {
                    sortOrder = xCompare > yCompare ? 1 : -1;
                }
                else
                {
                    // When the ids are equal on the shared scale, an actuator row sorts before a
                    // function row. For example, actuator 3 comes before function 2.
                    sortOrder = 1; // to be consistent with actuator first - function second
                }
            }
            else if ((x.ActuatorRestriction != null) && (y.FunctionRestriction != null))
            {
                var yCompare = y.FunctionRestriction.FunctionId + 1; // increment by one because actuator IDs start with 1 but function IDs start with 0
                var xCompare = x.RestrictionModel.actuatorRestriction.actuatorId;
                if (xCompare != yCompare)
                {
                    sortOrder = xCompare > yCompare ? 1 : -1;
                }
                else
                {
                    // This mirrors the branch above so that swapping the arguments flips the sign,
                    // keeping the comparison consistent for List.Sort.
                    sortOrder = -1; // to be consistent with actuator first - function second
                }
            }

            return sortOrder;
        }

        /// <summary>
        /// Create a condition limitation text with the values and settings
        /// </summary>
        /// <param name="conditionActuatorAngleCondition">The actuator angle condition</param>
        /// <param name="conditionInclinationCondition">The inclination sensor condition</param>
        /// <param name="conditionActuatorStrokeCondition">The actuator position condition</param>
        /// <param name="conditions">The list of conditions</param>
        /// <returns>The final text</returns>
        public static string CreateConditionLimitationText(IActuatorAngleData conditionActuatorAngleCondition, IInclinationSensorData conditionInclinationCondition, IActuatorPositionData conditionActuatorStrokeCondition, List<Condition> conditions)
        {
            var conditionLimit = string.Empty;
            var partOne = CreatePartOne(conditionActuatorAngleCondition, conditionActuatorStrokeCondition);
            var partTwo = CreatePartTwo(conditionActuatorAngleCondition, conditionInclinationCondition, conditionActuatorStrokeCondition);
            var partThree = CreatePartThree(conditions);

            // The three parts are always joined with spaces, so an empty part leaves a double or
            // trailing space.
            conditionLimit = partOne + " " + partTwo + " " + partThree;
            return conditionLimit;
        }

        /// <summary>
        /// Create part three of the condition string representation: elevated text
        /// </summary>
        /// <param name="conditions">The list of conditions</param>
        /// <returns>One specific text</returns>
        private static string CreatePartThree(List<Condition> conditions)
        {
            // The elevated text appears only when a condition refers to actuator id 3 or to that
            // one specific end-switch id; a null or non-matching list adds nothing.
            if (conditions == null || !conditions.Any((Condition condition) => (condition.actuatorPosition != null && condition.actuatorPosition.actuatorId == 3U) || (condition.endSwitch != null && condition.endSwitch.assignedlogicalEndSwitchId == 2226126850U)))
            {
                return string.Empty;
            }
            return ObvonoResourceProvider.FindResource("Txt_When_Elevated");
        }

        /// <summary>
        /// Create part two of the condition string representation: condition values
        /// </summary>
        /// <param name="conditionActuatorAngleCondition">The actuator angle condition</param>
        /// <param name="conditionInclinationCondition">The inclination sensor condition</param>
        /// <param name="conditionActuatorStrokeCondition">The actuator position condition</param>
        /// <returns>One specific text</returns>
        private static string CreatePartTwo(IActuatorData conditionActuatorAngleCondition, IInclinationSensorData conditionInclinationCondition, IActuatorData conditionActuatorStrokeCondition)
        {
            string result = string.Empty;
            if (conditionActuatorAngleCondition != null)
            {
                // Like the two branches below, this branch checks the id against the
                // array length, so an id past the end leaves the result empty.
                var tresholdConditionTexts = conditionActuatorAngleCondition?.TresholdConditionTexts;
                if (tresholdConditionTexts != null && tresholdConditionTexts.Length != 0 && tresholdConditionTexts.Length > conditionActuatorAngleCondition.TresholdConditionId)
                {
                    result = tresholdConditionTexts[conditionActuatorAngleCondition.TresholdConditionId];
                }
            }
            else if (conditionActuatorStrokeCondition != null)
            {
                // The id is bounds-checked with Length > id. For example, three texts allow ids 0
                // to 2; an id not found (uint.MaxValue) gives no text.
                if (conditionActuatorStrokeCondition?.TresholdConditionTexts != null && conditionActuatorStrokeCondition.TresholdConditionTexts.Length > conditionActuatorStrokeCondition.TresholdConditionId)
                {
                    result = conditionActuatorStrokeCondition?.TresholdConditionTexts?[conditionActuatorStrokeCondition.TresholdConditionId];
                }
            }
            else if (conditionInclinationCondition != null)
            {
                if (conditionInclinationCondition?.TresholdConditionTexts != null && conditionInclinationCondition.TresholdConditionTexts.Length > conditionInclinationCondition.TresholdConditionId)
                {
                    result = conditionInclinationCondition?.TresholdConditionTexts?[conditionInclinationCondition.TresholdConditionId];
                }
            }

            return result;
        }

        /// <summary>
        /// Create part one of the condition string representation: actuator name string
        /// </summary>
        /// <param name="conditionActuatorAngleCondition">The actuator angle condition</param>
        /// <param name="conditionActuatorStrokeCondition">The actuator position condition</param>
        /// <returns>One specific text</returns>
        private static string CreatePartOne(IActuatorAngleData conditionActuatorAngleCondition, IActuatorPositionData conditionActuatorStrokeCondition)
        {
            string result = string.Empty;

            // The angle condition takes precedence; the stroke condition is used only when there
            // is no angle condition.
            if (conditionActuatorAngleCondition != null)
            {
                var enumerations = conditionActuatorAngleCondition.ActuatorAngleDataModel?.ActuatorIdType?.EnumDispTypeRef;
                var enumeratorValues = enumerations?.EnumeratorValues;
                if (enumeratorValues?.Count > 0)
                {
                    var enumValue = conditionActuatorAngleCondition.ActuatorAngleDataModel.actuatorId;
                    if (enumeratorValues.Contains(enumValue))
                    {
                        if (enumerations.DisplayNames != null && enumerations.DisplayNames.Length != 0)
                        {
                            var idx = enumeratorValues.IndexOf(enumValue);
                            // When fewer display names exist than enumerator values, the result
                            // stays empty instead of throwing.
                            if (enumerations.DisplayNames.Length >= idx + 1)
                            {
                                result = enumerations.DisplayNames?[idx];
                            }
                        }
                    }
                }
            }
            else if (conditionActuatorStrokeCondition != null && conditionActuatorStrokeCondition.ActuatorPositionModel != null)
            {
                var enumerations = conditionActuatorStrokeCondition.ActuatorPositionModel?.ActuatorIdType?.EnumDispTypeRef;
                var enumeratorValues = enumerations?.EnumeratorValues;
                if (enumeratorValues?.Count > 0)
                {
                    var enumValue = conditionActuatorStrokeCondition.ActuatorPositionModel.actuatorId;
                    if (enumeratorValues.Contains(enumValue))
                    {
                        if (enumerations.DisplayNames != null && enumerations.DisplayNames.Length != 0)
                        {
                            var idx = enumeratorValues.IndexOf(enumValue);
                            if (enumerations.DisplayNames.Length >= idx + 1)
                            {
                                result = enumerations.DisplayNames?[idx];
                            }
                        }
                    }
                }
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }
    }
}
