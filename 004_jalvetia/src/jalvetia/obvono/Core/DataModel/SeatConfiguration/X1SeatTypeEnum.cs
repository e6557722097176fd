using System.Linq;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    /// Enum parameter that can also be set by display name.
    /// </summary>
    public class X1SeatTypeEnum : EnumParameter
    {
        public X1SeatTypeEnum(X1SeatTypeEnum objectReference) : base(objectReference)
        {
        }

        public X1SeatTypeEnum() {}

        public string ActualSelection
        {
            get
            {
                var enumParameterType = EnumParamTypeRef;
                if (enumParameterType != null)
                    return enumParameterType.EnumDispTypeRef.FindDisplayNameByEnumType(ActualValue);

                // Shown when no type is attached.
                return "  ";
            }
            set
            {
                if (this.ActualSelection != value)
                {
                    var data = EnumParamTypeRef;
                    if (data != null)
                    {
                        // The value is set to the position of the name in the visible list. It is
                        // filtered when a display-name filter is active. A name that is not found
                        // gives IndexOf -1, which casts to uint.MaxValue.
                        if (data.EnumDispTypeRef.HasDisplayNameFilter)
                        {
                            this.ActualValue =
                                (uint)
                                    (data.EnumDispTypeRef.FilteredDisplayNames.ToList()
                                        .IndexOf(value));
                        }
                        else
                        {
                            this.ActualValue =
                                (uint)(data.EnumDispTypeRef.DisplayNames.ToList().IndexOf(value));
                        }
                    }
                    // Raised even when no type is attached and ActualValue does not change.
                    OnPropertyChanged("ActualSelection");
                }
            }
        }

    }
}
