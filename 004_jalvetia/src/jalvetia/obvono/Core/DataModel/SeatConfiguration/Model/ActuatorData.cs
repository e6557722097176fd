/*
 * Binds one actuator record of a seat configuration to editor wrappers and validation. The
 * cutout-current and resistance wrappers are created once, on first read, and their change
 * handlers write back to the model, set the matching Specified flag and raise PropertyChanged. The
 * actuator type is exposed both as a display name, mapped through the OutputIdType enum, and as a
 * fresh enum wrapper on each read. ActuatorTypeList uses the shared seat configuration to offer
 * only the types that no other actuator already uses. IDataErrorInfo validation covers only
 * ActuatorTypeId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using prineNia;
using Jalvetia.Obvono.Core.Extensions.Parameter;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    public class ActuatorData: INotifyPropertyChanged, IDataErrorInfo
    {
        private X1SeatTypeInt32 _cutoutCurrent;
        private X1SeatTypeF32 _cutoutCurrentF32;
        private X1SeatTypeInt32 _resistance;

        /// <summary>
        /// Stores the model and configuration without checking them, and most members later read
        /// ActuatorModel without a null check.
        /// </summary>
        public ActuatorData(Actuator model, SeatConfig config)
        {
            ActuatorModel = model;
            seatConfiguration = config;
        }

        public Actuator ActuatorModel { get; protected set; }

        public SeatConfig seatConfiguration { get; protected set; }

        public object CutOutCurrentEnabled { get; set; }

        public object ResqueDriveDirectionEnabled { get; set; }

        public X1SeatTypeInt32 CutOutCurrent
        {
            get
            {
                if (_cutoutCurrent == null)
                {
                    // Created once on first read, so later changes to the model field do not
                    // refresh this wrapper.
                    _cutoutCurrent = new X1SeatTypeInt32
                    {
                        ActualValue = (int)ActuatorModel.cutoutCurrent,
                        Int32ParamTypeRef = ActuatorModel.CutoutCurrentType,
                        IsActive = true
                    };
                    var originalType = _cutoutCurrent.Int32ParamTypeRef;

                    // A step size of 0 is replaced by 1 on the referenced type object, so the
                    // editor always has a usable step.
                    if (originalType != null) originalType.StepSize = originalType.StepSize == 0 ? 1 : originalType.StepSize;

                    _cutoutCurrent.PropertyChanged += OnCutoutCurrentChanged;
                }

                return _cutoutCurrent;
            }
            // Writes the incoming wrapper's value into the model, while the cached wrapper that
            // the getter returns is kept.
            set
            {
                ActuatorModel.cutoutCurrentSpecified = true;
                ActuatorModel.cutoutCurrent = (uint)value.ActualValue;
            }
        }

        public X1SeatTypeF32 CutOutCurrentF32
        {
            get
            {
                if (_cutoutCurrentF32 == null)
                {
                    _cutoutCurrentF32 = new X1SeatTypeF32
                    {
                        ActualValue = ActuatorModel.cutoutCurrentF32,
                        Float32ParamTypeRef = ActuatorModel.CutoutCurrentTypeF32,
                        IsActive = true
                    };

                    var originalType = _cutoutCurrentF32.Float32ParamTypeRef;

                    // For the float form, a zero step becomes 0.1.
                    if (originalType != null) originalType.StepSize = originalType.StepSize == 0f ? 0.1f : originalType.StepSize;

                    _cutoutCurrentF32.PropertyChanged += OnCutoutCurrentF32Changed;
                }

                return _cutoutCurrentF32;
            }
            set
            {
                ActuatorModel.cutoutCurrentF32Specified = true;
                ActuatorModel.cutoutCurrentF32 = value.ActualValue;
            }
        }

        public X1SeatTypeInt32 Resistance
        {
            get
            {
                if (_resistance == null)
                {
                    _resistance = new X1SeatTypeInt32
                    {
                        ActualValue = (int)ActuatorModel.resistance,
                        Int32ParamTypeRef = ActuatorModel.ResistanceType
                    };
                    _resistance.PropertyChanged += OnResistanceChanged;

                    var originalType = _resistance.Int32ParamTypeRef;

                    // Same zero-step default as CutOutCurrent, though this wrapper does not set
                    // IsActive.
                    if (originalType != null) originalType.StepSize = originalType.StepSize == 0 ? 1 : originalType.StepSize;
                }

                return _resistance;
            }
            set
            {
                ActuatorModel.resistanceSpecified = true;
                ActuatorModel.resistance = (uint)value.ActualValue;

            }
        }

        public string ActuatorTypeId
        {
            set
            {
                if (value != null)
                {
                    // Maps a display name to the enumerator value at the same position, for
                    // example names [A, B] with values [10, 20] turn "B" into 20.
                    var logicalActuatorId = ActuatorModel?.OutputIdType?.EnumDispTypeRef?.EnumeratorValues?[
                        ActuatorModel.OutputIdType.EnumDispTypeRef.DisplayNames.ToList().IndexOf(value)];

                    if (ActuatorModel?.logicalActuatorId != logicalActuatorId)
                    {
                        // Writes only when the id actually changes, and a null lookup stores 0.
                        ActuatorModel.logicalActuatorId = logicalActuatorId ?? 0;
                    }
                }
            }
            get
            {
                var enumDispTypeRef = ActuatorModel?.OutputIdType?.EnumDispTypeRef;

                // Returns null if logicalActuatorId is not in EnumeratorValues.
                var index = enumDispTypeRef?.EnumeratorValues.IndexOf(ActuatorModel.logicalActuatorId) ?? -1;
                var e = index < 0 ? null : enumDispTypeRef.DisplayNames?[index];

               return e;
            }
        }

        /// <summary>
        /// Starts from all display names and removes those used by other actuators, for example
        /// names [A, B, C] with used [A, B] and own B gives [B, C].
        /// </summary>
        public string[] ActuatorTypeList
        {
            get
            {
                var actuatorTypeList = new List<string>();
                if (ActuatorModel.OutputIdType != null)
                {
                    var usedActuatorTypes = seatConfiguration.AvailableActuatorsIds.Values.ToList();
                    // This actuator's own type is taken out of the used list so that it stays
                    // selectable.
                    usedActuatorTypes.Remove(ActuatorTypeId);
                    actuatorTypeList = ActuatorModel.OutputIdType.EnumDispTypeRef.DisplayNames.ToList();
                    foreach (var e in usedActuatorTypes)
                    {
                        // List.Remove drops only the first match, so each used entry removes one
                        // name.
                        actuatorTypeList.Remove(e);
                    }
                }

                return actuatorTypeList.ToArray();
            }
        }

        /// <summary>
        /// Each read creates a new wrapper whose changes OnTypeChanged writes into
        /// logicalActuatorId.
        /// </summary>
        public X1SeatTypeEnum Type
        {
            get
            {
                var x1SeatTypeEnum = new X1SeatTypeEnum
                {
                    ActualValue = ActuatorModel.logicalActuatorId,
                    EnumParamTypeRef = ActuatorModel.OutputIdType
                };

                x1SeatTypeEnum.PropertyChanged += OnTypeChanged;

                return x1SeatTypeEnum;
            }
            set
            {
                ActuatorModel.logicalActuatorIdSpecified = true;
                ActuatorModel.logicalActuatorId = value.ActualValue;
            }
        }

        public bool Inverted
        {
            // The bool properties below all mark their Specified flag on every set, even when the
            // value is unchanged.
            get => ActuatorModel.polarityInverted;
            set
            {
                ActuatorModel.polarityInverted = value;
                ActuatorModel.polarityInvertedSpecified = true;
            }
        }

        public bool ShortenWhileNotMoving
        {
            get => ActuatorModel.shortenWhileNotMoving;
            set
            {
                ActuatorModel.shortenWhileNotMoving = value;
                ActuatorModel.shortenWhileNotMovingSpecified = true;
            }
        }

        public bool AnalogFeedback
        {
            get => ActuatorModel.analogFeedbackEnabled;
            set
            {
                ActuatorModel.analogFeedbackEnabled = value;
                ActuatorModel.analogFeedbackEnabledSpecified = true;
            }
        }

        public bool NoEndSwitch
        {
            get => ActuatorModel.withoutInternalEndSwitch;
            set
            {
                ActuatorModel.withoutInternalEndSwitch = value;
                ActuatorModel.withoutInternalEndSwitchSpecified = true;
            }
        }

        /// <summary>
        /// Never assigned, so it is always null and the object as a whole reports no error.
        /// </summary>
        public string Error
        {
            get;
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;
                switch (columnName)
                {
                    case "ActuatorTypeId":
                        // Rejects a type that is missing, shorter than three characters, or
                        // contains "Unknown", and every other column passes.
                        if (string.IsNullOrEmpty(ActuatorTypeId) || ActuatorTypeId.Length < 3 ||
                            ActuatorTypeId.Contains("Unknown"))
                            result = "Please select an Actuator type";
                        break;
                }
                return result;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region private helper

        /// <summary>
        /// The Specified flag and the notification are set even when the sender is not the expected
        /// wrapper type.
        /// </summary>
        private void OnResistanceChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (sender is X1SeatTypeInt32 resistanceChanged)
            {
                ActuatorModel.resistance = (uint) resistanceChanged.ActualValue;
            }

            ActuatorModel.resistanceSpecified = true;
            OnPropertyChanged(nameof(Resistance));
        }

        private void OnCutoutCurrentChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (sender is X1SeatTypeInt32 currentChanged)
            {
                ActuatorModel.cutoutCurrent = (uint)currentChanged.ActualValue;
                // Keeps the float field equal to the integer value, for example 5 becomes 5.0.
                ActuatorModel.cutoutCurrentF32 = currentChanged.ActualValue;
            }

            ActuatorModel.cutoutCurrentSpecified = true;
            OnPropertyChanged(nameof(CutOutCurrent));
        }

        private void OnCutoutCurrentF32Changed(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (sender is X1SeatTypeF32 currentChanged)
            {
                ActuatorModel.cutoutCurrentF32 = currentChanged.ActualValue;
                // The uint cast drops the fraction, so 2.7 writes 2 to the integer field, and only
                // the float Specified flag is set.
                ActuatorModel.cutoutCurrent = (uint)currentChanged.ActualValue;
            }

            ActuatorModel.cutoutCurrentF32Specified = true;
            OnPropertyChanged(nameof(CutOutCurrentF32));
        }

        private void OnTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is X1SeatTypeEnum typeChanged)
            {
                ActuatorModel.logicalActuatorId = typeChanged.ActualValue;
            }

            ActuatorModel.logicalActuatorIdSpecified = true;
            OnPropertyChanged(nameof(Type));
        }

        /// <summary>
        /// CallerMemberName supplies the caller's name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged( [CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
