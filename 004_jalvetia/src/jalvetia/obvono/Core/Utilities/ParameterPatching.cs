using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.DataModel;
using System;
using System.Linq;
using Jalvetia.obvono.Core.Utilities;
using Core.Logic.XPAHandler;

namespace Jalvetia.Obvono.Core.Utilities
{
    /// <summary>
    /// Patching of parameters for backsupport model
    /// </summary>
    public static class ParameterPatching
    {
        /// <summary>
        /// Disable backmodel patching, only used for testing
        /// </summary>
        public static bool DisableBackAngle { get; set; }

        /// <summary>
        /// Guid of the first angle parameter in firmware's readonly root
        /// Path obtained by debugging devicelog for firmware, grep for that guid if model does not start from 90
        /// Only one parameter is added to readonly root in order to use this model method to recognize the angle parameters
        /// Only one parameter needs to be found, rest are related to it
        /// Get method to detect angles based on the name for devicemodel, since it returns only partial dictionary
        /// </summary>
        public static readonly uint TotalBackAngleHeadControl = 2160591801;

        /// <summary>
        /// Use in model patching to add backangles for all instances of type
        /// </summary>
        public static readonly uint TiltTresholdHeadControlType = 2154037454;

        /// <summary>
        /// Parameter type guid; together with TiltTresholdHeadControlType it selects every
        /// parameter whose type reference carries one of these guids for the 90 degree shift.
        /// </summary>
        public static readonly uint InclinationSensorAngleType = 2154102833;

        /// <summary>
        /// Needs to be patched, Monitoring frame handling will not add 90 to this value
        /// </summary>
        public static readonly uint LmAam1InclinationSensorTiltAngleXZ = 2161901872;

        /// <summary>
        /// Needs to be patched, Monitoring frame handling will not add 90 to this value
        /// </summary>
        public static readonly uint LmtAm1InclinationSensorTiltAngleXZ = 2155348043;

