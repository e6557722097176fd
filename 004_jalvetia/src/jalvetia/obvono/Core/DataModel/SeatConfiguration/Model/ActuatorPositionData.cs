/*
 * Binds one actuator-position record to a float position wrapper and an actuator enum wrapper. The
 * position moves both ways: edits on the wrapper reach the model only when they are at least one
 * step size, and model changes are copied back to the wrapper. The actuator wrapper holds a
 * position in the actuator enum type, and its handler writes the enumerator value at that position
 * into the model. Threshold properties map between a condition's position and its enumerator
 * value, and they give empty results when the condition type is missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using prineNia;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    public class ActuatorPositionData : INotifyPropertyChanged, IActuatorPositionData, IActuatorData
    {
        private readonly X1SeatTypeEnum _actuatorType;
        private X1SeatTypeF32 _actuatorPositionType;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null model is accepted, and the position wrapper and ActuatorId then stay null.
        /// </summary>
        public ActuatorPositionData(ActuatorPosition actuatorPositionModel, List<uint> availableActuatorsIds)
        {
            ActuatorPositionModel = actuatorPositionModel;

            if (ActuatorPositionModel != null)
            {
                _actuatorPositionType = new X1SeatTypeF32
                {
                    Float32ParamTypeRef = ActuatorPositionModel.PositionType,
                    ActualValue = ActuatorPositionModel.position
            ,
                    IsActive = true
                };
                _actuatorPositionType.PropertyChanged += OnActuatorPositionTypeChanged;

                ActuatorPositionModel.PropertyChanged += OnActuatorPositionModelChanged;
            }
            else
            {
                // A null model leaves the position wrapper null, and ActuatorId stays null.
                _actuatorPositionType = null;
            }

            // Because the enum type is always constructed new, EnumParamTypeRef is never null, and
            // the null check that follows always passes.
            _actuatorType = new X1SeatTypeEnum
            {

                EnumParamTypeRef = new EnumParameterType(ActuatorPositionModel?.ActuatorIdType),
            };

            if (_actuatorType.EnumParamTypeRef != null)
            {
                var actuatorId = ActuatorId?.EnumParamTypeRef;
                if (actuatorId != null)
                {
                    // Stores the position of the model's actuatorId within the enum, not the id
                    // value.
                    _actuatorType.ActualValue = (uint) actuatorId.EnumDispTypeRef.FindIndexByEnumeratorValue(ActuatorPositionModel.actuatorId);
                }
                
            }

            _actuatorType.PropertyChanged += OnActuatorTypeChanged;
        }

        public ActuatorPosition ActuatorPositionModel { get; set; }
        
        public X1SeatTypeF32 ActuatorPositionType
        {
            get
            {
                return _actuatorPositionType;
            }
            set
            {
                if (ActuatorPositionModel != null)
                {
                    ActuatorPositionModel.position = value.ActualValue;
                    ActuatorPositionModel.positionSpecified = true;
                }
            }
        }

        /// <summary>
        /// Setting this writes the position into the actuator wrapper, and OnActuatorTypeChanged
        /// then turns it into an enumerator value when the wrapper reports ActualValue.
        /// </summary>
        public int ActuatorIdIndex
        {
            get
            {
                return (int)ActuatorId.ActualValue;
            }

            set
            {
                ActuatorId.ActualValue = (uint)value;
            }
        }

        public string[] TresholdConditionTexts
        {
            get
            {
                if (ActuatorPositionModel.TresholdConditionType == null)
                {
                    return Array.Empty<string>();
                }
                // May still return null when the type has no display definition.
                return ActuatorPositionModel.TresholdConditionType.EnumDispTypeRef?.DisplayNames;
            }
        }

        public List<uint> TresholdConditionValues
        {
            get
            {
                if (ActuatorPositionModel.TresholdConditionType == null)
                {
                    return new List<uint>();
                }
                return ActuatorPositionModel.TresholdConditionType.EnumDispTypeRef?.EnumeratorValues;
            }
        }

        public uint TresholdConditionId
        {
            get
            {
                if(TresholdConditionValues == null)
                {
                    return 0;
                }
                // Returns 0 when there are no values, and uint.MaxValue when the current condition
                // is not in the list, because -1 is cast.
                return (uint)TresholdConditionValues.IndexOf(ActuatorPositionModel.tresholdCondition);
            }
            set
            {
                // Stores the enumerator value found at the given position in the list.
                ActuatorPositionModel.tresholdCondition = TresholdConditionValues[(int) value];
                OnPropertyChanged(nameof(TresholdConditionId));
            }
        }

        public bool ShowInInclinationThresholds
        {
            // Reads as true only when the flag is both specified and set, unlike the angle
            // record's default of true.
            get => ActuatorPositionModel.showInInclinationThresholdsSpecified &&
                   ActuatorPositionModel.showInInclinationThresholds;
            set
            {
                ActuatorPositionModel.showInInclinationThresholds = value;
                // Setting false also clears Specified, so the flag is then left out of the model.
                ActuatorPositionModel.showInInclinationThresholdsSpecified = value;
            }
        }

        public X1SeatTypeEnum ActuatorId
        {
            get
            {
                if (ActuatorPositionModel == null)
                {
                    return null;
                }

                return _actuatorType;
            }
            set
            {
                if (ActuatorPositionModel != null)
                {
                    ActuatorPositionModel.actuatorId = value.ActualValue;
                    ActuatorPositionModel.actuatorIdSpecified = true;
                }
            }
        }
        
        #region private helper methods

        /// <summary>
        /// Acts only on ActualValue changes when the enum definition and model exist, and then
        /// notifies with a null property name.
        /// </summary>
        private void OnActuatorTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActualValue")
            {
                if (sender is X1SeatTypeEnum x1SeatTypeEnum)
                {
                    var actuatorTypeRef = ActuatorId.EnumParamTypeRef;
                    if (actuatorTypeRef != null && actuatorTypeRef.EnumDispTypeRef != null &&
                        ActuatorPositionModel != null)
                    {
                        var index = (int) x1SeatTypeEnum.ActualValue;
                        ActuatorPositionModel.actuatorId = actuatorTypeRef.EnumDispTypeRef.FindEnumeratorValueByIndex(index);
                        OnPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Copies only when the values differ, which stops the wrapper's change event from writing
        /// back the same value.
        /// </summary>
        private void OnActuatorPositionModelChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "position")
            {
                if (_actuatorPositionType.ActualValue != ActuatorPositionModel.position)
                {
                    _actuatorPositionType.ActualValue = ActuatorPositionModel.position;
                }
            }
        }

        private void OnActuatorPositionTypeChanged(object sender, PropertyChangedEventArgs args)
        {
            if (ActuatorPositionModel != null)
            {
                if (sender is X1SeatTypeF32 x1Seat)
                {
                    // For example, with a step size of 0.1 and a model position of 1.0, an edit to
                    // 1.05 gives 0.05 and is not stored, while 1.2 gives 0.2 and is stored.
                    var valueChange =  Math.Abs(ActuatorPositionModel.position - x1Seat.ActualValue);
                    // Changes smaller than StepSize are not written to the model. With a null
                    // type the comparison is false, so nothing is written.
                    if (valueChange >= x1Seat.Float32ParamTypeRef?.StepSize)
                    {
                        ActuatorPositionModel.position = x1Seat.ActualValue;
                    }

                    if(x1Seat.Float32ParamTypeRef == null)
                    {
                        ObvonoLogger.Log.Error("Float32ParamTypeRef value is NULL!");
                    }

                    // The position is marked specified even when the change was below the step
                    // size and not stored.
                    ActuatorPositionModel.positionSpecified = true;
                }
            }
        }

        protected virtual void OnPropertyChanged( string propertyName=null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
