namespace GalviTix.CanOpen
{
    /// <summary>
    /// CAN adapter API the native stack drives; PortStack.ConfigureNode passes it on as the stack's
    /// tagCAN_API_SELECTION, so the values must stay the same as there.
    /// </summary>
    public enum CanDriverApi : int
    {
        AdvCAN = 0, ///< Advantech CAN adapters
        Peak = 1 ///< PEAK PCAN adapters; the device is chosen with the pcanDevice argument of ConfigureNode
    }
}
