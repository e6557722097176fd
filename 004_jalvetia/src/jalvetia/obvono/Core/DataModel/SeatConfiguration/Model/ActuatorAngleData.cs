/*
 * Binds one actuator-angle record from the seat configuration model to the editor's parameter
 * wrappers. The actuator wrapper stores a position in the actuator enum type, and its handler
 * turns that position back into an enumerator value in the model. Reading AngleParameterReference
 * finds the matching Int32Parameter in the model root and clamps the model angle to that
 * parameter's range. It then links the two in both directions, so a change to either the model
 * angle or the parameter value is copied to the other. Dispose detaches the actuator and parameter
 * handlers and drops the references it holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Core.Logic.XPAHandler.Data;
using Jalvetia.Edes.Output;
using jalvetia.x1menutree.v00;
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// Each instance subscribes to events on the model and on parameter objects, so Dispose must
    /// run once the instance is no longer in use.
    /// </summary>
    public class ActuatorAngleData : INotifyPropertyChanged, IActuatorAngleData, IActuatorData, IDisposable
    {
        /// <summary>
        /// ORed onto an enumerator value from VirtualReferenceList to form the reference that is
        /// passed to GetParameter.
        /// </summary>
        private const uint GuidEnumParameterReferenceMask = 0x80000000u;
        private readonly X1SeatTypeEnum _actuatorType;
        private Int32Parameter _angleParameterReferenceInstance;
        private uint _presetId;
        private uint _restrictionId;
        private EnumParameterType _virtualReferenceList;

        /// <summary>
        /// Expects a non-null model, because ActuatorIdType is read from it right away.
        /// </summary>
        protected ActuatorAngleData(ActuatorAngle actuatorAngleDataModel, List<uint> availableActuatorsIds)
        {
            var container = XpaDataContainerBase.Current();
            // With no current container, the meta store and text container are passed as null.
            VirtualReferenceList = MetaTypeFactory.Instance.GetEnumTypeFromMetaStore(Guids.VirtualOutputReferenceEnumType, container?.MetaStore, container?.TextContainer);

            ActuatorAngleDataModel = actuatorAngleDataModel;

            _actuatorType = new X1SeatTypeEnum
            {
                EnumParamTypeRef = ActuatorAngleDataModel.ActuatorIdType,
            };

            if (_actuatorType.EnumParamTypeRef != null)
            {
                var actuatorId = ActuatorId.EnumParamTypeRef;
                if (actuatorId != null)
                {
                    // ActualValue holds the position of the model's actuatorId within the enum's
                    // values, not the value itself.
                    _actuatorType.ActualValue = (uint)actuatorId.EnumDispTypeRef.FindIndexByEnumeratorValue(ActuatorAngleDataModel.actuatorId);
                }
            }

            // These subscriptions make the wrapper and the model push their changes into each
            // other.
            _actuatorType.PropertyChanged += OnActuatorTypeChanged;
            ActuatorAngleDataModel.PropertyChanged += OnActuatorAngleDataModelChanged;
        }

        /// <summary>
        /// The handler on ActuatorAngleDataModel stays attached.
        /// </summary>
        public virtual void Dispose()
        {
            _actuatorType.PropertyChanged -= OnActuatorTypeChanged;
            _actuatorType.EnumParamTypeRef = null;

            RemoveAngleParameterReference();

            _virtualReferenceList = null;
        }

        public ActuatorAngle ActuatorAngleDataModel { get; set; }

        /// <summary>
        /// Every read releases the previous parameter and resolves it again, so each access
        /// re-applies the clamp and re-subscribes the handler.
        /// </summary>
        public Int32Parameter AngleParameterReference
        {
            get
            {
                if (_angleParameterReferenceInstance != null)
                {
                    RemoveAngleParameterReference();
                }

                if (ActuatorId != null)
                {
                    if (ActuatorId?.EnumParamTypeRef != null)
                    {
                        // If the null-conditional chain yields null, an Exception is thrown rather
                        // than using an unknown position.
                        var i = ActuatorId?.EnumParamTypeRef?.AsType<EnumParameterType>()
                            .EnumDispTypeRef.EnumeratorValues.IndexOf(ActuatorAngleDataModel.actuatorId) ??
                                throw new Exception("EnumTypeDefinition or ActuatorId is null");

                        if (VirtualReferenceList != null)
                        {
                            // The same position in the virtual reference enum gives the reference,
                            // for example a value of 0x12 becomes 0x80000012.
                            var valueRef = VirtualReferenceList.EnumDispTypeRef.EnumeratorValues[i] |
                                           GuidEnumParameterReferenceMask;
                            EntityBase parameter = null;
                            // If there is no container or model root, parameter stays null, and so
                            // does the cached instance.
                            XpaDataContainerBase.Current()?.Modelroot?.GetParameter(valueRef, out parameter);
                            _angleParameterReferenceInstance = parameter as Int32Parameter;
                        }
                        else
                        {
                            _angleParameterReferenceInstance = null;
                        }
                    }
                }

                // Clamps the model angle to the parameter's range: with Minimum 0 and Maximum 90,
                // an angle of 120 becomes 90 and -5 becomes 0.
                if (ActuatorAngleDataModel != null && _angleParameterReferenceInstance != null)
                {
                    if (ActuatorAngleDataModel.angle < _angleParameterReferenceInstance.Minimum)
                    {
                        ActuatorAngleDataModel.angle = _angleParameterReferenceInstance.Minimum;
                    }
                    else if (ActuatorAngleDataModel.angle > _angleParameterReferenceInstance.Maximum)
                    {
                        ActuatorAngleDataModel.angle = _angleParameterReferenceInstance.Maximum;
                    }

                    // The clamped angle is written to both the actual and the connect value, so
                    // the two match.
                    _angleParameterReferenceInstance.ActualValue = ActuatorAngleDataModel.angle;
                    _angleParameterReferenceInstance.ConnectValue = ActuatorAngleDataModel.angle;

                    // remove handler just to be on the safe side, un case we already had it.
                    _angleParameterReferenceInstance.PropertyChanged -= OnAnglePropertyChanged;
                    _angleParameterReferenceInstance.PropertyChanged += OnAnglePropertyChanged;
                }

                return _angleParameterReferenceInstance;
            }
        }

        /// <summary>
        /// Each read creates a new wrapper with its own handler, so edits made on that wrapper are
        /// written back to the model.
        /// </summary>
        public X1SeatTypeEnum TresholdCondition
        {
            get
            {
                if (ActuatorAngleDataModel != null)
                {
                    var x1SeatTypeEnum = new X1SeatTypeEnum
                    {
                        EnumParamTypeRef = ActuatorAngleDataModel.TresholdConditionType,
                        ActualValue = ActuatorAngleDataModel.tresholdCondition
                    };

                    x1SeatTypeEnum.PropertyChanged += OnThresholdConditionChanged;

                    return x1SeatTypeEnum;
                }

                // Returns null when there is no model, and the setter does nothing in that case.
                return null;
            }
            set
            {
                if (ActuatorAngleDataModel != null)
                {
                    ActuatorAngleDataModel.tresholdCondition = value.ActualValue;
                    ActuatorAngleDataModel.tresholdConditionSpecified = true;
                }
            }
        }

        /// <summary>
        /// Notifies only on a real change, so setting the same value raises no event.
        /// </summary>
        public uint RestrictionId
        {
            get => this._restrictionId;
            set
            {
                if (_restrictionId != value)
                {
                    _restrictionId = value;
                    OnPropertyChanged("RestrictionId");
                }
            }
        }

        public uint PresetId
        {
            get
            {
                return _presetId;
            }

            set
            {
                if (PresetId != value)
                {
                    _presetId = value;
                    OnPropertyChanged(nameof(PresetId));
                }
            }
        }

        public bool ShowInInclinationThresholds
        {
            // Reads as true unless the model has marked the flag as specified and set it to false.
            get => !ActuatorAngleDataModel.showInInclinationThresholdsSpecified ||
                   ActuatorAngleDataModel.showInInclinationThresholds;
            set => ActuatorAngleDataModel.showInInclinationThresholdsSpecified = !value;
        }

        public EnumParameterType VirtualReferenceList { get => _virtualReferenceList; set => _virtualReferenceList = value; }

        public uint TresholdConditionId
        {
            // An enumerator value that is not in the list gives IndexOf -1, which the cast turns
            // into uint.MaxValue.
            get => (uint)TresholdConditionValues.IndexOf(ActuatorAngleDataModel.tresholdCondition);
            set
            {
                // The incoming position is mapped back to its enumerator value and stored in the
                // model, which is the reverse of the getter.
                ActuatorAngleDataModel.tresholdCondition = TresholdConditionValues[(int)value];
                OnPropertyChanged("TresholdConditionId");
            }
        }

        public string[] TresholdConditionTexts
        {
            get { return ActuatorAngleDataModel?.TresholdConditionType?.EnumDispTypeRef?.DisplayNames; }
        }

        public List<uint> TresholdConditionValues
        {
            get { return ActuatorAngleDataModel?.TresholdConditionType?.EnumDispTypeRef?.EnumeratorValues; }
        }

        /// <summary>
        /// Returns null when there is no model, even though the wrapper itself still exists.
        /// </summary>
        public X1SeatTypeEnum ActuatorId
        {
            get
            {
                if (ActuatorAngleDataModel == null)
                {
                    return null;
                }

                return _actuatorType;
            }
            set
            {
                if (ActuatorAngleDataModel != null)
                {
                    // Stores the incoming ActualValue directly as actuatorId and marks it
                    // specified.
                    ActuatorAngleDataModel.actuatorId = value.ActualValue;
                    ActuatorAngleDataModel.actuatorIdSpecified = true;
                }
            }
        }

        /// <summary>
        /// Runs only for ActualValue changes and turns the position back into its enumerator value,
        /// the reverse of the constructor's lookup.
        /// </summary>
        private void OnActuatorTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActualValue")
            {
                if (sender is X1SeatTypeEnum x1SeatTypeEnum)
                {
                    var actuatorTypeRef = ActuatorId.EnumParamTypeRef;
                    if (actuatorTypeRef != null && actuatorTypeRef.EnumDispTypeRef != null &&
                        ActuatorAngleDataModel != null)
                    {
                        var index = (int)x1SeatTypeEnum.ActualValue;
                        ActuatorAngleDataModel.actuatorId = actuatorTypeRef.EnumDispTypeRef.FindEnumeratorValueByIndex(index);
                        // Notifies with a null property name.
                        OnPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Copies only when the values differ, which stops the parameter's own change event from
        /// echoing back.
        /// </summary>
        private void OnActuatorAngleDataModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "angle")
            {
                // Does nothing until AngleParameterReference has been read and has found a
                // parameter.
                if (ActuatorAngleDataModel != null && _angleParameterReferenceInstance != null)
                {
                    if (_angleParameterReferenceInstance?.ActualValue != ActuatorAngleDataModel?.angle)
                    {
                        _angleParameterReferenceInstance.ActualValue = ActuatorAngleDataModel.angle;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the parameter's value into the model, marks the angle specified, and logs any
        /// exception at debug level instead of throwing.
        /// </summary>
        private void OnAnglePropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                if (ActuatorAngleDataModel != null)
                {
                    if (sender is Int32Parameter referencedAngle)
                    {
                        // The inequality check stops a write that would raise the model's angle
                        // event back toward the parameter.
                        if (ActuatorAngleDataModel.angle != referencedAngle.ActualValue)
                        {
                            ActuatorAngleDataModel.angle = referencedAngle.ActualValue;
                        }
                        ActuatorAngleDataModel.angleSpecified = true;
                    }
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Debug(e);
            }
        }

        /// <summary>
        /// Connected to the wrappers that TresholdCondition returns, it copies their value into the
        /// model and marks the condition specified.
        /// </summary>
        private void OnThresholdConditionChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (ActuatorAngleDataModel != null)
            {
                if (sender is X1SeatTypeEnum x1SeatTypeEnum)
                {
                    ActuatorAngleDataModel.tresholdCondition = (uint)x1SeatTypeEnum.ActualValue;
                    ActuatorAngleDataModel.tresholdConditionSpecified = true;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Calls without an argument notify with a null property name.
        /// </summary>
        protected virtual void OnPropertyChanged( string propertyName=null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Detaches the handler before clearing the field, so the old parameter no longer updates
        /// this model.
        /// </summary>
        private void RemoveAngleParameterReference()
        {
            if (_angleParameterReferenceInstance != null)
            {
                _angleParameterReferenceInstance.PropertyChanged -= OnAnglePropertyChanged;
            }

            _angleParameterReferenceInstance = null;
        }
    }
}
