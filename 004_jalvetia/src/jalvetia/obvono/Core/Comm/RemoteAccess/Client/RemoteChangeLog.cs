/*
 * One recorded change: when, by which user, on which parameter (name and Guid), with old and new
 * values as text.
 */
using System;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {

  public abstract class RemoteChangeLog : IRemoteChangeLog {
    public DateTime Timestamp { get; set; }
    public string OldValue { get; set; }
    public string NewValue { get; set; }
    public int UserId { get; set; }
    public string Parameter { get; set; }
    public uint Guid { get; set; }
  }
}
