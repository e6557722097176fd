// Stand-in for the native CANopen stack's CAN adapter selection (cast from GalviTix.CanOpen.CanDriverApi,
// same values). The simulated stack answers on the attached simulated system whichever adapter is selected.

/// <summary>
/// CAN adapter API the native stack drives.
/// </summary>
public enum tagCAN_API_SELECTION : int
{
    CAN_API_ADVCAN = 0,
    CAN_API_PEAK = 1
}
