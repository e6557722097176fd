using System.Collections.Generic;
using Jalvetia.Obvono.Core.DataModel;

namespace jalvetia.systemfunctions
{
    /// <summary>
    /// The system functions file of the system: the steps of its guided functions. A function is
    /// named by the GUID of its first step. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SystemFunctionData")]
    public class SystemFunctionData : global::ProtoBuf.IExtensible
    {
        private readonly List<SystemFunctionStep> _steps = new List<SystemFunctionStep>();
        [global::ProtoBuf.ProtoMember(1, Name = @"steps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SystemFunctionStep> steps
        {
            get { return _steps; }
        }

        /// <summary>
        /// Fills each step's parameter and monitor lists from the system's models; GUIDs the
        /// models do not hold are left out.
        /// </summary>
        public void ResolveReferences(ModelRoot model, MonitorRoot monitors)
        {
            foreach (SystemFunctionStep step in steps)
            {
                step.ParameterAdjustRefList.Clear();
                step.ParameterValueRefList.Clear();
                step.MonitorsReferencesList.Clear();
                foreach (uint guid in step.ParameterAdjustRefs)
                {
                    if (model.GetParameterRef(guid) is BaseParameter parameter) step.ParameterAdjustRefList.Add(parameter);
                }
                foreach (uint guid in step.ParameterValueRefs)
                {
                    if (model.GetParameterRef(guid) is BaseParameter parameter) step.ParameterValueRefList.Add(parameter);
                }
                foreach (uint guid in step.MonitorRefs)
                {
                    if (monitors?.GetParameterRef(guid) is BaseMonitorValue monitor) step.MonitorsReferencesList.Add(monitor);
                }
            }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
