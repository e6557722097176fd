using Jalvetia.Obvono.Core.Extensions;
using prineNia;
using System.Collections.Generic;
using System.Linq;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.MountingData
{
    /// <summary>
    /// View model for one actuator's binding; the binding object it wraps is what gets written into
    /// the hardware assignment.
    /// </summary>
    public class ActuatorBindingData : BindingData
    {
        /// <summary>
        /// Represents seat configuration actuator data
        /// </summary>
        private readonly Actuator _actuator;

        /// <summary>
        /// Creates an instance of ActuatorBindingData
        /// </summary>
        /// <param name="actuator">Seat configuration actuator data</param>
        /// <param name="modules">Uused modules</param>
        public ActuatorBindingData(Actuator actuator, List<string> modules)
        {
            _actuator = actuator;
            ActuatorBinding = new ActuatorBinding { logicalActuatorId = actuator.logicalActuatorId };
            Modules = modules;

            // A pin is preset only when the binding has no assigned pin yet, so a loaded binding
            // keeps its stored pin.
            if (Dependencies.ModuleOutputs != null && !(ActuatorBinding.assignedBbcIdSpecified))
            {
                // Indexes ModuleOutputs by the key 0, so the first pin is taken only if that key
                // is present.
                BbcId = Dependencies.ModuleOutputs[0];
            }
        }

        /// <summary>
        /// Creates an instance of ActuatorBindingData
        /// </summary>
        /// <param name="actuator">Seat configuration actuator data</param>
        /// <param name="actuatorBinding">Actuator Binding</param>
        /// <param name="moduleType">Module type</param>
        /// <param name="modules">Unused modules</param>
        public ActuatorBindingData(Actuator actuator, ActuatorBinding actuatorBinding, uint moduleType, List<string> modules)
        {
            _actuator = actuator;
            ActuatorBinding = actuatorBinding;
            ModuleType = moduleType;
            Modules = modules;

            if (Dependencies.ModuleOutputs != null && !(ActuatorBinding.assignedBbcIdSpecified))
            {
                BbcId = Dependencies.ModuleOutputs[0];
            }
        }

        /// <summary>
        /// Actuator binding
        /// </summary>
        public ActuatorBinding ActuatorBinding { get; }

        /// <summary>
        /// Id of the logical actuator
        /// </summary>
        public string ActuatorId
        {
            get
            {
                // Maps the stored logical actuator id to its display name through the actuator's
                // output enum type.
                var enumType = _actuator.OutputIdType.EnumDispTypeRef;
                // If the id is not among the enumerator values, IndexOf gives -1 and no name is
                // returned.
                int index = enumType.EnumeratorValues.IndexOf(ActuatorBinding.logicalActuatorId);
                return index < 0 ? null : enumType.DisplayNames[index];
            }
            // Kept empty because the actuator of a binding is fixed; only the getter matters.
            set { }
        }

        /// <summary>
        /// Logical actuator ids
        /// </summary>
        public string[] ActuatorIds
        {
            get
            {
                // A single-entry list, so a selector bound to it shows only this binding's
                // actuator.
                return new string[] { ActuatorId };
            }
        }

        /// <summary>
        /// Selected module
        /// </summary>
        public override string Module
        {
            get => base.Module;
            set
            {
                if (base.Module != value)
                {
                    base.Module = value;

                    // Clearing the module also clears the pin, so no pin stays behind without a
                    // module.
                    if (string.IsNullOrEmpty(value))
                    {
                        BbcId = string.Empty;
                    }
                    else if (Dependencies.ModuleOutputs != null && !(ActuatorBinding.assignedBbcIdSpecified))
                    {
                        BbcId = Dependencies.ModuleOutputs[0];
                    }

                    // Raised again after the base already raised it, so listeners see Module
                    // twice.
                    OnPropertyChanged("Module");
                    // The pin list depends on the module, so it has to be refreshed.
                    OnPropertyChanged("BbcIds");
                }
            }
        }

        /// <summary>
        /// Selected BBC pin of the module 
        /// </summary>
        public string BbcId
        {
            get => Dependencies.ModuleOutputs[ActuatorBinding.assignedBbcId];
            set
            {
                // An unknown value matches no pin and falls back to the default key 0.
                ActuatorBinding.assignedBbcId = Dependencies.ModuleOutputs.FirstOrDefault(x => x.Value == value).Key;
                OnPropertyChanged("BbcId");
            }
        }

        /// <summary>
        /// BBC ids of the target module
        /// </summary>
        public List<string> BbcIds
        {
            get
            {
                if (string.IsNullOrEmpty(Module))
                {
                    return new List<string>();
                }

                List<string> bbcIds = new List<string>();
                if (Dependencies.ActuatorsOutputNumber != null
                    && SeatConfig.ModuleNames != null
                    && SeatConfig.ModuleNames.ContainsKey(Module)
                    && Dependencies.ActuatorsOutputNumber.ContainsKey(SeatConfig.ModuleNames[Module]))
                {
                    var actuatorsOutputNumber = Dependencies.ActuatorsOutputNumber[SeatConfig.ModuleNames[Module]];
                    // The range is inclusive, so an output number of 3 gives the first 4 pins,
                    // indices 0 to 3.
                    bbcIds = Dependencies.ModuleOutputs?.Values.ToList().GetRange(0, actuatorsOutputNumber + 1);
                }
                return bbcIds;
            }
        }
    }
}
