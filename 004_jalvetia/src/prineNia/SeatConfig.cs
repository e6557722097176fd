using System.Collections.Generic;
using System.Linq;
using jalvetia.x1meta;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;

namespace prineNia
{
    /// <summary>
    /// The seat configuration of the system: actuators, basic seat functions, restrictions and the
    /// hardware assignment. Field numbers are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SeatConfig")]
    public partial class SeatConfig : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        private readonly global::System.Collections.Generic.List<Actuator> _actuators = new global::System.Collections.Generic.List<Actuator>();
        [global::ProtoBuf.ProtoMember(1, Name = @"actuators", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Actuator> actuators
        {
            get { return _actuators; }
        }

        private readonly global::System.Collections.Generic.List<BasicSeatFunction> _basicFunctions = new global::System.Collections.Generic.List<BasicSeatFunction>();
        [global::ProtoBuf.ProtoMember(2, Name = @"basicFunctions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BasicSeatFunction> basicFunctions
        {
            get { return _basicFunctions; }
        }

        private readonly global::System.Collections.Generic.List<Restriction> _restrictions = new global::System.Collections.Generic.List<Restriction>();
        [global::ProtoBuf.ProtoMember(3, Name = @"restrictions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Restriction> restrictions
        {
            get { return _restrictions; }
        }

        private HardwareAssignment _hardwareAssignment;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hardwareAssignment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public HardwareAssignment hardwareAssignment
        {
            get { return _hardwareAssignment; }
            set { _hardwareAssignment = value; OnPropertyChanged("hardwareAssignment"); }
        }

        /// <summary>
        /// Module names offered for the hardware assignment, with their device types.
        /// </summary>
        public static Dictionary<string, uint> ModuleNames { get; } = Dependencies.ModuleNamesDefault;

        /// <summary>
        /// The meta store the parameter types of the configuration come from.
        /// </summary>
        public X1MetaStore MetaDefinitions { get; set; }

        /// <summary>
        /// The texts the parameter types are shown with.
        /// </summary>
        public SystemLanguageStorage TextContainer { get; set; }

        /// <summary>
        /// Keeps the meta store and texts and attaches the parameter types that the meta store
        /// gives by feature: the chair drive limit, the display indication, the memory function
        /// and the actuator ids (the BBC actuator type). The other ...Type members stay unset: the
        /// code names no type GUID for them.
        /// </summary>
        public void InitializeDataModel(X1MetaStore metaDefinitions, SystemLanguageStorage textContainer)
        {
            MetaDefinitions = metaDefinitions;
            TextContainer = textContainer;
            MetaTypeFactory factory = MetaTypeFactory.Instance;
            EnumParameterType actuatorType = factory.GetEnumTypeFromMetaStore(EnumFeature.BbcActuatorType, metaDefinitions, textContainer);
            foreach (Actuator actuator in actuators)
            {
                actuator.OutputIdType = actuatorType;
            }
            foreach (BasicSeatFunction function in basicFunctions)
            {
                function.ActuatorRefType = actuatorType;
            }
            foreach (Restriction restriction in restrictions)
            {
                if (restriction.driveRestriction != null)
                {
                    restriction.driveRestriction.ChairDriveLimitType = factory.GetEnumTypeFromMetaStore(EnumFeature.ChairDriveLimit, metaDefinitions, textContainer);
                    restriction.driveRestriction.DisplayIndicationType = factory.GetEnumTypeFromMetaStore(EnumFeature.RestrictionDisplayIndication, metaDefinitions, textContainer);
                }
                if (restriction.memorySeatingRestriction != null)
                {
                    restriction.memorySeatingRestriction.MemoryFunctionIdType = factory.GetEnumTypeFromMetaStore(EnumFeature.MemoryFunctionType, metaDefinitions, textContainer);
                }
                if (restriction.actuatorRestriction != null)
                {
                    restriction.actuatorRestriction.ActuatorIdType = actuatorType;
                }
                foreach (Condition condition in restriction.conditions)
                {
                    if (condition.actuatorAngle != null) condition.actuatorAngle.ActuatorIdType = actuatorType;
                    if (condition.actuatorPosition != null) condition.actuatorPosition.ActuatorIdType = actuatorType;
                }
            }
        }

        /// <summary>
        /// The seat functions of the configuration (its basic functions) by id, named by the user
        /// text or else the function's standard name.
        /// </summary>
        public Dictionary<uint, string> AvailableSeatFunctionIds
        {
            get
            {
                var functions = new Dictionary<uint, string>();
                foreach (BasicSeatFunction function in basicFunctions.Where(item => item.common != null))
                {
                    Dependencies.BasicSeatFunctionIds.TryGetValue(function.common.functionId, out string name);
                    functions[function.common.functionId] = string.IsNullOrEmpty(function.common.userText) ? name : function.common.userText;
                }
                return functions;
            }
        }

        /// <summary>
        /// The actuators of the configuration by logical id, named by their output type.
        /// </summary>
        public Dictionary<uint, string> AvailableActuatorsIds
        {
            get
            {
                var actuatorIds = new Dictionary<uint, string>();
                foreach (Actuator actuator in actuators)
                {
                    actuatorIds[actuator.logicalActuatorId] = DataModelHelper.LookupEnumValue(actuator.OutputIdType, actuator.logicalActuatorId);
                }
                return actuatorIds;
            }
        }

        /// <summary>
        /// The end switches the restrictions' conditions refer to, one per logical id.
        /// </summary>
        public IEnumerable<Switch> UsedEndswitches
        {
            get
            {
                return restrictions.SelectMany(restriction => restriction.conditions)
                    .Where(condition => condition.endSwitch != null).Select(condition => condition.endSwitch)
                    .GroupBy(endSwitch => endSwitch.assignedlogicalEndSwitchId).Select(group => group.First());
            }
        }

        /// <summary>
        /// The logical ids of the inclination sensors the restrictions' conditions refer to.
        /// </summary>
        public IEnumerable<uint> UsedInclinationsSensors
        {
            get
            {
                return restrictions.SelectMany(restriction => restriction.conditions)
                    .Where(condition => condition.inclinationSensorAngle != null)
                    .Select(condition => condition.inclinationSensorAngle.assignedlogicalInclinationSensorId).Distinct();
            }
        }

        /// <summary>
        /// The logical end switches and their names.
        /// </summary>
        public static Dictionary<uint, string> GetEndSwitchIds()
        {
            return Dependencies.EndSwitchIds;
        }

        /// <summary>
        /// The physical end switch inputs of a module and their names: as many as its device type
        /// has inputs (none for an unknown module).
        /// </summary>
        public Dictionary<uint, string> GetEndSwitchIdsPhysicalMapping(string module)
        {
            ModuleNames.TryGetValue(module ?? string.Empty, out uint moduleType);
            Dependencies.EndSwitchesInputNumber.TryGetValue(moduleType, out int inputs);
            return Dependencies.EndSwitchIdsPhysical.Take(inputs).ToDictionary(item => item.Key, item => item.Value);
        }

        /// <summary>
        /// The names of the physical end switch inputs of a module.
        /// </summary>
        public List<string> GetEndSwitchIdsPhysical(string module)
        {
            return GetEndSwitchIdsPhysicalMapping(module).Values.ToList();
        }

        /// <summary>
        /// The modules that can still be chosen: those not used yet, and the given one.
        /// </summary>
        public List<string> GetAvailableModules(List<string> usedModules, string module)
        {
            return ModuleNames.Keys.Where(name => !usedModules.Contains(name) || name == module).ToList();
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
