/*
 * Lists configuration categories Seat, MIO, IR and Photoalbum, numbered 0 to 3.
 */
namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    public enum ChangeConfigurations
    {
        Seat,
        MIO,
        IR,
        Photoalbum
    }
}
