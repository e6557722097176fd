namespace Core.Logic.XPAHandler.Data
{
    /// <summary>
    /// Implicit values from 0, ObvonoW first; reordering changes stored numbers.
    /// </summary>
    public enum ProgrammerType
    {
        ObvonoW,
        ObvonoI,
        ObvonoA,
        X1313,
        Production,
        AVTS
    }
}
