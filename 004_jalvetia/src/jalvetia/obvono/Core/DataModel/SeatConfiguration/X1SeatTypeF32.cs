
/*
 * Adds to Float32Parameter a read-only Unit taken from the referenced float type, and an IsActive
 * flag that starts false and notifies only on real change.
 */
namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    /// Specialization for <see cref="Float32Parameter"/>
    /// </summary>
    public class X1SeatTypeF32 : Float32Parameter
    {
        public X1SeatTypeF32(X1SeatTypeF32 objectReference) : base(objectReference)
        { }

        public X1SeatTypeF32()
        { }

        public uint Unit
        {
            get
            {
                var float32ParameterType = Float32ParamTypeRef;
                // Reads 0 when no float type is referenced.
                return float32ParameterType != null ? float32ParameterType.Unit : 0;
            }
        }

        private bool _isActive;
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
