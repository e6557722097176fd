/*
 * Event data exposing a settable BthProtobufCmdV0; there is no constructor, so callers assign it.
 */
using System;
using Jalvetia.Obvono.Core.Comm.Bluetooth;

namespace galvitix.obvono.Core.Utilities.EventArgs
{
    public class GotProtobufdEventArgs : System.EventArgs
    {
        public BthProtobufCmdV0 protobuf { get; set; }
    }
}
