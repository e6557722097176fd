/*
 * Names remote-control code protocols, with Unknown as the zero default.
 */
namespace Jalvetia.RemoteControl
{
    public enum CodeType
    {
        Unknown = 0,
        RC5 = 5,
        RC6 = 6
    }
}
