/*
 * Holds one integer device parameter with its actual, pending-write and connect values. It keeps
 * an effective Minimum and Maximum that combine the bounds of its Int32ParameterType with the
 * actual values of up to three lower-bound and three upper-bound reference parameters. The
 * OnPropertyChanged override drives this: when the type or a reference slot changes, it recomputes
 * both bounds and subscribes to the new reference. Later ActualValue changes of that reference
 * then recompute the matching bound through MaxValueReferenceChanged or MinValueReferenceChanged.
 * Incoming actual values are step-sized against the type only while ConnectValid is true.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Jalvetia.Obvono.Core.Extensions.Parameter;

namespace Jalvetia.Obvono.Core.DataModel
{
    public class Int32Parameter : BaseParameter
    {
        /// <summary>
        /// Upper bound written by GetMaxRangeValue or by callers; it starts at the widest value, so
        /// until it is set only the type's AbsoluteMaximum limits Maximum.
        /// </summary>
        private int _maximum = Int32.MaxValue;

        /// <summary>
        /// Defaults to 0, so with no type and no references Minimum reads 0 rather than
        /// Int32.MinValue.
        /// </summary>
        private int _minimum;

        private Int32ParameterType _int32ParamTypeRef;

        public override string ActLangDisplayName
        {
            get
            {
                // Empty string when no type is attached; otherwise the type's own display name.
                if (Int32ParamTypeRef == null)
                {
                    return "";
                }

                return Int32ParamTypeRef.ActLangDisplayName;
            }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public Int32Parameter()
        {
            DataType = ParameterDataType.Int32;
            // All three values are seeded with boxed zeros because the int getters cast the base
            // values, and casting a null base value would throw.
            PendingWriteValue = 0;
            ActualValue = 0;
            ConnectValue = 0;

        }

        /// <summary>
        /// Copy-Constructor for clone-model
        /// </summary>
        /// <param name="oldParam">original object for cloning</param>
        public Int32Parameter(Int32Parameter oldParam) : base(oldParam)
        {
            PendingWriteValue = oldParam.PendingWriteValue;
            ConnectValue = oldParam.ConnectValue;
            ActualValue = oldParam.ActualValue;
            // The type is copied into a new instance rather than shared, so later edits to the
            // clone's limits leave the original's type alone.
            Int32ParamTypeRef = new Int32ParameterType(oldParam.Int32ParamTypeRef);
            // Recompute both bounds from the copied type and the current reference slots.
            GetMaxRangeValue();
            GetMinRangeValue();
        }

        public int ActualValue
        {
            get => (int) base.ActualValue;
            set
            {
                // int.Equals(object) is true only for a boxed int of the same value, so a null
                // stored value never returns early here.
                if (value.Equals(base.ActualValue))
                {
                    return;
                }

                // While not connected, the value is stored exactly as given, with no step-sizing
                // and no notification from this setter.
                if (!ConnectValid)
                {
                    base.ActualValue = value;
                    return;
                }

                bool rVal = true;
                if (Int32ParamTypeRef != null)
                {
                    // Snap the value through the GetStepSizedValue extension using this
                    // parameter's type.
                    value = this.GetStepSizedValue(value);
                }

                // rVal ends true only when the adjusted value equals what is already stored. For
                // example, stored 10 with incoming 11 that step-sizing turns into 10: the store
                // changes nothing, and the notification below makes bound views re-read 10 instead
                // of keeping 11. A null stored value gives false.
                if (base.ActualValue != null)
                {
                    rVal = base.ActualValue.Equals(value) && rVal;
                }
                else
                {
                    rVal = false;
                }

                base.ActualValue = value;

                // When the stored value does change, this setter raises nothing itself.
                if (rVal)
                {
                    OnPropertyChanged();
                }

            }
        }

        public int ConnectValue
        {
            get => (int) base.ConnectValue;
            set
            {
                // Same early return as ActualValue, but with no step-sizing and no notification
                // from this setter.
                if (value.Equals(base.ConnectValue))
                {
                    return;
                }

                base.ConnectValue = value;
            }
        }

        public Int32ParameterType Int32ParamTypeRef
        {
            get => _int32ParamTypeRef;
            set
            {
                // A null assignment always passes this check, so setting null again still raises a
                // notification; an equal non-null value is ignored.
                if (value != null && value.Equals(_int32ParamTypeRef))
                {
                    return;
                }

                _int32ParamTypeRef = value;
                // This notification goes through the override below, which recomputes both bounds
                // only when the new type is not null.
                OnPropertyChanged();
            }
        }

        public int PendingWriteValue
        {
            get => (int) base.PendingWriteValue;
            set
            {
                if (value.Equals(base.PendingWriteValue))
                    return;
                base.PendingWriteValue = value;
            }
        }

        public int Maximum
        {
            // The effective upper bound is the lower of the stored value and the type's
            // AbsoluteMaximum. For example, stored 500 with a type maximum of 100 reads 100;
            // without a type, only the stored value counts.
            get => Math.Min(_maximum, Int32ParamTypeRef?.AbsoluteMaximum ?? Int32.MaxValue);
            set
            {
                // There is no equality check, so every assignment raises a notification, including
                // each recompute by GetMaxRangeValue.
                _maximum = value;
                OnPropertyChanged();
            }
        }

        public int Minimum
        {
            // The effective lower bound is the higher of the stored value and the type's
            // AbsoluteMinimum. For example, stored 0 with a type minimum of -50 reads 0.
            get => Math.Max(_minimum, Int32ParamTypeRef?.AbsoluteMinimum ?? Int32.MinValue);
            set
            {
                _minimum = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The clone function, which makes a copy of me
        /// </summary>
        /// <returns></returns>
        public override BaseParameter Clone()
        {
            return new Int32Parameter(this);
        }

        public override void Refresh()
        {
            //because the actual value is the only value that is displayed this has the be a valid method
            OnPropertyChanged(nameof(ActualValue));
        }

        /// <summary>
        /// Attached to the MaxParRefReal slots; only an ActualValue change of the referenced
        /// parameter moves this bound, and other property changes are ignored.
        /// </summary>
        private void MaxValueReferenceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ActualValue))
            {
                GetMaxRangeValue();
            }
        }

        private void MinValueReferenceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ActualValue))
            {
                GetMinRangeValue();
            }
        }

        /// <summary>
        /// Start from the type's AbsoluteMinimum (0 without a type) and raise it to the largest
        /// actual value among the set MinParRefReal slots. For example, a type minimum of -50 with
        /// references at 10 and 5 gives 10. Each reference is read as an Int32Parameter through
        /// AsType.
        /// </summary>
        private void GetMinRangeValue()
        {
            int minValue = Int32ParamTypeRef != null ? Int32ParamTypeRef.AbsoluteMinimum : 0;// during first onPropertyChanged event param type is null because not set yet
            if (MinParRefReal_1 != null)
            {
                minValue = Math.Max(minValue, MinParRefReal_1.AsType<Int32Parameter>().ActualValue);
            }
            if (MinParRefReal_2 != null)
            {
                minValue = Math.Max(minValue, MinParRefReal_2.AsType<Int32Parameter>().ActualValue);
            }
            if (MinParRefReal_3 != null)
            {
                minValue = Math.Max(minValue, MinParRefReal_3.AsType<Int32Parameter>().ActualValue);
            }
            // The Minimum setter stores this value and notifies; its getter applies the type's
            // minimum once more.
            Minimum = minValue;
        }

        /// <summary>
        /// Mirror of GetMinRangeValue: start from the type's AbsoluteMaximum (Int32.MaxValue
        /// without a type) and lower it to the smallest actual value among the set MaxParRefReal
        /// slots. For example, a type maximum of 100 with a reference at 40 gives 40.
        /// </summary>
        private void GetMaxRangeValue()
        {
            int maxValue = Int32ParamTypeRef != null ? Int32ParamTypeRef.AbsoluteMaximum : Int32.MaxValue;// during first onPropertyChanged event param type is null because not set yet
            if (MaxParRefReal_1 != null)
            {
                maxValue = Math.Min(maxValue, MaxParRefReal_1.AsType<Int32Parameter>().ActualValue);
            }
            if (MaxParRefReal_2 != null)
            {
                maxValue = Math.Min(maxValue, MaxParRefReal_2.AsType<Int32Parameter>().ActualValue);
            }
            if (MaxParRefReal_3 != null)
            {
                maxValue = Math.Min(maxValue, MaxParRefReal_3.AsType<Int32Parameter>().ActualValue);
            }
            Maximum = maxValue;
        }

        public override void GetValues(BaseParameter param)
        {
            Int32Parameter par = param.AsType<Int32Parameter>();
            // ActualValue is copied first and passes through the step-sizing setter; ConnectValue
            // then takes the source's actual value, not its connect value.
            ActualValue = par.ActualValue;
            PendingWriteValue = par.PendingWriteValue;
            ConnectValue = par.ActualValue;//is correct because in the edit model the value is identical in X1Comm
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The base notification is raised first, so listeners see the change before the bounds
            // are recomputed.
            base.OnPropertyChanged(propertyName);

            // && binds tighter than ||, so the non-null check applies only to a type change, while
            // any change of a reference slot, including to null, recomputes. Maximum and Minimum
            // are not in this list, so their notifications during a recompute do not loop back
            // here.
            if (Int32ParamTypeRef != null && propertyName == nameof(Int32ParamTypeRef)
             || propertyName == nameof(MaxParRefReal_1)
             || propertyName == nameof(MaxParRefReal_2)
             || propertyName == nameof(MaxParRefReal_3)
             || propertyName == nameof(MinParRefReal_1)
             || propertyName == nameof(MinParRefReal_2)
             || propertyName == nameof(MinParRefReal_3)
                )
            {
                GetMaxRangeValue();
                GetMinRangeValue();

                // Only the slot that just changed is resubscribed; removing the handler first
                // keeps a single subscription when the same reference is assigned again.
                if (propertyName == nameof(MaxParRefReal_1) && MaxParRefReal_1 != null)
                {
                    MaxParRefReal_1.PropertyChanged -= MaxValueReferenceChanged;//make sure it's not double, if not changed then keep old subscription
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
                    MinParRefReal_1.PropertyChanged -= MinValueReferenceChanged;//make sure it's not double, if not changed then keep old subscription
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
            }
        }
    }
}
