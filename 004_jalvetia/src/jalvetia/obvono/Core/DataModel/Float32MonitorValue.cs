/*
 * Wraps the base class's untyped actual value as a float, and adds a connect value and a reference
 * to a Float32MonitorType; each setter returns early when the new value equals the current one.
 * Clone goes through the copy constructor, which builds a fresh Float32MonitorType, and GetValues
 * pulls the values of another instance into this one.
 */
using Jalvetia.Obvono.Core.Utilities;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// represent's your Float32MonitorValue
    /// </summary>
    /// <seealso cref="BaseMonitorValue" />
    public class Float32MonitorValue : BaseMonitorValue
    {
        private Float32MonitorType _float32ParamTypeRef;
        private float _connectValue;

        /// <summary>
        /// The getter unboxes base.ActualValue, so a float must already be stored there; the
        /// default constructor stores 0.0f so that it can be read.
        /// </summary>
        public float ActualValue
        {
            get
            {
                return (float)base.ActualValue;

            }
            set
            {
                // The null check keeps the first assignment from unboxing an empty base value.
                if (base.ActualValue != null && value.Equals((float)base.ActualValue))
                {
                    return;
                }
                base.ActualValue = value;
            }
        }

        public float ConnectValue
        {
            get
            {
                return _connectValue;
            }
            set
            {
                // Change notification is raised only when the stored connect value really changes.
                if (value.Equals(_connectValue))
                {
                    return;
                }
                _connectValue = value;
                OnPropertyChanged("ConnectValue");
            }
        }

        public Float32MonitorType Float32ParamTypeRef
        {
            get
            {
                return _float32ParamTypeRef;
            }
            set
            {
                if (value.Equals(_float32ParamTypeRef))
                {
                    return;
                }
                _float32ParamTypeRef = value;
                OnPropertyChanged("Float32ParamTypeRef");
            }
        }

        /// <summary>
        /// oldParam is dereferenced, so it must not be null; the type reference is rebuilt through
        /// Float32MonitorType's copy constructor instead of being shared with the source.
        /// </summary>
        public Float32MonitorValue(Float32MonitorValue oldParam)
            : base((BaseMonitorValue)oldParam)
        {
            ActualValue = oldParam.ActualValue;
            ConnectValue = oldParam.ConnectValue;
            PendingWriteValue = oldParam.PendingWriteValue;
            Float32ParamTypeRef = new Float32MonitorType(oldParam.Float32ParamTypeRef);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Float32MonitorValue" /> class.
        /// </summary>
        public Float32MonitorValue()
        {
            ActualValue = 0.0f;
        }

        /// <summary>
        /// Gets the values from another compatible instance.
        /// </summary>
        /// <param name="param">The param.</param>
        public override void GetValues(BaseParameter param)
        {
            // The direct cast throws InvalidCastException when param is a different parameter
            // class.
            var inParam = (Float32MonitorValue)param;
            ActualValue = inParam.ActualValue;
            PendingWriteValue = inParam.PendingWriteValue;
            // The connect value is taken from the source's actual value, not from its
            // ConnectValue.
            ConnectValue = inParam.ActualValue;
        }

        /// <summary>
        /// Clone the instance of this class
        /// </summary>
        /// <returns></returns>
        public override BaseParameter Clone()
        {
            return new Float32MonitorValue(this);
        }

        /// <summary>
        /// Refreshes the data of this instnace.
        /// </summary>
        public override void Refresh()
        {
            // Raises a notification for ActualValue without changing it, so listeners read it
            // again.
            OnPropertyChanged(nameof(ActualValue));
        }
    }
}
