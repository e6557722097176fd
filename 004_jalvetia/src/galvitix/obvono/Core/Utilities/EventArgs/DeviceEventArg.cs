/*
 * Event data that wraps a single BluetoothDeviceModel, passed through the constructor and exposed
 * for handlers to read or replace.
 */
using System;
using Jalvetia.Obvono.Core.Comm.Bluetooth;

namespace galvitix.obvono.Core.Utilities.EventArgs
{
    public class DeviceEventArg : System.EventArgs 
    {
        public BluetoothDeviceModel DeviceModel { get; set; }
        public DeviceEventArg(BluetoothDeviceModel deviceModel)
        {
            DeviceModel = deviceModel;
        }

    }
}
