/*
 * One logged parameter change: time, user id, parameter name and guid, and old and new values as
 * strings.
 */
using System;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client
{
    public interface IRemoteChangeLog
    {
        DateTime Timestamp { get; set; }
        string OldValue { get; set; }
        string NewValue { get; set; }
        int UserId { get; set; }
        string Parameter { get; set; }
        uint Guid { get; set; }
    }
}
