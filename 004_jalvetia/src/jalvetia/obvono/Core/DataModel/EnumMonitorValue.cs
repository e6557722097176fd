/*
 * Enumerated monitor value with unsigned actual and connect values and a reference to its monitor
 * type, whose enum definition supplies the display names. Clone and the copy constructor build an
 * object with its own type copy. GetValues takes over another instance's values, and Refresh
 * re-announces the actual value.
 */
namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Enumerated monitor value, shaped like Int32MonitorValue with unsigned values.
    /// </summary>
    public class EnumMonitorValue : BaseMonitorValue
    {
        private uint _connectValue;
        private EnumMonitorType _enumParamTypeRef;

        public new uint ActualValue
        {
            get => (uint)base.ActualValue;
            set
            {
                object oldVal = base.ActualValue;
                // The base stores the value as an object, so it is unboxed only when present; an
                // unchanged value returns early without writing to the base.
                if (oldVal != null && value.Equals((uint)oldVal)) return;
                base.ActualValue = value;
            }
        }

        /// <summary>
        /// Kept in its own field rather than in the base, and notifies only when the value changes.
        /// </summary>
        public new uint ConnectValue
        {
            get => _connectValue;
            set
            {
                if (value.Equals(_connectValue)) return;
                _connectValue = value;
                OnPropertyChanged();
            }
        }

        public EnumMonitorType EnumParamTypeRef
        {
            get => _enumParamTypeRef;
            set
            {
                if (value.Equals(_enumParamTypeRef)) return;
                _enumParamTypeRef = value;
                OnPropertyChanged();
            }
        }

        public EnumMonitorValue()
        {
            ActualValue = 0;
        }

        /// <summary>
        /// Copy-Constructor for clone-model
        /// </summary>
        /// <param name="oldParam">original object for cloning</param>
        public EnumMonitorValue(EnumMonitorValue oldParam) : base(oldParam)
        {
            PendingWriteValue = oldParam.PendingWriteValue;
            ConnectValue = oldParam.ConnectValue;
            ActualValue = oldParam.ActualValue;
            // Each copy gets a fresh type object, though it still shares the source's enum
            // definition.
            EnumParamTypeRef = new EnumMonitorType(oldParam.EnumParamTypeRef);
        }

        public override void GetValues(BaseParameter param)
        {
            EnumMonitorValue par = (EnumMonitorValue)param;
            ActualValue = par.ActualValue;
            PendingWriteValue = par.PendingWriteValue;
            // The connect value takes the source's actual value, not its connect value.
            ConnectValue = par.ActualValue;
        }

        public override BaseParameter Clone()
        {
            return new EnumMonitorValue(this);
        }

        public override void Refresh()
        {
            OnPropertyChanged(nameof(ActualValue));
        }
    }
}
