using System;
using System.ComponentModel;
using System.Linq;
using Jalvetia.Obvono.Core.Utilities.Localization;
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    /// Data class for an actuator restriction
    /// Meaning the restriction to move one actuator while another is in the stopped or moving state 
    /// </summary>
    public class ActuatorRestrictionData : IDisposable
    {
        #region private fields

        /// <summary>
        /// Data object for the actuator state restriction type
        /// </summary>
        private readonly X1SeatTypeEnum _restriction;

        /// <summary>
        /// Data object for the actuator type which determines the state
        /// </summary>
        private readonly X1SeatTypeEnum _actuatorType;

        #endregion

        #region public properties

        /// <summary>
        /// Model of actuator restriction
        /// </summary>
        public ActuatorRestriction ActuatorRestrictionModel { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActuatorRestrictionData" /> class
        /// </summary>
        public ActuatorRestrictionData()
        {
            // Only the restriction wrapper is created here; the actuator wrapper is built in the
            // model constructor, so after this constructor alone ActuatorId stays null.
            _restriction = new X1SeatTypeEnum();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActuatorRestrictionData" /> class
        /// </summary>
        /// <param name="model">The model</param>
        /// <param name="isFallback">Is Condition Fallback</param>
        public ActuatorRestrictionData(ActuatorRestriction model, bool isFallback) : this()
        {
            IsFallback = isFallback;
            ActuatorRestrictionModel = model;

            // Restriction
            _restriction.PropertyChanged += OnRestrictionIdChanged;
            // The handler is attached before ActualValue is set, so the initial assignment already
            // writes back to the model and marks restrictionSpecified as true.
            _restriction.EnumParamTypeRef = ActuatorRestrictionModel.RestrictionTypeType;
            _restriction.ActualValue = ActuatorRestrictionModel.restriction;

            // Actuator type
            var enumParameterType = ActuatorRestrictionModel.ActuatorIdType;
            var actuatorId = ActuatorRestrictionModel.actuatorId;
            _actuatorType = new X1SeatTypeEnum
            {
                EnumParamTypeRef = enumParameterType,
                ActualValue = actuatorId
            };
            // The actuator handler is attached only after the initializer, so loading the stored
            // actuator id does not set actuatorIdSpecified.
            _actuatorType.PropertyChanged += OnActuatorTypeChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActuatorRestrictionData" /> class
        /// </summary>
        /// <param name="model">The model</param>
        /// <param name="filteredActuatorSelectionGuids">List of actuator guids to use in actuator selection combobox</param>
        /// <param name="isFallback">Is fallback condition</param>
        public ActuatorRestrictionData(ActuatorRestriction model, System.Collections.Generic.List<uint> filteredActuatorSelectionGuids, bool isFallback) : this(model, isFallback)
        {
            // Taken before the null checks; the checks below guarantee it is non-null whenever it
            // is dereferenced.
            var enumParameterType = ActuatorRestrictionModel?.ActuatorIdType;
            if (ActuatorRestrictionModel?.ActuatorIdType?.EnumDispTypeRef != null)
            {
                // The filter is applied to the shared display type of the model, so every wrapper
                // that uses the same type reference sees the filtered list.
                ActuatorRestrictionModel.ActuatorIdType.EnumDispTypeRef.AddFilteredDisplayNameGuids(filteredActuatorSelectionGuids);
                var configuredActuatorId = ActuatorRestrictionModel.actuatorId;
                var filteredValues = enumParameterType.EnumDispTypeRef.FilteredEnumeratorValues;
                // An empty filtered list (a type without entries) offers no value, so the
                // configured id is kept.
                if (filteredValues.Any() && !filteredValues.Contains(configuredActuatorId))
                {
                    // Assigning through the wrapper fires OnActuatorTypeChanged, so the model's
                    // actuatorId is replaced with the first allowed value and marked as specified.
                    ActuatorId.ActualValue = filteredValues[0];
                    Utilities.Logging.ObvonoLogger.Log?.Trace($"Actuator restriction: Configured Actuator ID -{configuredActuatorId}- does not exist in the filtered list of values.");
                }
            }
        }

        #endregion

        #region Fallback

        /// <summary>
        /// If the restriction data object is in the fallback section or not
        /// </summary>
        public bool IsFallback { get; set; }

        #endregion

        #region Restriction type

        /// <summary>
        /// Gets the restriction type enum
        /// </summary>
        public X1SeatTypeEnum Restriction
        {
            // The getter returns null while no model is set, even though the wrapper exists from
            // construction.
            get
            {
                return ActuatorRestrictionModel == null ? null : _restriction;
            }
            set
            {
                if (ActuatorRestrictionModel != null)
                {
                    // The value is copied into the model and into the wrapper that the getter
                    // returns.
                    ActuatorRestrictionModel.restriction = value.ActualValue;
                    _restriction.ActualValue = value.ActualValue;
                    ActuatorRestrictionModel.restrictionSpecified = true;
                }
            }
        }

        /// <summary>
        /// Update property on value change
        /// </summary>
        /// <param name="sender">The originator</param>
        /// <param name="propertyChangedEventArgs">The actual property name</param>
        private void OnRestrictionIdChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (ActuatorRestrictionModel != null)
            {
                if (sender is X1SeatTypeEnum x1SeatTypeEnumSender)
                {
                    if (propertyChangedEventArgs != null)
                    {
                        // Only ActualValue changes reach the model; changes to other wrapper
                        // properties are ignored.
                        if (propertyChangedEventArgs.PropertyName == "ActualValue")
                        {
                            ActuatorRestrictionModel.restriction = x1SeatTypeEnumSender.ActualValue; 
                            ActuatorRestrictionModel.restrictionSpecified = true;
                        }
                    }
                }
            }
        }

        #endregion Restriction type

        #region Actuator ID

        /// <summary>
        /// Gets the actuator id in form of enum
        /// </summary>
        public X1SeatTypeEnum ActuatorId
        {
            get
            {
                // The getter returns null when there is no model or when the parameterless
                // constructor was used.
                return ActuatorRestrictionModel == null ? null : _actuatorType;
            }
            set
            {
                if (ActuatorRestrictionModel != null)
                {
                    // A null value throws here when a model is set.
                    ActuatorRestrictionModel.actuatorId = value.ActualValue;
                    _actuatorType.ActualValue = value.ActualValue;
                    ActuatorRestrictionModel.actuatorIdSpecified = true;
                }
            }
        }

        /// <summary>
        /// Update property on value change
        /// </summary>
        /// <param name="sender">The originator</param>
        /// <param name="propertyChangedEventArgs">The actual property name</param>
        private void OnActuatorTypeChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (ActuatorRestrictionModel != null)
            {
                if (sender is X1SeatTypeEnum x1SeatTypeEnumSender)
                {
                    // Unlike the restriction handler, this runs on every property change, not only
                    // on ActualValue.
                    ActuatorRestrictionModel.actuatorId = x1SeatTypeEnumSender.ActualValue;
                    ActuatorRestrictionModel.actuatorIdSpecified = true;
                }
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// This disposes both wrappers; their PropertyChanged handlers are not detached.
        /// </summary>
        public void Dispose()
        {
            _restriction?.Dispose();
            _actuatorType?.Dispose();
        }

        #endregion

    }
}
