/*
 * Gives each icon kind a fixed numeric id; the values are not sequential.
 */
namespace Jalvetia.RemoteControl
{
    public enum IconType
    {
        Text = 6838,
        Tractor = 6839,
        MouseIR = 6840,
        MouseBT = 6841,
        Click2Phone = 6843,
        PlayStation = 6822
    }
}
