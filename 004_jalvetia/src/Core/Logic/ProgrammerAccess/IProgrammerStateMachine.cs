using System;
using System.Threading.Tasks;

namespace Core.Logic.ProgrammerAccess
{
    /// <summary>
    ///     Defines the method signature for the prgrammer state info delegate.
    /// </summary>
    /// <param name="stateInfo"></param>
    public delegate void StateInfoDelegate(StateInfo stateInfo);

    /// <summary>
    /// Selects whether a state callback runs when a state is entered or left.
    /// </summary>
    public enum StateAction : uint
    {
        ActionOnEntry = 0,
        ActionOnExit,
    }

    /// <summary>
    /// Controls the programmer state machine; entry hooks are events while exit hooks are single
    /// Action properties, so assigning an exit action replaces any earlier one.
    /// </summary>
    public interface IProgrammerStateMachine
    {
        /// <summary>
        /// Sets the OutputInhibit exit action.
        /// </summary>
        Action OutputInhibitedExitAction { get; set; }

        event EventHandler OutputInhibitedEntryAction;

        Action WaitForOutputInhibitedEntryAction { get; set; }

        Action WaitForOutputInhibitedExitAction { get; set; }

        Action DriveInhibitedExitAction { get; set; }

        event EventHandler DriveInhibitedEntryAction;

        Action WaitForDriveInhibitedExitAction { get; set; }

        Action WaitForDriveInhibitedEntryAction { get; set; }

        Action NormalExitAction { get; set; }

        event EventHandler NormalEntryAction;

        Action ConfigurableExitAction { get; set; }

        event EventHandler ConfigurableEntryAction;

        Action WaitForPowerExitAction { get; set; }

        event EventHandler WaitForPowerEntryAction;

        Action WaitForSwUpdateExitAction { get; set; }

        event EventHandler WaitForSwUpdateEntryAction;

        Action NotReadyExitAction { get; set; }

        Action NotReadyEntryAction { get; set; }

        Action ReadyForSwUpdateExitAction { get; set; }

        event EventHandler ReadyForSwUpdateEntryAction;

        /// <summary>
        /// Starts polling the device state; readStatePeriod is in milliseconds, by default 3000.
        /// </summary>
        bool Start(int readStatePeriod = 3000);

        void Stop();

        State CurrentState { get; }

        IDeviceAccess DeviceAccess { get; set; }

        void Dispose();

        IDisposable Subscribe(IObserver<StateInfo> observer);

        /// <summary>
        /// Overload without argument returns the current state rather than testing one.
        /// </summary>
        State IsInState();

        /// <summary>
        /// <para/>Determines whether the state machine is currently in the specified state.
        /// </summary>
        /// <param name="state">The state to be checked.</param>
        /// <returns><c>true</c> if the state machine is in the specified state, otherwise <c>false</c></returns>
        bool IsInState(State state);

        /// <summary>
        /// Fires a trigger which will be processed asynchronous in the state machine state.
        /// </summary>
        /// <param name="trigger">The trigger to be fired.</param>
        /// <returns>
        ///     <c>true</c> if the request was fired successfully and the state machine
        ///     is in a state to accept the trigger, <c>false</c> otherwise.
        /// </returns>
        bool DoFireTrigger(Trigger trigger);

        /// <summary>
        /// With blocking true the call waits for the transition before returning its result.
        /// </summary>
        bool EnterStateConfigurable(bool blocking = true);

        bool EnterStatePowerCycleRequired(bool blocking = true);

        Task<bool> EnterStatePowerCycleRequiredAsync(bool blocking = true);

        bool EnterStateSoftwareUpdate(bool blocking = true);

        bool EnterStateNormal(bool blocking = true);

        bool EnterStateDriveInhibit(bool blocking = true);

        bool EnterStateOutputInhibit(bool blocking = true);

        void Pause();

        void Continue();

        /// <summary>
        /// Takes a raw uint state value instead of the State enum.
        /// </summary>
        bool EnterAccessMode(uint state);

        bool EnterProgrammerState(uint state);
    }

    /// <summary>
    ///     Defines the programmers states.
    /// </summary>
    public enum State : uint
    {
        /// <summary>
        /// Numeric values are not in declaration order; WaitForSwUpdate is 10 while
        /// ReadyForSwUpdate is 2, so the values must not be reordered or recomputed from position.
        /// </summary>
        Init = 0,
        Configurable = 1,
        WaitForSwUpdate = 10,
        ReadyForSwUpdate = 2,
        WaitForPowerCycle = 3,
        OutputInhibited = 4,
        DriveInhibited = 5,
        Normal = 6,
        NotReady = 11,
        WaitForConfigurable = 12,
        WaitForDriveInhibited = 13,
        WaitForOutputInhibited = 14,
        /// <summary>
        /// UnknownState is 0x0F, that is 15.
        /// </summary>
        UnknownState = 0x0F,
    }

    /// <summary>
    ///     Defines the programmers triggers.
    /// </summary>
    public enum Trigger : uint
    {
        /// <summary>
        /// Values skip 5, 6 and 8, 9; the numbers are explicit and must stay as declared.
        /// </summary>
        SetStateUndefined = 0,
        SetStateSwUpdate = 1,
        SetStatePowerCycleRequired = 2,
        SetStateNormal = 3,
        ForceDriveInhibit = 4,
        ForceOutputInhibit = 7,
        SetStateConfigurable = 10,
        RequestDriveInhibit = 11,
        RequestOutputInhibit = 12,
        RequestStateConfigurable = 13,
        RequestStateNormal = 14,
        RequestNotReady = 15,
    }
}
