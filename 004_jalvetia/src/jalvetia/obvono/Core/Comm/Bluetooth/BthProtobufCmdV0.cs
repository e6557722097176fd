using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// One command of the Bluetooth packing version 0 as read from the stream: its sequence
    /// number and its protobuf payload.
    /// </summary>
    public class BthProtobufCmdV0
    {
        public uint SequenceNumber { get; set; }

        public X1Payload PbCmd { get; set; }
    }
}
