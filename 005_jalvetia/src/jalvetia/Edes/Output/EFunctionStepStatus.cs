/*
 * Step status as uint: 0 undefined, 1 busy, 2 done OK, 3 done with error.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EFunctionStepStatus : uint
    {
        EE_FCT_STEP_STATUS_UNDEFINED = 0U,
        EE_FCT_STEP_STATUS_BUSY = 1U,
        EE_FCT_STEP_STATUS_DONE_OK = 2U,
        EE_FCT_STEP_STATUS_DONE_ERROR = 3U
    }
}
