/*
 * Declares the reply timeouts a concrete client must supply, plus fixed limits for the reply queue
 * and for grading keep-alive pings.
 */
using Jalvetia.Obvono.Core.Utilities.Helpers;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {
  public abstract class ClientSettings : CommunicationSettings {
    public abstract int ResponseTimeout { get; }

    public abstract int FileResponseTimeout { get; }

    public abstract int StringBulkResponseTimeout { get; }

    public abstract int ParamBulkResponseTimeout { get; }

    public abstract int PingResponseTimeout { get; }

    public abstract int AuthenticationResponseTimeout { get; }

    public abstract int ByteArrayResponseTimeout { get; }

    public abstract int ByteArrayBulkResponseTimeout { get; }

    public abstract int GetProgStateResponseTimeout { get; }

    public abstract int GetConnectionSpeedResponseTimeout { get; }

    /// <summary>
    /// Prefetch count that MessageHandler gives BasicQos for its channel.
    /// </summary>
    public const ushort ClientQueueSize = 10;

    /// <summary>
    /// Round-trip limits in ms: up to 1000 is Good, 2000 Slow, 3000 VerySlow, beyond that Bad; e.g.
    /// 1500 ms grades Slow.
    /// </summary>
    public const int PingOk = 1000;

    public const int PingSlow = 2000;

    public const int PingVerySlow = 3000;
  }
}
