
/*
 * Holds only a binary parameter type, with no value or notification.
 */
namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    public class X1SeatTypeBin
    {
        public BinParameterType Paramtype { get; set; }

    }
}
