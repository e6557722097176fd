/*
 * Carries one keep-alive grading: client and server ping times, bitrates, and the resulting
 * quality.
 */
using System;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {
  public class ConnectionQualityEventArgs : EventArgs {
    public int Ping { get; set; }
    public int PingServer { get; set; }
    public double SendBitrate { get; set; }
    public double ReceiveBitrate { get; set; }
    public ConnectionQuality Quality { get; set; }

    public ConnectionQualityEventArgs() {
      // Bitrates start at int.MaxValue unless set.
      SendBitrate = int.MaxValue;
      ReceiveBitrate = int.MaxValue;
    }
  }
}
