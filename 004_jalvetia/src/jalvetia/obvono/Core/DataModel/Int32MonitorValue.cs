namespace Jalvetia.Obvono.Core.DataModel
{
    public class Int32MonitorValue : BaseMonitorValue
    {
        private int _connectValue;
        private Int32MonitorType _int32ParamTypeRef;

        public int ActualValue
        {
            // The cast throws if the base value is null, so the constructor sets it to zero first.
            get => (int)base.ActualValue;
            set
            {
                object oldVal = base.ActualValue;
                // A null old value is never equal, so the first assignment always goes through to
                // the base setter.
                if (oldVal != null && value.Equals((int)oldVal)) return;
                base.ActualValue = value;
            }
        }

        public int ConnectValue
        {
            get => _connectValue;
            set
            {
                if (value.Equals(_connectValue)) return;
                _connectValue = value;
                OnPropertyChanged();
            }
        }

        public Int32MonitorType Int32ParamTypeRef
        {
            get => _int32ParamTypeRef;
            set
            {
                // Throws on a null value because Equals is called on it; assigning null is not
                // supported here.
                if (value.Equals(_int32ParamTypeRef)) return;
                _int32ParamTypeRef = value;
                OnPropertyChanged();
            }
        }

        public Int32MonitorValue()
        {
            ActualValue = 0;
        }

        /// <summary>
        /// Copy-Constructor for clone-model
        /// </summary>
        /// <param name="oldParam">original object for cloning</param>
        public Int32MonitorValue(Int32MonitorValue oldParam) : base(oldParam)
        {
            PendingWriteValue = oldParam.PendingWriteValue;
            ConnectValue = oldParam.ConnectValue;
            ActualValue = oldParam.ActualValue;
            // The type is copied into a new instance so the clone does not share it with the
            // original.
            Int32ParamTypeRef = new Int32MonitorType(oldParam.Int32ParamTypeRef);
        }

        public override void GetValues(BaseParameter param)
        {
            Int32MonitorValue par = (Int32MonitorValue)param;
            ActualValue = par.ActualValue;
            PendingWriteValue = par.PendingWriteValue;
            // The connect value takes the source's actual value, not its connect value.
            ConnectValue = par.ActualValue;//is correct because in the edit model the value is identical in X1Comm
        }

        /// <summary>
        /// The clone function, which makes a copy of me
        /// </summary>
        /// <returns></returns>
        public override BaseParameter Clone()
        {
            return new Int32MonitorValue(this);
        }

        public override void Refresh()
        {
            //actual value is the only value that is displayed and therefore can only def. be outdated
            OnPropertyChanged(nameof(ActualValue));
        }
    }
}
