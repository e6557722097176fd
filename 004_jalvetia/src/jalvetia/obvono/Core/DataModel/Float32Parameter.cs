/*
 * A float parameter whose assigned actual value, when a parameter type is set and the connection
 * is valid, passes through step-size and decimal-digit handling before it is stored. Minimum and
 * Maximum come from the type's absolute limits, narrowed by up to three referenced minimum and
 * maximum parameters. When the type or a reference property changes, the OnPropertyChanged
 * override subscribes to that reference's PropertyChanged and recomputes both limits. After that,
 * a change in a referenced parameter's ActualValue recomputes the matching limit.
 */
using System;
using Jalvetia.Obvono.Core.Utilities;
using JetBrains.Annotations;
using Jalvetia.Obvono.Core.Extensions.Parameter;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// represent's your Float32Parameter
    /// </summary>
    /// <seealso cref="BaseParameter" />
    public class Float32Parameter : BaseParameter
    {
        private float _minimum;
        private Float32ParameterType _float32ParamTypeRef;

        public override string ActLangDisplayName
        {
            get
            {
                // With no parameter type, the display name is an empty string.
                return Float32ParamTypeRef != null ? Float32ParamTypeRef.ActLangDisplayName : "";
            }
        }

        public float ActualValue
        {
            get
            {
                return (float)base.ActualValue;
            }
            set
            {
                // With no parameter type, the step is 0, and the division below is skipped.
                var stepSize = Float32ParamTypeRef?.StepSize ?? 0f;
                // Example: a type step of 0.5 passes 0.05 to CanActualValueChanged; a zero step
                // stays zero.
                if (Math.Abs(stepSize) > 0)
                {
                    /*
                     * At least 10 steps are to be allowed between an actual value and the next upper setpoint value
                     */
                    stepSize /= 10;
                }

                // Step and digit handling runs only when both a type and a valid connection exist.
                if (Float32ParamTypeRef != null && ConnectValid)
                {
                    // When CanActualValueChanged returns false, the assignment is dropped silently
                    // and no notification is raised.
                    if (!this.CanActualValueChanged(value, stepSize))
                    {
                        return;
                    }

                    var valueChanged = base.ActualValue?.Equals(value) == false;
                    value = this.GetStepSizedValue(value);

                    valueChanged &= base.ActualValue.Equals(value);

                    // What is stored is the step-sized value passed through ClipDigits with the
                    // type's Float32Kind, so it can differ from the assigned value.
                    base.ActualValue = value.ClipDigits(Float32ParamTypeRef.Float32Kind);
                    
                    if (valueChanged)
                    {
                        OnPropertyChanged(nameof(ActualValue));
                    }
                }
                else
                {
                    // Without a type or a valid connection, the value is stored exactly as given.
                    base.ActualValue = value;
                }
            }
        }

        public float ConnectValue
        {
            get
            {
                return (float) base.ConnectValue;
            }
            set
            {
                if (value.Equals(base.ConnectValue))
                {
                    return;
                }

                base.ConnectValue = value;
            }
        }

        public uint PendingWriteValue
        {
            get
            {
                // The value is stored in the base as an untyped value and unboxed as uint here.
                return (uint) base.PendingWriteValue;
            }
            set
            {
                if (base.PendingWriteValue != null && value.Equals((uint)base.PendingWriteValue))
                {
                    return;
                }

                base.PendingWriteValue = value;
            }
        }

        public Float32ParameterType Float32ParamTypeRef
        {
            get
            {
                return _float32ParamTypeRef;
            }
            set
            {
                // Assigning an equal, non-null type is ignored; assigning null always raises the
                // notification, which recomputes Minimum and Maximum.
                if (value != null && value.Equals(_float32ParamTypeRef))
                {
                    return;
                }
                _float32ParamTypeRef = value;
                OnPropertyChanged("Float32ParamTypeRef");
            }
        }
        
        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        public float Maximum
        {
            get
            {
                // The stored maximum is capped by the type's absolute maximum, or by int.MaxValue
                // when there is no type; for example, a stored 100 with AbsoluteMaximum 80 reads
                // as 80.
                return Math.Min(_maximum, Float32ParamTypeRef?.AbsoluteMaximum ?? int.MaxValue);
            }
            set
            {
                _maximum = value;
                OnPropertyChanged("Maximum");
            }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        public float Minimum
        {
            get
            {
                // This mirrors Maximum: with a stored 0 and AbsoluteMinimum -10, the getter
                // returns 0.
                return Math.Max(_minimum, Float32ParamTypeRef?.AbsoluteMinimum ?? int.MinValue);
            }
            set
            {
                _minimum = value;
                OnPropertyChanged("Minimum");
            }
        }

        /// <summary>
        /// Starts at float.MaxValue, so the type limit rules until a smaller value is assigned;
        /// _minimum has no initializer and starts at 0.
        /// </summary>
        private float _maximum = float.MaxValue;

        public Float32Parameter(Float32Parameter oldParam)
            : base(oldParam)
        {
            // The type reference is still null at this point, so the copied value is stored
            // without step or digit handling.
            ActualValue = oldParam.ActualValue;
            ConnectValue = oldParam.ConnectValue;
            // Setting the type raises a notification, which already recomputes the limits; the two
            // calls below then run the computation again.
            Float32ParamTypeRef = new Float32ParameterType(oldParam.Float32ParamTypeRef);
            GetMaxRangeValue();
            GetMinRangeValue();
        }

        private void MaxValueReferenceChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the referenced parameter's ActualValue moves the limit; other
            // property names are ignored.
            if (e.PropertyName == nameof(ActualValue))
            {
                GetMaxRangeValue();
            }
        }

        private void MinValueReferenceChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ActualValue))
            {
                GetMinRangeValue();
            }
        }

        /// <summary>
        /// Gets the minimum range value.
        /// </summary>
        private void GetMinRangeValue()
        {
            // Without a type, the floor starts at 0. Each referenced parameter can only raise it:
            // AbsoluteMinimum -10 with reference values 2 and 5 gives 5.
            var minValue = Float32ParamTypeRef != null ? Float32ParamTypeRef.AbsoluteMinimum : 0.0F;

            if (MinParRefReal_1 != null)
            {
                var param = MinParRefReal_1.AsType<Float32Parameter>();
                minValue = Math.Max(minValue, param.ActualValue);
            }
            if (MinParRefReal_2 != null)
            {
                var param = MinParRefReal_2.AsType<Float32Parameter>();
                minValue = Math.Max(minValue, param.ActualValue);
            }
            if (MinParRefReal_3 != null)
            {
                var param = MinParRefReal_3.AsType<Float32Parameter>();
                minValue = Math.Max(minValue, param.ActualValue);
            }

            Minimum = minValue;
        }

        /// <summary>
        /// Gets the maximum range value.
        /// </summary>
        private void GetMaxRangeValue()
        {
            //Computes the upper limit, that is needed.
            var maxValue = Float32ParamTypeRef != null ? Float32ParamTypeRef.AbsoluteMaximum : float.MaxValue;

            // Each referenced parameter can only lower the ceiling: AbsoluteMaximum 100 with
            // reference values 80 and 90 gives 80.
            if (MaxParRefReal_1 != null)
            {
                var param = MaxParRefReal_1.AsType<Float32Parameter>();
                maxValue = Math.Min(maxValue, param.ActualValue);
            }
            if (MaxParRefReal_2 != null)
            {
                var param = MaxParRefReal_2.AsType<Float32Parameter>();
                maxValue = Math.Min(maxValue, param.ActualValue);
            }
            if (MaxParRefReal_3 != null)
            {
                var param = MaxParRefReal_3.AsType<Float32Parameter>();
                maxValue = Math.Min(maxValue, param.ActualValue);
            }

            // The Maximum getter still caps this value with the type's absolute maximum.
            Maximum = maxValue;
        }

        public Float32Parameter()
        {
            // No type exists yet, so this zero is stored without step handling.
            ActualValue = 0.0f;
            PendingWriteValue = 0;
            ConnectValue = 0.0f;
            DataType = ParameterDataType.Float;
        }

        public override void GetValues(BaseParameter param)
        {
            // The connect value below is copied from the source's actual value, not from its
            // ConnectValue.
            var inParam = param.AsType<Float32Parameter>();
            ActualValue = inParam.ActualValue;
            PendingWriteValue = inParam.PendingWriteValue;
            ConnectValue = inParam.ActualValue;
        }

        public override BaseParameter Clone()
        {
            // The clone gets its own copy of the parameter type through the copy constructor.
            return new Float32Parameter(this);
        }

        public override void Refresh()
        {
            OnPropertyChanged(nameof(ActualValue));
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base notification is raised first; the limits are recomputed afterwards only for
            // the type and the six reference properties.
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(Float32ParamTypeRef) ||
                propertyName == nameof(MaxParRefReal_1) ||
                propertyName == nameof(MaxParRefReal_2) ||
                propertyName == nameof(MaxParRefReal_3) ||
                propertyName == nameof(MinParRefReal_1) ||
                propertyName == nameof(MinParRefReal_2) ||
                propertyName == nameof(MinParRefReal_3))
            {
                if (propertyName == nameof(MaxParRefReal_1) && MaxParRefReal_1 != null)
                {
                    // Removing the handler before adding it keeps repeated notifications for the
                    // same reference from attaching it twice; removing a handler that is not
                    // attached does nothing.
                    MaxParRefReal_1.PropertyChanged -= MaxValueReferenceChanged;
                    MaxParRefReal_1.PropertyChanged += MaxValueReferenceChanged;
                }

                if (propertyName == nameof(MaxParRefReal_2) && MaxParRefReal_2 != null)
                {
                    MaxParRefReal_2.PropertyChanged -= MaxValueReferenceChanged;
                    MaxParRefReal_2.PropertyChanged += MaxValueReferenceChanged;
                }

                if (propertyName == nameof(MaxParRefReal_3) && MaxParRefReal_3 != null)
                {
                    MaxParRefReal_3.PropertyChanged -= MaxValueReferenceChanged;
                    MaxParRefReal_3.PropertyChanged += MaxValueReferenceChanged;
                }

                if (propertyName == nameof(MinParRefReal_1) && MinParRefReal_1 != null)
                {
                    MinParRefReal_1.PropertyChanged -= MinValueReferenceChanged;
                    MinParRefReal_1.PropertyChanged += MinValueReferenceChanged;
                }

                if (propertyName == nameof(MinParRefReal_2) && MinParRefReal_2 != null)
                {
                    MinParRefReal_2.PropertyChanged -= MinValueReferenceChanged;
                    MinParRefReal_2.PropertyChanged += MinValueReferenceChanged;
                }

                if (propertyName == nameof(MinParRefReal_3) && MinParRefReal_3 != null)
                {
                    MinParRefReal_3.PropertyChanged -= MinValueReferenceChanged;
                    MinParRefReal_3.PropertyChanged += MinValueReferenceChanged;
                }

                // Both limits are recomputed whichever of these properties changed, the type
                // included.
                GetMaxRangeValue();
                GetMinRangeValue();
            }
        }
    }
}
