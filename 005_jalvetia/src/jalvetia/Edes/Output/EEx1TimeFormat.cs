/*
 * Time display format as uint: 0 for 12-hour, 1 for 24-hour.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EEx1TimeFormat : uint
    {
        EE_12H = 0U,
        EE_24H = 1U
    }
}
