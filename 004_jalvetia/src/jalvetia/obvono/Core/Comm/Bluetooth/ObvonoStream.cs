using System.IO;
using System.Net.Sockets;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    /// The stream of a Bluetooth connection (a socket stream for a serial-port profile link) as
    /// the workers read and write it.
    /// </summary>
    public class ObvonoStream<T> : IObvonoStream where T : Stream
    {
        private readonly T _stream;

        public ObvonoStream(T stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// A socket stream tells whether bytes wait to be read; another stream has data while its
        /// position is before its end.
        /// </summary>
        public bool DataAvailable()
        {
            if (_stream is NetworkStream networkStream)
            {
                return networkStream.DataAvailable;
            }
            return _stream.CanSeek && _stream.Position < _stream.Length;
        }

        public Stream GetClientStream()
        {
            return _stream;
        }
    }
}
