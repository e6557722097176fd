namespace GalviTix.CanOpen.Api
{
    /// <summary>
    /// How a call into the stack is carried out: waited for (as SdoSession's blocking calls) or queued with
    /// its result delivered later (as jobs pushed to CanJobDispatcher).
    /// </summary>
    public enum CallNegotiateTypes : int
    {
        Sync = 0,
        Async = 1
    }
}
