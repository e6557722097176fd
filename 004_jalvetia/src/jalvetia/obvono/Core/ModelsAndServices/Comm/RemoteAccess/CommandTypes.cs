namespace Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess
{
    /// <summary>
    /// Commands the server triggers on the client (the body of a CommandTrigger message).
    /// </summary>
    public static class CommandTypes
    {
        public const string AuthLost = "AuthLost";
        public const string Authenticated = "Authenticated";
    }
}
