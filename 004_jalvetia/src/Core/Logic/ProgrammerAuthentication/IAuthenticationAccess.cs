/*
 * Declares enums for authentication events and for the stages of an authentication run, plus an
 * interface that reads parameters synchronously or asynchronously, writes them, and reports write
 * completion through a bool event.
 */
using System;

namespace Core.Logic.ProgrammerAuthentication
{
    public enum AuthenticateEvents
    {
        StartAuthentication = 0,
        StateChanged,
    }

    public enum AuthenticateState
    {
        /// <summary>
        /// NotReady is 0, so a default-initialized AuthenticateState reads as NotReady.
        /// </summary>
        NotReady = 0,
        ReadyForAuthentication,
        WaitForAuthentication,
        WaitForUserEntry,
        AuthenticationProcess,
        Authenticated,
        AuthenticationFailed,
        ChallengeReady
    }

    public interface IAuthenticationAccess
    {
        event EventHandler<bool> OnWriteParamCompleted;

        Jalvetia.Obvono.Core.DataModel.BaseParameter ReadParameterValue(Jalvetia.Obvono.Core.DataModel.BaseParameter baseParameter);

        void WriteParameterValue(Jalvetia.Obvono.Core.DataModel.BaseParameter baseParameter);

        void ReadParameterValueAsync(Jalvetia.Obvono.Core.DataModel.BaseParameter baseParameter);
    }
}
