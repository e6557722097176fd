namespace Core.Logic.ProgrammerAccess
{
    /// <summary>
    /// What the programmer state machine reports to its observers: the state it is in.
    /// </summary>
    public class StateInfo
    {
        public State State { get; set; }
    }
}
