namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// A device of the connected system, reached on its node.
    /// </summary>
    public class X1NetTopoDevice : X1TopoDevice
    {
        public X1NetTopoDevice()
        {
        }

        public X1NetTopoDevice(byte[] rawData) : base(rawData)
        {
        }
    }
}
