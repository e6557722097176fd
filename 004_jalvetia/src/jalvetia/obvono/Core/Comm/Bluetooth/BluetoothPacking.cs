using System;
using System.Collections.Generic;
using System.IO;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using ProtoBuf;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// Frames protobuf commands on the Bluetooth stream. A frame is a start byte 0xA5, the packing
    /// version (0), the sequence number (4 bytes, little-endian), the length of the payload (2
    /// bytes, little-endian) and the X1Payload. Received bytes are collected until a frame is
    /// complete, so a frame may arrive in several reads and one read may hold several frames.
    /// </summary>
    public class BluetoothPacking
    {
        #region Fields

        public const byte StartOfFrame = 0xA5;
        public const byte Version0 = 0;
        public const int HeaderSize = 8;
        private const int ReadSize = 1024;

        private readonly List<byte> _received = new List<byte>();

        #endregion

        #region Properties

        /// <summary>
        /// The commands read completely and not yet taken, oldest first.
        /// </summary>
        public Queue<BthProtobufCmdV0> RxItems { get; } = new Queue<BthProtobufCmdV0>();

        #endregion

        #region Methods

        /// <summary>
        /// One frame carrying the payload.
        /// </summary>
        public static byte[] Serialize(X1Payload payload, uint sequenceNumber, byte version)
        {
            using (var body = new MemoryStream())
            {
                Serializer.Serialize(body, payload);
                if (body.Length > ushort.MaxValue) throw new ArgumentException("The payload is too long for one frame.");

                var frame = new byte[HeaderSize + body.Length];
                frame[0] = StartOfFrame;
                frame[1] = version;
                BitConverter.GetBytes(sequenceNumber).CopyTo(frame, 2);
                BitConverter.GetBytes((ushort)body.Length).CopyTo(frame, 6);
                body.ToArray().CopyTo(frame, HeaderSize);
                return frame;
            }
        }

        /// <summary>
        /// Reads the bytes waiting on the stream, without blocking when there are none, and queues
        /// every frame they complete. Returns the number of bytes read.
        /// </summary>
        public int ReadFromStream(IObvonoStream stream)
        {
            Stream input = stream.GetClientStream();
            if (input == null || !stream.DataAvailable()) return 0;

            var buffer = new byte[ReadSize];
            int count = input.Read(buffer, 0, buffer.Length);
            for (int i = 0; i < count; i++) _received.Add(buffer[i]);
            Unpack();
            return count;
        }

        /// <summary>
        /// Bytes before a start byte are dropped; a frame of another version is skipped.
        /// </summary>
        private void Unpack()
        {
            while (true)
            {
                int start = _received.IndexOf(StartOfFrame);
                _received.RemoveRange(0, start < 0 ? _received.Count : start);
                if (_received.Count < HeaderSize) return;

                int length = _received[6] | _received[7] << 8;
                if (_received.Count < HeaderSize + length) return;

                byte[] frame = _received.GetRange(0, HeaderSize + length).ToArray();
                _received.RemoveRange(0, frame.Length);
                if (frame[1] != Version0) continue;

                RxItems.Enqueue(new BthProtobufCmdV0
                {
                    SequenceNumber = BitConverter.ToUInt32(frame, 2),
                    PbCmd = Serializer.Deserialize<X1Payload>(new MemoryStream(frame, HeaderSize, length))
                });
            }
        }

        public void Dispose(bool disposing)
        {
            _received.Clear();
            RxItems.Clear();
        }

        #endregion
    }
}
