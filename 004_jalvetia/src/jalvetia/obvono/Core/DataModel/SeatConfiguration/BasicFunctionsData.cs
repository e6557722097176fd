/*
 * Wraps a BasicSeatFunction model so its values can be edited. The flag and text properties read
 * and write model fields directly, and each setter also sets the matching "Specified" flag. The
 * four numeric properties build an X1SeatTypeInt32 wrapper the first time they are read and cache
 * it in a field. Each wrapper is subscribed to a handler that writes its ActualValue back into the
 * model as a uint and marks that field specified. BasicFunctionModel must be assigned before the
 * properties are used, since the getters read it without a null check.
 */
using System;
using System.ComponentModel;
using System.Linq;
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    /// The data source for Basic function type used within seat configuration
    /// </summary>
    public class BasicFunctionsData
    {
        #region private fields

        /// <summary>
        /// The cached wrappers are null until the matching getter first runs. The setters write
        /// only the model and leave these wrappers unchanged, so a wrapper already handed out keeps
        /// its old ActualValue after a set.
        /// </summary>
        private X1SeatTypeInt32 _acceleration;
        private X1SeatTypeInt32 _deceleration;
        private X1SeatTypeInt32 _maxSpeed;
        private X1SeatTypeInt32 _timeout;

        #endregion

        #region Public properties

        /// <summary>
        /// Callers outside this class and its subclasses can assign the model but cannot read it
        /// back.
        /// </summary>
        public BasicSeatFunction BasicFunctionModel { protected get; set; }

        /// <summary>
        /// Get the readable actuator name
        /// </summary>
        public string ActuatorName
        {
            get
            {
                return DataModelHelper.LookupEnumValue(BasicFunctionModel.ActuatorRefType, BasicFunctionModel.referencedActuatorId);
            }
        }

        /// <summary>
        /// Get the checkbox value if the basic function is custom or not
        /// </summary>
        public bool IsCustomFunction
        {
            get
            {
                // FirstOrDefault returns 0 when no key matches, so 0 means "not custom". For
                // example, with keys {5, 9} a function id of 9 matches 9 and gives true, while an
                // id of 4 gives 0 and false. A key of 0 in the table would also read as false.
                var functions = Dependencies.BasicCustomSeatFunctionIds.Keys;
                var matched = functions.FirstOrDefault((uint functionId) => functionId == BasicFunctionModel.common.functionId);
                return matched != 0;
            }
        }

        /// <summary>
        /// Get the readable acceleration
        /// </summary>
        public X1SeatTypeInt32 Acceleration
        {
            get
            {
                // The cached wrapper is returned on every later read, so the PropertyChanged
                // subscription below happens only once per wrapper.
                if (_acceleration != null) return _acceleration;
                _acceleration = new X1SeatTypeInt32
                {
                    ActualValue = (int)BasicFunctionModel.acceleration,
                    Int32ParamTypeRef = BasicFunctionModel.AccelerationType,
                };
                var int32ParamTypeRef = _acceleration.Int32ParamTypeRef;
                if (int32ParamTypeRef != null)
                {
                    // A step size of 0 is replaced with 1, and any other value is kept. For
                    // example, 0 becomes 1 and 5 stays 5.
                    int32ParamTypeRef.StepSize = int32ParamTypeRef.StepSize == 0 ? 1 : int32ParamTypeRef.StepSize;
                }

                _acceleration.PropertyChanged += AccelerationOnPropertyChanged;
                return _acceleration;
            }
            set
            {
                // The value is only copied into the model. A null value throws on ActualValue
                // after the flag has already been set.
                BasicFunctionModel.accelerationSpecified = true;
                BasicFunctionModel.acceleration = (uint)value.ActualValue;
            }
        }


        /// <summary>
        /// Get the readable deceleration
        /// </summary>
        public X1SeatTypeInt32 Deceleration
        {
            get
            {
                // Built the same way as Acceleration: created once, step size forced to at least
                // 1, and subscribed to its own handler.
                if (_deceleration != null) return _deceleration;
                _deceleration = new X1SeatTypeInt32
                {
                    ActualValue = (int)BasicFunctionModel.deceleration,
                    Int32ParamTypeRef = BasicFunctionModel.DecelerationType,
                };
                var int32ParamTypeRef = _deceleration.Int32ParamTypeRef;
                if (int32ParamTypeRef != null)
                {
                    int32ParamTypeRef.StepSize = int32ParamTypeRef.StepSize == 0 ? 1 : int32ParamTypeRef.StepSize;
                }

                _deceleration.PropertyChanged += DecelerationOnPropertyChanged;
                return _deceleration;
            }
            set
            {
                BasicFunctionModel.decelerationSpecified = true;
                BasicFunctionModel.deceleration = (uint)value.ActualValue;
            }
        }

        /// <summary>
        /// Get the readable max speed
        /// </summary>
        public X1SeatTypeInt32 MaxSpeed
        {
            get
            {
                // Built the same way as Acceleration, but backed by the maxSpeed field and
                // MaxSpeedType.
                if (_maxSpeed != null) return _maxSpeed;
                _maxSpeed = new X1SeatTypeInt32
                {
                    ActualValue = (int)BasicFunctionModel.maxSpeed,
                    Int32ParamTypeRef = BasicFunctionModel.MaxSpeedType,
                };
                var int32ParamTypeRef = _maxSpeed.Int32ParamTypeRef;
                if (int32ParamTypeRef != null)
                {
                    int32ParamTypeRef.StepSize = int32ParamTypeRef.StepSize == 0 ? 1 : int32ParamTypeRef.StepSize;
                }

                _maxSpeed.PropertyChanged += MaxSpeedOnPropertyChanged;
                return _maxSpeed;
            }
            set
            {
                BasicFunctionModel.maxSpeedSpecified = true;
                BasicFunctionModel.maxSpeed = (uint)value.ActualValue;
            }
        }

        /// <summary>
        /// Get the readable timeout
        /// </summary>
        public X1SeatTypeInt32 Timeout
        {
            get
            {
                if (_timeout != null) return _timeout;
                // Unlike the other three numbers, the timeout and its type are stored under the
                // model's common section.
                _timeout = new X1SeatTypeInt32
                {
                    ActualValue = (int)BasicFunctionModel.common.timeout,
                    Int32ParamTypeRef = BasicFunctionModel.common.TimeoutType,
                };
                var int32ParamTypeRef = _timeout.Int32ParamTypeRef;
                if (int32ParamTypeRef != null)
                {
                    int32ParamTypeRef.StepSize = int32ParamTypeRef.StepSize == 0 ? 1 : int32ParamTypeRef.StepSize;
                }

                _timeout.PropertyChanged += TimeoutOnPropertyChanged;
                return _timeout;
            }
            set
            {
                BasicFunctionModel.common.timeoutSpecified = true;
                BasicFunctionModel.common.timeout = (uint)value.ActualValue;
            }
        }

        /// <summary>
        /// Gets the readable type of basic function
        /// </summary>
        public string Type
        {
            get
            {
                var readableType = string.Empty;
                // A non-empty user text takes priority. Otherwise the standard name is looked up
                // by function id. If the id has no entry, the result is whatever TryGetValue
                // leaves in the out variable, not the empty string set above.
                if (string.IsNullOrEmpty(BasicFunctionModel.common.userText))
                {
                    Dependencies.BasicSeatFunctionIds.TryGetValue(BasicFunctionModel.common.functionId, out readableType);
                }
                else
                {
                    readableType = BasicFunctionModel.common.userText;
                }
                return readableType;
            }
            set
            {
                // The standard name is looked up here so it can be compared with the entered
                // value.
                Dependencies.BasicSeatFunctionIds.TryGetValue(BasicFunctionModel.common.functionId, out var readableOrigValue);
                // A null value throws here. The user text is stored only when it differs from the
                // standard name, and it is cleared when the standard name is entered again.
                if (!value.Equals(readableOrigValue))
                {
                    BasicFunctionModel.common.userText = value;
                }
                else
                {
                    BasicFunctionModel.common.userText = null;
                }
            }
        }

        /// <summary>
        /// Hide the basic function in seat
        /// </summary>
        public bool HideInSeat
        {
            get
            {
                // Returns the model value even if hideInSeatSpecified was never set.
                return BasicFunctionModel.common.hideInSeat;
            }
            set
            {
                // The flag is set after the value on every write, even when the value has not
                // changed.
                BasicFunctionModel.common.hideInSeat = value;
                BasicFunctionModel.common.hideInSeatSpecified = true;
            }
        }

        /// <summary>
        /// Show the basic function in Aux
        /// </summary>
        public bool ShowInAux
        {
            get
            {
                return BasicFunctionModel.common.showInAux;
            }
            set
            {
                BasicFunctionModel.common.showInAux = value;
                BasicFunctionModel.common.showInAuxSpecified = true;
            }
        }

        /// <summary>
        /// Get the readable latched
        /// </summary>
        public bool Latched
        {
            get
            {
                // Latched, HideInSeat and ShowInAux all live under common, while PolarityInverted
                // is stored on the function model itself.
                return BasicFunctionModel.common.latched;
            }
            set
            {
                BasicFunctionModel.common.latched = value;
                BasicFunctionModel.common.latchedSpecified = true;
            }
        }

        /// <summary>
        /// Get the readable polarity inverted
        /// </summary>
        public bool PolarityInverted
        {
            get
            {
                return BasicFunctionModel.inverted;
            }
            set
            {
                // The setter writes the model's inverted field, so reading PolarityInverted back
                // returns exactly what was stored.
                BasicFunctionModel.inverted = value;
                BasicFunctionModel.invertedSpecified = true;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The value is copied only when the sender is an X1SeatTypeInt32. The specified flag is
        /// set for any change notification, whatever the sender or property name, because the event
        /// arguments are not inspected.
        /// </summary>
        private void DecelerationOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is X1SeatTypeInt32 x1SeatTypeInt32Sender)
            {
                BasicFunctionModel.deceleration = (uint)x1SeatTypeInt32Sender.ActualValue;
            }
            BasicFunctionModel.decelerationSpecified = true;
        }
        /// <summary>
        /// Same pattern as the deceleration handler, applied to maxSpeed.
        /// </summary>
        private void MaxSpeedOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is X1SeatTypeInt32 x1SeatTypeInt32Sender)
            {
                BasicFunctionModel.maxSpeed = (uint)x1SeatTypeInt32Sender.ActualValue;
            }
            BasicFunctionModel.maxSpeedSpecified = true;
        }
        /// <summary>
        /// Writes back into the common section, matching where the Timeout getter reads its value.
        /// </summary>
        private void TimeoutOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is X1SeatTypeInt32 x1SeatTypeInt32Sender)
            {
                BasicFunctionModel.common.timeout = (uint)x1SeatTypeInt32Sender.ActualValue;
            }
            BasicFunctionModel.common.timeoutSpecified = true;
        }
        /// <summary>
        /// Subscribed only by the Acceleration getter, so it runs only after that getter has
        /// created the wrapper at least once.
        /// </summary>
        private void AccelerationOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is X1SeatTypeInt32 x1SeatTypeInt32Sender)
            {
                BasicFunctionModel.acceleration = (uint)x1SeatTypeInt32Sender.ActualValue;
            }
            BasicFunctionModel.accelerationSpecified = true;
        }

        #endregion

    }
}
