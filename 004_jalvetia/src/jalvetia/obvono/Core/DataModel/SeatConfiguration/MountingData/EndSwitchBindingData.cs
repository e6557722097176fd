/*
 * Wraps one end switch binding so that a module, a logical end switch and a physical end switch
 * can be chosen by display name. Logical names come from the static SeatConfig.GetEndSwitchIds
 * map. Physical names come from the seat configuration's mapping for the selected module, so the
 * physical choice and its list both depend on Module. Setting Module announces a
 * PhysicalEndSwitches change so the offered physical pins are read again.
 */
using Jalvetia.Obvono.Core.Extensions;
using prineNia;
using System.Collections.Generic;
using System.Linq;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.MountingData
{
    public class EndSwitchBindingData : BindingData
    {
        /// <summary>
        /// Seat configuration
        /// </summary>
        public SeatConfig SeatConfiguration { get; }

        /// <summary>
        /// Creates an instance of EndSwitchBindingData
        /// </summary>
        /// <param name="seatConfiguration">Seat configuration</param>
        /// <param name="endSwitchId">End switch id</param>
        /// <param name="modules">Unused modules</param>
        public EndSwitchBindingData(SeatConfig seatConfiguration, uint endSwitchId, List<string> modules)
        {
            SeatConfiguration = seatConfiguration;
            // A new binding carries only the logical id, so module and physical pin start unset.
            EndSwitchBinding = new EndswitchBinding { logicalEndswitchId = endSwitchId };
            Modules = modules;
        }

        /// <summary>
        /// Creates an instance of EndSwitchBindingData
        /// </summary>
        /// <param name="seatConfiguration">Seat configuration</param>
        /// <param name="endSwitchBinding">End switch binding</param>
        /// <param name="moduleType">Module type</param>
        /// <param name="modules">Uused modules</param>
        public EndSwitchBindingData(SeatConfig seatConfiguration, EndswitchBinding endSwitchBinding, uint moduleType, List<string> modules)
        {
            SeatConfiguration = seatConfiguration;
            EndSwitchBinding = endSwitchBinding;
            // Setting ModuleType looks up the matching module name and assigns Module, which
            // raises change events while the object is still being built.
            ModuleType = moduleType;
            Modules = modules;
        }

        /// <summary>
        /// End switch binding
        /// </summary>
        public EndswitchBinding EndSwitchBinding { get; }

        /// <summary>
        /// LogicalEndswitchPin
        /// </summary>
        public string LogicalEndSwitch
        {
            get
            {
                // An id missing from the map yields an empty string rather than null.
                SeatConfig.GetEndSwitchIds().TryGetValue(EndSwitchBinding.logicalEndswitchId, out var logicalEndSwitch);
                return logicalEndSwitch ?? string.Empty;
            }

            set
            {
                // Reverse lookup by display name: a name not in the map stores the default id 0.
                // This setter raises no change event.
                EndSwitchBinding.logicalEndswitchId = SeatConfig.GetEndSwitchIds().FirstOrDefault(x => x.Value == value).Key;
            }
        }

        /// <summary>
        /// Logical end switch ids
        /// </summary>
        public string[] LogicalEndSwitches
        {
            get
            {
                return new string[] { LogicalEndSwitch };
            }
        }

        /// <summary>
        /// Module
        /// </summary>
        public override string Module
        {
            get => base.Module;
            set
            {
                // Unlike the base setter, this announces PhysicalEndSwitches on every set, even
                // when the value is unchanged.
                base.Module = value;
                OnPropertyChanged("PhysicalEndSwitches");
            }
        }

        /// <summary>
        /// Physical EndswitchPin
        /// </summary>
        public string PhysicalEndSwitch
        {
            get
            {
                // The mapping is fetched for the current Module, so the same stored physical id
                // can show a different name, or an empty string, after the module changes.
                SeatConfiguration.GetEndSwitchIdsPhysicalMapping(Module).TryGetValue(EndSwitchBinding.physicalEndswitchId, out var physicalEndSwitch);
                return physicalEndSwitch ?? string.Empty;
            }

            set
            {
                // An unmatched name stores id 0, and no change event is raised.
                EndSwitchBinding.physicalEndswitchId = SeatConfiguration.GetEndSwitchIdsPhysicalMapping(Module).FirstOrDefault(x => x.Value == value).Key;
            }
        }

        /// <summary>
        /// Physical end switch ids
        /// </summary>
        public List<string> PhysicalEndSwitches
        {
            get
            {
                // With no module selected there are no physical pins to offer.
                if (string.IsNullOrEmpty(Module))
                {
                    return new List<string>();
                }

                List<string> physicalEndSwitches = new List<string>();
                // The list stays empty unless the module name has a type in SeatConfig.ModuleNames
                // and that type has an entry in Dependencies.EndSwitchesInputNumber. Only then is
                // the seat configuration asked for the module's physical end switch names.
                if (Dependencies.EndSwitchesInputNumber != null
                    && SeatConfig.ModuleNames != null
                    && SeatConfig.ModuleNames.ContainsKey(Module)
                    && Dependencies.EndSwitchesInputNumber.ContainsKey(SeatConfig.ModuleNames[Module]))
                {
                    physicalEndSwitches = SeatConfiguration.GetEndSwitchIdsPhysical(Module);
                }

                return physicalEndSwitches;
            }
        }
    }
}
