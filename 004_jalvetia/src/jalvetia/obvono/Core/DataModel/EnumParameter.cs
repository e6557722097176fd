/*
 * Enumerated setting whose actual, connect and pending write values are exposed as uint over the
 * base's object-typed values; its display name comes from its type. Clone runs the copy
 * constructor, GetValues copies values from another EnumParameter, and Refresh re-announces the
 * actual value.
 */
namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Enumerated setting: its value is one of the enumerator values of its type's enum definition.
    /// </summary>
    public class EnumParameter : BaseParameter
    {
        private EnumParameterType _enumParamTypeRef;

        /// <summary>
        /// Uses the type's name instead of the parameter's own text, and an empty string when no
        /// type is set.
        /// </summary>
        public override string ActLangDisplayName
        {
            get
            {
                return EnumParamTypeRef != null ? EnumParamTypeRef.ActLangDisplayName : "";
            }
        }

        public EnumParameter()
        {
            DataType = ParameterDataType.Enum;
            // Seeds the base with boxed uint zeros so the getters' casts to uint succeed from the
            // start.
            PendingWriteValue = 0;
            ActualValue = 0;
            ConnectValue = 0;
        }

        /// <summary>
        /// Copy-Constructor for clone-model
        /// </summary>
        /// <param name="oldParam">original object for cloning</param>
        public EnumParameter(EnumParameter oldParam) : base(oldParam)
        {
            PendingWriteValue = oldParam.PendingWriteValue;
            ConnectValue = oldParam.ConnectValue;
            ActualValue = oldParam.ActualValue;
            // The copy gets its own type object, which still shares the source's enum definition.
            EnumParamTypeRef = new EnumParameterType(oldParam.EnumParamTypeRef);
        }

        public new uint ActualValue
        {
            get => (uint)base.ActualValue;
            set
            {
                // uint.Equals(object) is true only for a boxed uint of the same value. So 5
                // against a stored boxed 5u returns early, while a null or another boxed type is
                // overwritten.
                if (value.Equals(base.ActualValue))
                {
                    return;
                }

                base.ActualValue = value;
            }
        }

        public new uint ConnectValue
        {
            get => (uint)base.ConnectValue;
            set
            {
                if (value.Equals(base.ConnectValue))
                {
                    return;
                }

                base.ConnectValue = value;
            }
        }

        public new uint PendingWriteValue
        {
            get => (uint)base.PendingWriteValue;
            set
            {
                if (value.Equals(base.PendingWriteValue))
                {
                    return;
                }

                base.PendingWriteValue = value;
            }
        }

        public EnumParameterType EnumParamTypeRef
        {
            get => _enumParamTypeRef;
            set
            {
                // A null value is always assigned and notified, even when the field is already
                // null.
                if (value != null && value.Equals(_enumParamTypeRef))
                {
                    return;
                }

                _enumParamTypeRef = value;
                OnPropertyChanged();
            }
        }

        public override BaseParameter Clone()
        {
            return new EnumParameter(this);
        }

        public override void Refresh()
        {
            OnPropertyChanged(nameof(ActualValue));
        }

        public override void GetValues(BaseParameter param)
        {
            var par = (EnumParameter)param;
            ActualValue = par.ActualValue;
            PendingWriteValue = par.PendingWriteValue;
            // As in the other parameters, the connect value takes the source's actual value.
            ConnectValue = par.ActualValue;
        }
    }
}
