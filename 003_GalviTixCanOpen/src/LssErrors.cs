namespace GalviTix.CanOpen
{
    /// <summary>
    /// Results of the LSS services of the native stack, e.g. PortStack.LssIdentNonCfgNode.
    /// </summary>
    public enum LssErrors : int
    {
        NO_ERROR = 0, ///< A slave answered
        LSS_RES_NO_SLAVE_AWAIT_COM = 1 ///< No slave answered within the service's time
    }
}
