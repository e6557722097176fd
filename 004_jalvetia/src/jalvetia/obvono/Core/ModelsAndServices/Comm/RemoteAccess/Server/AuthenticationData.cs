using System;
using Jalvetia.Obvono.Core.Comm.RemoteAccess;

namespace Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess.Server
{
    /// <summary>
    /// The user a remote client authenticated as.
    /// </summary>
    public class AuthenticationData : EventArgs
    {
        public UserInfo User { get; set; }
    }
}
