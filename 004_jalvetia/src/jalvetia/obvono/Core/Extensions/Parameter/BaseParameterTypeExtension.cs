/*
 * Casts a parameter type definition to a concrete subtype, logging an error through a null-checked
 * logger and returning null when the object is null or of another type, rather than throwing.
 */
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Extensions.Parameter
{
    public static class BaseParameterTypeExtension
    {
        public static T AsType<T>(this BaseParameterType baseParameter) where T : BaseParameterType
        {
            T obj = default;
            if (baseParameter is T castedParameter)
            {
                obj = castedParameter;
            }
            else
            {
                ObvonoLogger.Log?.Error(baseParameter == null ? "BaseParameter is null!" : $"Cannot convert type BaseParameter to {typeof(T)}!");
            }
            return obj;
        }
    }
}
