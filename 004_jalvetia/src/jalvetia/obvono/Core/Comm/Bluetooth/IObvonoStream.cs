using System.IO;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    ///     Interface for a bluetooth stream object.
    /// </summary>
    public interface IObvonoStream
    {
        /// <summary>
        ///     Determines if data is available to read.
        /// </summary>
        bool DataAvailable();

        /// <summary>
        ///     Gets a client stream. (If the Connect() method was used)
        /// </summary>
        Stream GetClientStream();
    }
}
