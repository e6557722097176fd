
/*
 * Extends Int32Parameter with IsSpecified and IsActive flags, both starting true and notifying
 * only on real change. It also adds read-only views of the referenced integer type's step size and
 * unit, and aliases for Minimum and Maximum. The copy constructor carries both flags over from its
 * source.
 */
namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    public class X1SeatTypeInt32 : Int32Parameter
    {
        public X1SeatTypeInt32(X1SeatTypeInt32 objectReference) : base(objectReference)
        {
            // A null source leaves both flags at their default of true.
            if (objectReference != null)
            {
                IsActive = objectReference.IsActive;
                IsSpecified = objectReference.IsSpecified;
            }
        }

        public X1SeatTypeInt32()
        {
        }

        public int AbsoluteMaximum
        {
            get { return  Maximum; }
        }

        public int AbsoluteMinimum
        {
            get { return Minimum; }
        }

        private bool _isSpecified = true;
        public bool IsSpecified { get => _isSpecified;
            set
            {
                if(_isSpecified != value)
                {
                    _isSpecified = value;
                    OnPropertyChanged("IsSpecified");
                }
            }
        }

        public int StepSize {
            get
            {
                var int32ParameterType = Int32ParamTypeRef;
                // Reads 0 when no type is referenced. Types built by MetaTypeFactory's integer
                // import have a step of 0 replaced by 1.
                return int32ParameterType != null ? int32ParameterType.StepSize : 0;
            }
        }

        public uint Unit
        {
            get
            {
                var int32ParameterType = Int32ParamTypeRef;
                // Reads 0 when no integer type is referenced.
                return int32ParameterType != null ? int32ParameterType.Unit : 0;
            }
        }

        private bool _isActive = true;
        public bool IsActive
        {
            get => _isActive;
            set
            {
                if(_isActive != value)
                {
                    _isActive = value;
                    OnPropertyChanged("IsActive");
                }
            }
        }

    }
}
