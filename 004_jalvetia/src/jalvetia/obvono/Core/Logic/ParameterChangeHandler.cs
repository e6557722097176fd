namespace Jalvetia.Obvono.Core.Logic
{
    using System;
    using System.Collections.Generic;
    using Jalvetia.Obvono.Branding.Logic.AccessLevel;
    using Jalvetia.Obvono.Core.DataModel;
    using Jalvetia.Obvono.Core.Extensions.Parameter;

    /// <summary>
    /// A change of one parameter's value by the rules of the parameter extensions: the signed-in
    /// user's write access level (AccessLevelContext), the range its type and references leave and
    /// its step; then the dependent parameters are resolved (ParameterDependenciesHandler).
    /// </summary>
    public static class ParameterChangeHandler
    {
        /// <summary>
        /// Sets the value (of the parameter's own value type) and returns the parameter and the
        /// dependent parameters that changed with it. A parameter the user may not write and a value
        /// out of range are refused.
        /// </summary>
        public static List<BaseParameter> SetValue(BaseParameter parameter, object value, ModelRoot modelRoot, out List<string> deviations)
        {
            AccessLevelContext.CheckWrite(parameter);
            switch (parameter)
            {
                case Int32Parameter intParameter:
                    intParameter.SetValue((int)value);
                    break;
                case Float32Parameter floatParameter:
                    floatParameter.SetValue((float)value);
                    break;
                case EnumParameter enumParameter:
                    enumParameter.SetValue((uint)value);
                    break;
                case StringParameter stringParameter:
                    stringParameter.ActualValue = (string)value;
                    break;
                default:
                    throw new NotSupportedException("This parameter is not set by value: " + parameter.DataType);
            }
            if (parameter is Int32Parameter || parameter is Float32Parameter)
            {
                // Snaps to the step grid (Resolve puts an enum back to its default, so only numbers).
                parameter.Resolve();
            }
            var changed = new List<BaseParameter> { parameter };
            changed.AddRange(ParameterDependenciesHandler.ResolveDependentParameters(modelRoot, out deviations));
            return changed;
        }
    }
}
