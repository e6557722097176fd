/*
 * Internal SDO task kinds, with None as the zero default plus two programmer access operations.
 */
namespace Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers
{
    internal enum SdoOperation
    {
        None,
        GetProgrammerAccessSmStatus,
        SendProgrammerAccessSmCommand
    }
}