        /// <summary>
        /// Add 90 degrees to angle parameters: set TotalInclinationAngle parameter back to patched
        /// </summary>
        public static void PathModelRoot(ModelRoot dataModel)
        {
            // A null model is ignored, so nothing is patched and no exception is raised.
            if (dataModel != null)
            {
                // Works on a copied list so that patching cannot disturb the enumeration of the
                // model's own collection.
                var parameters = new System.Collections.Generic.List<BaseParameter>(dataModel.ParameterReferences);
                // The parameter matched by its own guid is patched first, and the type-matched
                // ones follow.
                var pathParams = parameters.Where(TestParameterAngleGuid).ToList();

                //These will be tested for parameters that are not readonly and the one readonly found previously is not there
                var restTrials = parameters.Where(TestParameterAngleTypes).Where(parameter => !pathParams.Any(baseParameter => baseParameter.Guid == parameter.Guid)).ToList();

                // Even with the flag set, the lists above come out empty, because both filters
                // also check DisableBackAngle.
                if (!DisableBackAngle)
                {
                    //All of the found readonlys
                    foreach (var pathParam in pathParams)
                    {
                        // TrySetPathValue skips parameters already marked IsPatched, so calling
                        // PathModelRoot a second time does not add another 90.
                        TrySetPathValue(pathParam);
                    }

                    //Other parameters
                    foreach (var parameter in restTrials)
                    {
                        // Parameters listed in pathParams are left out here, so nothing is visited
                        // twice in one pass.
                        TrySetPathValue(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Remove 90 degrees from angle parameters so that they are same in user interface as well
        /// </summary>
        public static void RemovePathModelRoot(ModelRoot dataModel)
        {
            if (dataModel != null)
            {
                // Mirrors PathModelRoot, so the same parameters that received +90 are the ones
                // that get it removed.
                var parameters = new System.Collections.Generic.List<BaseParameter>(dataModel.ParameterReferences);
                var pathParams = parameters.Where(TestParameterAngleGuid).ToList();

                //These will be tested for parameters that are not readonly and the one readonly found previously is not there
                var restTrials = parameters.Where(TestParameterAngleTypes).Where(parameter => !pathParams.Any(baseParameter => baseParameter.Guid == parameter.Guid)).ToList();

                if (!DisableBackAngle)
                {
                    //All of the found readonlys
                    foreach (var pathParam in pathParams)
                    {
                        // TryRemovePathValue only acts on parameters marked IsPatched, which makes
                        // this pass safe to repeat.
                        TryRemovePathValue(pathParam);
                    }

                    //Other parameters
                    foreach (var parameter in restTrials)
                    {
                        TryRemovePathValue(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Tests for the guid, the exception parameter
        /// </summary>
        private static bool TestParameterAngleGuid(BaseParameter parameter)
        {
            // Matches one specific parameter guid only; the other angle parameters are found
            // through their type guid in TestParameterAngleTypes.
            return !DisableBackAngle && parameter != null && parameter.Guid == TotalBackAngleHeadControl;
        }

        /// <summary>
        /// Gets the patched actual value of a copy of the parameter
        /// </summary>
        public static returnType GetPatchedActualValue<returnType>(BaseParameter parameter)
        {
            returnType returnValue;
            if (parameter != null)
            {
                // Patches a clone, so the caller's parameter and its IsPatched flag stay
                // untouched.
                var tempParam = parameter.Clone();
                TrySetPathValue(tempParam);
                // The cast is an unboxing cast, so returnType must be exactly the runtime type of
                // ActualValue; otherwise an InvalidCastException is thrown.
                returnValue = (returnType)(tempParam.ActualValue);

            }
            else
            {
                // Null is rejected with an explicit exception instead of returning a default
                // value.
                throw new System.NullReferenceException();
            }
            return returnValue;
        }

        /// <summary>
        /// A copy of the parameter without the 90 degrees of the patching: the value the device holds
        /// and is written (a number also as the pending write value, which a write sends)
        /// </summary>
        public static BaseParameter GetUnpatchedParameter(BaseParameter parameter)
        {
            var tempParam = parameter.Clone();
            TryRemovePathValue(tempParam);
            return tempParam.DataType == ParameterDataType.String || tempParam.DataType == ParameterDataType.ByteArray
                ? tempParam : CloningHelper.SetActualValueAsPendingWiteValue(tempParam);
        }

        /// <summary>
        /// Tries to set path values to given parameter
        /// </summary>
        public static void TrySetPathValue(BaseParameter baseParameter)
        {
            if (TestParameterAngleGuid(baseParameter))
            {
                // Both branches pass typeAdaptation true, so Minimum, Maximum and the type's
                // absolute limits move along with the value.
                SetAnglePathValue(baseParameter, true);
            }
            else if (TestParameterAngleTypes(baseParameter))
            {
                SetAnglePathValue(baseParameter, true);
            }
        }

        /// <summary>
        /// Inclination sensor values will get patched, Monitoring frame handling need to add 90 is made by monitor value extension
        /// </summary>
        public static object PatchedActualValue(this BaseMonitorValue monitorValue)
        {
            // Values that are neither int nor float are returned unchanged, and so are values
            // under any other guid.
            var returnValue = monitorValue.ActualValue;
            // The pattern check requires an exact boxed int or float; a double or short is not
            // shifted.
            if (monitorValue.ActualValue is int)
            {
                var value = (int)monitorValue.ActualValue;
                returnValue = TrySetMonitorPathValue(value, monitorValue.Guid);
            }
            else if (monitorValue.ActualValue is float)
            {
                var value = (float)monitorValue.ActualValue;
                returnValue = TrySetMonitorPathValue(value, monitorValue.Guid);
            }

            return returnValue;
        }

        /// <summary>
        /// Float overload; only the two monitor guids in TestMonitorAngleGuid are shifted. Example:
        /// 12.5 becomes 102.5.
        /// </summary>
        public static float TrySetMonitorPathValue(float monitorValue, uint guid)
        {
            if (TestMonitorAngleGuid(guid) && !DisableBackAngle)
            {
                // The monitor value carries no IsPatched flag, so each call adds 90 again and the
                // result must not be fed back in.
                monitorValue += 90;
            }
            return monitorValue;
        }

        public static int TrySetMonitorPathValue(int monitorValue, uint guid)
        {
            if (TestMonitorAngleGuid(guid) && !DisableBackAngle)
            {
                monitorValue += 90;
            }
            return monitorValue;
        }

        private static bool TestMonitorAngleGuid(uint guid)
        {
            return LmAam1InclinationSensorTiltAngleXZ == guid || LmtAm1InclinationSensorTiltAngleXZ == guid;
        }

        private static bool TestAngleType(BaseParameterType paramType)
        {
            return paramType != null && (paramType.Guid == InclinationSensorAngleType || paramType.Guid == TiltTresholdHeadControlType);
        }

        /// <summary>
        /// Shifts the limits of a type object directly and has no IsPatched guard, so each call
        /// moves the limits by another 90.
        /// </summary>
        public static void TrySetPathValue(BaseParameterType baseParameterType)
        {
            if (TestAngleType(baseParameterType) && !DisableBackAngle)
            {
                if (baseParameterType is Float32ParameterType floatType)
                {
                    floatType.AbsoluteMaximum += 90;
                    floatType.AbsoluteMinimum += 90;
                }

                if (baseParameterType is Int32ParameterType intType)
                {
                    intType.AbsoluteMaximum += 90;
                    intType.AbsoluteMinimum += 90;
                }
            }
        }

        public static void TryRemovePathValue(BaseParameter baseParameter)
        {
            if (TestParameterAngleGuid(baseParameter))
            {
                RemoveAnglePathValue(baseParameter);
            }
            else if (TestParameterAngleTypes(baseParameter))
            {
                RemoveAnglePathValue(baseParameter);
            }
        }

        private static void SetAnglePathValue(BaseParameter baseParameter, bool typeAdaptation = false)
        {
            switch (baseParameter.DataType)
            {
                case ParameterDataType.Int32:
                    var intParam = baseParameter.AsType<Int32Parameter>();
                    // The IsPatched guard makes the shift happen only once per parameter instance.
                    if (intParam != null && !intParam.IsPatched)
                    {
                        if (intParam.Int32ParamTypeRef != null && typeAdaptation)
                        {
                            intParam.Maximum += 90;
                            intParam.Minimum += 90;
                            // The type reference can be shared by several parameters, and each
                            // unpatched one adds another 90 to its absolute limits.
                            intParam.Int32ParamTypeRef.AbsoluteMaximum += 90;
                            intParam.Int32ParamTypeRef.AbsoluteMinimum += 90;
                        }
                        // The flag is set before the values change, marking this instance as
                        // shifted.
                        intParam.IsPatched = true;
                        intParam.ActualValue += 90;
                        intParam.ConnectValue += 90;
                    }
                    break;
                case ParameterDataType.Float:
                    var floatParam = baseParameter.AsType<Float32Parameter>();
                    if (floatParam != null && !floatParam.IsPatched)
                    {
                        float patchAngle = 90.0f;
                        if (floatParam.Float32ParamTypeRef != null)
                        {
                            if (typeAdaptation)
                            {
                                floatParam.Maximum += 90;
                                floatParam.Minimum += 90;
                                floatParam.Float32ParamTypeRef.AbsoluteMaximum += 90;
                                floatParam.Float32ParamTypeRef.AbsoluteMinimum += 90;
                            }

                            // The condition is true for any non-zero TargetScale, so the second
                            // clause adds nothing. Example: TargetScale 10 gives a 900 shift,
                            // while the limits above still move by 90.
                            if (floatParam.Float32ParamTypeRef.TargetScale != 0 || floatParam.Float32ParamTypeRef.TargetScale == 1)
                            {
                                // The value and ConnectValue move by the scaled angle, but the
                                // limits only by 90.
                                patchAngle = (float)(patchAngle * floatParam.Float32ParamTypeRef.TargetScale);
                            }
                        }
                        floatParam.IsPatched = true;
                        floatParam.ActualValue += patchAngle;
                        floatParam.ConnectValue += patchAngle;

                    }

                    break;
            }
        }

        private static void RemoveAnglePathValue(BaseParameter baseParameter)
        {
            switch (baseParameter.DataType)
            {
                case ParameterDataType.Int32:
                    var intParam = baseParameter.AsType<Int32Parameter>();
                    if (intParam != null && intParam.IsPatched)
                    {
                        // As in the set path, the limits move only when Int32ParamTypeRef is present.
                        if (intParam.Int32ParamTypeRef != null)
                        {
                            intParam.Minimum -= 90;
                            intParam.Maximum -= 90;
                            intParam.Int32ParamTypeRef.AbsoluteMinimum -= 90;
                            intParam.Int32ParamTypeRef.AbsoluteMaximum -= 90;
                        }
                        intParam.IsPatched = false;
                        intParam.ActualValue -= 90;
                        intParam.ConnectValue -= 90;
                        // The pending write is reset to the restored value so that the value shown
                        // and the value written agree.
                        intParam.PendingWriteValue = intParam.ActualValue;
                    }
                    break;
                case ParameterDataType.Float:
                    var floatParam = baseParameter.AsType<Float32Parameter>();
                    if (floatParam != null && floatParam.IsPatched)
                    {
                        // Reinterprets the raw bit pattern of PendingWriteValue as a float; it is
                        // not a numeric conversion.
                        float floatPendingWriteValue = BitConverter.ToSingle(BitConverter.GetBytes(floatParam.PendingWriteValue), 0);

                        float value = floatParam.ActualValue;
                        float valueToRemove = 90.0f;

                        if (floatParam.Float32ParamTypeRef != null && (floatParam.Float32ParamTypeRef.TargetScale != 0 || floatParam.Float32ParamTypeRef.TargetScale == 1))
                        {
                            // Example: TargetScale 10 removes the same 900 that SetAnglePathValue added.
                            valueToRemove = (float)(valueToRemove * floatParam.Float32ParamTypeRef.TargetScale);
                        }

                        value -= valueToRemove;

                        // Limits drop by a flat 90, matching what SetAnglePathValue raised them by.
                        if (floatParam.Float32ParamTypeRef != null)
                        {
                            floatParam.Minimum -= 90;
                            floatParam.Maximum -= 90;
                            floatParam.Float32ParamTypeRef.AbsoluteMinimum -= 90;
                            floatParam.Float32ParamTypeRef.AbsoluteMaximum -= 90;
                        }
                        floatParam.IsPatched = false;
                        floatParam.ActualValue = value;
                        floatParam.ConnectValue -= valueToRemove;
                        // Rescales the pending write value after ActualValue has been restored.
                        if (floatParam.Float32ParamTypeRef != null)
                        {
                            ParamHelper.ScalePendingValue(floatParam);
                        }
                    }
                    break;
            }
        }

        private static bool TestParameterAngleTypes(BaseParameter parameter)
        {
            // Only Int32 and Float parameters are candidates; every other data type returns false.
            if (parameter != null && !DisableBackAngle)
            {
                switch (parameter.DataType)
                {
                    case ParameterDataType.Int32:
                        var intParam = parameter.AsType<Int32Parameter>();
                        return intParam != null && TestAngleType(intParam.Int32ParamTypeRef);
                    case ParameterDataType.Float:
                        var floatParam = parameter.AsType<Float32Parameter>();
                        return floatParam != null && TestAngleType(floatParam.Float32ParamTypeRef);

                }
            }
            return false;
        }
    }
}
