using System;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Comm
{
    /// <summary>
    ///     Defines the methods that can be used via the communication interface.
    /// </summary>
    public interface ICommunicationInterface : IDisposable, IMonitorInterface, IBulkInterface, ICommunication
    {
        /// <summary>
        /// Releases connection resources held by the link.
        /// </summary>
        void ConnectionCleanup();

        /// <summary>
        /// Endpoint and device are untyped so each transport passes its own types.
        /// </summary>
        bool Connect(object EndPoint, object device);

        bool IsConnectedTo();
    }

    /// <summary>
    /// Result codes of a system write; SizeExceeded means the data was too large.
    /// </summary>
    public enum SystemWritingResponse
    {
        Undefined = 0,
        Successful = 1,
        WritingFailure = 2,
        SizeExceeded = 3,
    }
}
