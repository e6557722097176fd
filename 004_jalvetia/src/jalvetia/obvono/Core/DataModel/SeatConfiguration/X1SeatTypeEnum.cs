using System;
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
                    // The value is set to the value of the entry with that name in the visible
                    // list. It is filtered when a display-name filter is active. A name that is
                    // not in the list, or a type without names, is refused.
                    var names = data == null ? new string[0] : data.EnumDispTypeRef.HasDisplayNameFilter ? data.EnumDispTypeRef.FilteredDisplayNames : data.EnumDispTypeRef.DisplayNames;
                    int index = names.ToList().IndexOf(value);
                    if (index < 0)
                    {
                        throw new ArgumentException(string.Format("'{0}' is no entry of the type [{1}].", value, string.Join(", ", names)));
                    }
                    this.ActualValue = data.EnumDispTypeRef.HasDisplayNameFilter ? data.EnumDispTypeRef.FilteredEnumeratorValues[index] : data.EnumDispTypeRef.EnumeratorValues[index];
                    OnPropertyChanged("ActualSelection");
                }
            }
        }

    }
}
