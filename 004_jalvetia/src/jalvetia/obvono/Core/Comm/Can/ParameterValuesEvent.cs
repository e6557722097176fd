/*
 * Delegate type that passes a ParameterValueDataContainer to its handler.
 */
using Core.Logic.XPAHandler.Data;

namespace Jalvetia.Obvono.Core.Comm.Can
{
    public delegate void ParameterValuesEvent(ParameterValueDataContainer parameterValueDataContainer);
}
