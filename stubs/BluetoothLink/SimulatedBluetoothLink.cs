// Stand-in for the Bluetooth radio and the serial-port link to the wheelchair electronics: a loopback socket that
// carries the program's Bluetooth packing to the Bluetooth module of the simulated X1 system.

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Bluetooth;
using Jalvetia.Obvono.Core.Utilities;

namespace Obvono.Stubs.BluetoothLink
{
    /// <summary>
    /// The device side listens on 127.0.0.1 (a free port); Open connects to it like a serial-port
    /// profile socket and returns its stream. The device side reads the frames with the program's
    /// BluetoothPacking and answers each command with its sequence number. The device is the node
    /// of the system that has Gobex values (the logical master).
    /// </summary>
    public sealed class SimulatedBluetoothLink : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly BluetoothModule _module;
        private readonly Thread _thread;
        private volatile bool _stopped;

        public SimulatedBluetoothLink(SimulatedX1System system)
        {
            SimulatedNode node = system.Nodes.FirstOrDefault(candidate => candidate.GobexValues.Count > 0)
                ?? throw new InvalidOperationException("The simulated system has no node with Gobex values.");
            _module = new BluetoothModule(node, system.Nodes);
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            Device = new BluetoothDeviceModel
            {
                DeviceName = node.Name,
                DeviceMACAddress = _listener.LocalEndpoint.ToString(),
                BondState = Bond.Bonded
            };
            _thread = new Thread(Serve) { IsBackground = true, Name = "simulated Bluetooth link" };
            _thread.Start();
        }

        /// <summary>
        /// The device as the computer knows it once paired.
        /// </summary>
        public BluetoothDeviceModel Device { get; }

        /// <summary>
        /// Raised on the link's thread for every command the device received, before it answers.
        /// </summary>
        public event Action<BthProtobufCmdV0> Received;

        /// <summary>
        /// Opens the link to the device and returns the stream the program reads and writes.
        /// </summary>
        public Stream Open(BluetoothDeviceModel device)
        {
            if (device.DeviceMACAddress != Device.DeviceMACAddress) throw new IOException("No such device in reach: " + device.DeviceMACAddress);
            var client = new TcpClient();
            client.Connect((IPEndPoint)_listener.LocalEndpoint);
            return client.GetStream();
        }

        /// <summary>
        /// One connection at a time, until the program closes it.
        /// </summary>
        private void Serve()
        {
            while (!_stopped)
            {
                try
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        var stream = new ObvonoStream<Stream>(client.GetStream());
                        var packing = new BluetoothPacking();
                        while (!_stopped && client.Client.IsConnected())
                        {
                            if (packing.ReadFromStream(stream) == 0) Thread.Sleep(5);
                            while (packing.RxItems.Count > 0)
                            {
                                BthProtobufCmdV0 command = packing.RxItems.Dequeue();
                                Received?.Invoke(command);
                                byte[] frame = BluetoothPacking.Serialize(_module.Answer(command.PbCmd), command.SequenceNumber, BluetoothPacking.Version0);
                                stream.GetClientStream().Write(frame, 0, frame.Length);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // the connection or the listener was closed, or the program sent what is no frame: the
                    // connection ends
                }
            }
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            _thread.Join();
        }
    }
}
