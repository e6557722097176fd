/*
 * Lists change categories Parameter, Configuration and SeatPreset, numbered 0 to 2.
 */
namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    public enum ChangeTypes
    {
        Parameter,
        Configuration,
        SeatPreset
    }
}
