/*
 * Kinds of Gobex operations, with None as the zero default.
 */
namespace Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers
{
    public enum GobexOperation
    {
        None,
        PreloadInfos,
        InitAllParamValues,
        ReadByteArrayValue
    }
}
