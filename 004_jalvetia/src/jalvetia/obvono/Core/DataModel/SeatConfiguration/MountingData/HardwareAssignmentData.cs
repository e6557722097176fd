/*
 * Keeps an editable set of actuator, end switch and mounting bindings in step with a hardware
 * assignment model and its seat configuration. The constructor either creates fresh bindings from
 * the seat configuration or restores them from the model's required modules, and subscribes to
 * each binding's change events. When a binding's Module changes, DataPropertyChanged calls
 * UpdateModel, which recomputes the module list offered and rebuilds the model's required modules
 * from every binding. Update reconciles the binding lists after the seat configuration changes.
 * Reading HwAssignmentModel runs UpdateModel first.
 */
using Jalvetia.Obvono.Core.Extensions;
using prineNia;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.MountingData
{
    public class HardwareAssignmentData : BindingData
    {
        /// <summary>
        /// The model that UpdateModel rewrites in place; the constructor reads its required modules
        /// to restore bindings.
        /// </summary>
        private readonly HardwareAssignment _hwAssignmentModel;
        /// <summary>
        /// Set while UpdateModel runs so that Module change events raised during the rebuild do not
        /// start a second rebuild.
        /// </summary>
        private bool _updatingModel;

        /// <summary>
        /// Seat configuration
        /// </summary>
        public SeatConfig SeatConfiguration { get; }

        /// <summary>
        /// Hardware assignment model
        /// </summary>
        public HardwareAssignment HwAssignmentModel
        {
            get
            {
                // Every read rebuilds the required modules from the current bindings with an empty
                // module hint, so the returned model matches the bindings at the cost of a full
                // rebuild.
                UpdateModel();
                return _hwAssignmentModel;
            }
        }

        /// <summary>
        /// Actuator bindings
        /// </summary>
        public ObservableCollection<ActuatorBindingData> ActuatorBindings { get; }

        /// <summary>
        /// End switch bindings
        /// </summary>
        public ObservableCollection<EndSwitchBindingData> EndSwitchBindings { get; }

        /// <summary>
        /// Mounting bindings
        /// </summary>
        public ObservableCollection<MountingViewData> MountingBindings { get; }

        /// <summary>
        /// Creates an instance of HardwareAssignmentData
        /// </summary>
        /// <param name="seatConfiguration">Seat configuration</param>
        /// <param name="hwAssignmentModel">Hardware assignment model</param>
        public HardwareAssignmentData(SeatConfig seatConfiguration, HardwareAssignment hwAssignmentModel)
        {
            SeatConfiguration = seatConfiguration;
            _hwAssignmentModel = hwAssignmentModel;
            ActuatorBindings = new ObservableCollection<ActuatorBindingData>();
            EndSwitchBindings = new ObservableCollection<EndSwitchBindingData>();
            MountingBindings = new ObservableCollection<MountingViewData>();
            // With no module names known, all three lists stay empty and Modules is left unset.
            if (SeatConfig.ModuleNames != null)
            {
                // The ModuleType setter takes this same lock, and the restoring binding
                // constructors call it on this thread; Monitor locks are reentrant, so the nesting
                // does not block.
                lock (SeatConfig.ModuleNames)
                {
                    // At first every known module name is offered; UpdateModel narrows this list
                    // later.
                    Modules = SeatConfig.ModuleNames.Keys.ToList();
                    // With no required modules in the model, bindings are created from the seat
                    // configuration with no module selected. Otherwise they are restored from the
                    // stored required modules.
                    if (hwAssignmentModel.requiredModules.Count == 0)
                    {
                        foreach (Actuator actuator in seatConfiguration.actuators)
                        {
                            var actuatorBindingData = new ActuatorBindingData(actuator, Modules);
                            // The handler is attached only after construction, so Module values
                            // set inside the binding constructors do not trigger UpdateModel.
                            actuatorBindingData.PropertyChanged += DataPropertyChanged;
                            ActuatorBindings.Add(actuatorBindingData);
                        }

                        foreach (Switch swtch in seatConfiguration.UsedEndswitches)
                        {
                            var endSwitchBindingData = new EndSwitchBindingData(seatConfiguration, swtch.assignedlogicalEndSwitchId, Modules);
                            endSwitchBindingData.PropertyChanged += DataPropertyChanged;
                            EndSwitchBindings.Add(endSwitchBindingData);
                        }

                        // Creates a mounting entry for each used inclination sensor that has none
                        // yet.
                        UpdateMountings(seatConfiguration);
                    }
                    else
                    {
                        // Each stored module's device type id is passed as ModuleType, so every
                        // restored binding selects the module name mapped to that type, or none if
                        // the type has no name.
                        foreach (var module in hwAssignmentModel.requiredModules)
                        {
                            foreach (ActuatorBinding actuatorBinding in module.actuatorBindings)
                            {
                                var actuatorBindingData = new ActuatorBindingData(
                                    seatConfiguration.actuators.FirstOrDefault(x => x.logicalActuatorId == actuatorBinding.logicalActuatorId),
                                    actuatorBinding, module.assignedDeviceTypeId, Modules);
                                actuatorBindingData.PropertyChanged += DataPropertyChanged;
                                ActuatorBindings.Add(actuatorBindingData);
                            }

                            foreach (EndswitchBinding endswitchBinding in module.endSwitchBindings)
                            {
                                var endSwitchBindingData = new EndSwitchBindingData(seatConfiguration, endswitchBinding, module.assignedDeviceTypeId, Modules);
                                endSwitchBindingData.PropertyChanged += DataPropertyChanged;
                                EndSwitchBindings.Add(endSwitchBindingData);
                            }

                            // A module without a mounting reads as sensor id 0 and gets no
                            // mounting entry. The id 2161246215 is also skipped, as it is in
                            // UpdateMountings.
                            var inclinationSensorId = module.mounting?.assignedLogicalInclinationSensorId ?? 0;
                            if (inclinationSensorId != 0 && inclinationSensorId != 2161246215)
                            {
                                // The stored mounting is prepared from the seat's meta definitions
                                // and texts before it is wrapped, as new mountings in
                                // UpdateMountings are.
                                module.mounting.InitializeDataModel(seatConfiguration.MetaDefinitions, seatConfiguration.TextContainer);
                                var mountingViewData = new MountingViewData(module.mounting, module.assignedDeviceTypeId, Modules);
                                mountingViewData.PropertyChanged += DataPropertyChanged;
                                MountingBindings.Add(mountingViewData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the hardware assignment data from the seat configuration
        /// </summary>
        /// <param name="seatConfiguration"></param>
        public void Update(SeatConfig seatConfiguration)
        {
            // Adds a binding for each seat actuator that has none yet. Existing bindings are kept,
            // so their module selections survive. New bindings reach the model on the next
            // UpdateModel.
            foreach (Actuator actuator in seatConfiguration.actuators)
            {
                var actuatorBinding = GetActuatorBindingData(actuator.logicalActuatorId);
                if (actuatorBinding == null)
                {
                    var actuatorBindingData = new ActuatorBindingData(actuator, Modules);
                    actuatorBindingData.PropertyChanged += DataPropertyChanged;
                    ActuatorBindings.Add(actuatorBindingData);
                }
            }

            // Remove bindings in reverse order because bindings could refer to each other
            for (int i = ActuatorBindings.Count - 1; i >= 0; --i)
            {
                // A binding is dropped when its logical actuator id no longer matches a seat
                // actuator. Walking from the end means RemoveAt never shifts an index that is
                // still to be visited.
                var actuator = seatConfiguration.actuators.FirstOrDefault(x => x.logicalActuatorId == ActuatorBindings[i].ActuatorBinding.logicalActuatorId);
                if (actuator == null)
                {
                    ActuatorBindings.RemoveAt(i);
                }
            }

            // End switches are reconciled the same way, keyed by the logical end switch id
            // assigned to each used switch.
            foreach (Switch swtch in seatConfiguration.UsedEndswitches)
            {
                var endSwitchBinding = GetEndSwitchBindingData(swtch.assignedlogicalEndSwitchId);
                if (endSwitchBinding == null)
                {
                    var endSwitchBindingData = new EndSwitchBindingData(seatConfiguration, swtch.assignedlogicalEndSwitchId, Modules);
                    endSwitchBindingData.PropertyChanged += DataPropertyChanged;
                    EndSwitchBindings.Add(endSwitchBindingData);
                }
            }

            // Remove bindings in reverse order because bindings could refer to each other
            for (int i = EndSwitchBindings.Count - 1; i >= 0; --i)
            {
                var endSwitch = seatConfiguration.UsedEndswitches.FirstOrDefault(x => x.assignedlogicalEndSwitchId == EndSwitchBindings[i].EndSwitchBinding.logicalEndswitchId);
                if (endSwitch == null)
                {
                    EndSwitchBindings.RemoveAt(i);
                }
            }

            // Unlike the constructor, this call asks for cleanup, so mountings for sensors that
            // are no longer used are removed.
            UpdateMountings(seatConfiguration, true);
        }

        /// <summary>
        /// Adds a default mounting for each used inclination sensor id that has none, skipping the
        /// id 2161246215. With cleanup set, it also removes mountings whose sensor id is not in the
        /// used list.
        /// </summary>
        private void UpdateMountings(SeatConfig seatConfiguration, bool cleanup = false)
        {
            foreach (var usedInclinationSensor in seatConfiguration.UsedInclinationsSensors)
            {
                if (usedInclinationSensor != 2161246215)
                {
                    var mountingViewData = GetMountingViewData(usedInclinationSensor);
                    if (mountingViewData == null)
                    {
                        // A new mounting is initialised from the seat's meta definitions and
                        // texts, then given default values, and is wrapped with the current module
                        // list and no module selected.
                        var mounting = new Mounting { assignedLogicalInclinationSensorId = usedInclinationSensor };
                        mounting.InitializeDataModel(seatConfiguration.MetaDefinitions, seatConfiguration.TextContainer);
                        mounting.SetDefaults();

                        var newMountingViewData = new MountingViewData(mounting, Modules);
                        newMountingViewData.PropertyChanged += DataPropertyChanged;
                        MountingBindings.Add(newMountingViewData);
                    }
                }
            }

            // Remove bindings in reverse order because bindings could refer to each other
            if (cleanup)
            {
                for (int i = MountingBindings.Count - 1; i >= 0; --i)
                {
                    // FirstOrDefault returns 0 when no used sensor matches, so a result of 0 marks
                    // the mounting for removal.
                    var foundSensor = seatConfiguration.UsedInclinationsSensors.FirstOrDefault(
                        inclinationSensor => inclinationSensor == MountingBindings[i].Mounting.assignedLogicalInclinationSensorId);
                    if (foundSensor == 0)
                    {
                        MountingBindings.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the modules from the bindings data
        /// </summary>
        public void UpdateModules()
        {
            var allUsedModules = new List<string>();
            foreach (var actuatorBinding in ActuatorBindings)
            {
                if (!string.IsNullOrEmpty(actuatorBinding.Module) && !allUsedModules.Contains(actuatorBinding.Module))
                {
                    allUsedModules.Add(actuatorBinding.Module);
                }
            }

            foreach (var endSwitchBinding in EndSwitchBindings)
            {
                if (!string.IsNullOrEmpty(endSwitchBinding.Module) && !allUsedModules.Contains(endSwitchBinding.Module))
                {
                    allUsedModules.Add(endSwitchBinding.Module);
                }
            }

            foreach (var mountingBinding in MountingBindings)
            {
                if (!string.IsNullOrEmpty(mountingBinding.Module) && !allUsedModules.Contains(mountingBinding.Module))
                {
                    allUsedModules.Add(mountingBinding.Module);
                }
            }
        }

        /// <summary>
        /// These lookups return the first binding with the given id, or null when none exists;
        /// Update and UpdateMountings add a binding when the result is null.
        /// </summary>
        private ActuatorBindingData GetActuatorBindingData(uint logicalActuatorId)
        {
            return ActuatorBindings.FirstOrDefault(actuatorBinding => actuatorBinding.ActuatorBinding.logicalActuatorId == logicalActuatorId);
        }

        private EndSwitchBindingData GetEndSwitchBindingData(uint logicalEndSwitchId)
        {
            return EndSwitchBindings.FirstOrDefault(endSwitchBinding => endSwitchBinding.EndSwitchBinding.logicalEndswitchId == logicalEndSwitchId);
        }

        private MountingViewData GetMountingViewData(uint inclinationSensorId)
        {
            return MountingBindings.FirstOrDefault(mountingViewData => mountingViewData.Mounting.assignedLogicalInclinationSensorId == inclinationSensorId);
        }

        /// <summary>
        /// Only Module changes lead to a rebuild. The sender's new module name goes on to
        /// GetAvailableModules, and a sender that is not a BindingData passes an empty string
        /// instead.
        /// </summary>
        private void DataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("Module".Equals(e.PropertyName) && !_updatingModel)
            {
                BindingData changedData = sender as BindingData;
                string module = string.Empty;
                if (changedData != null)
                {
                    module = changedData.Module;
                }
                UpdateModel(module);
            }
        }

        /// <summary>
        /// Collects the distinct non-empty module names chosen across the actuator, end switch and
        /// mounting bindings, in order of first appearance.
        /// </summary>
        private List<string> GetUsedModules()
        {
            var allUsedModules = new List<string>();

            foreach (var actuatorBinding in ActuatorBindings)
            {
                if (!string.IsNullOrEmpty(actuatorBinding.Module) && !allUsedModules.Contains(actuatorBinding.Module))
                {
                    allUsedModules.Add(actuatorBinding.Module);
                }
            }

            foreach (var endSwitchBinding in EndSwitchBindings)
            {
                if (!string.IsNullOrEmpty(endSwitchBinding.Module) && !allUsedModules.Contains(endSwitchBinding.Module))
                {
                    allUsedModules.Add(endSwitchBinding.Module);
                }
            }

            foreach (var mountingBinding in MountingBindings)
            {
                if (!string.IsNullOrEmpty(mountingBinding.Module) && !allUsedModules.Contains(mountingBinding.Module))
                {
                    allUsedModules.Add(mountingBinding.Module);
                }
            }

            return allUsedModules;
        }

        /// <summary>
        /// Rebuilds the model from scratch. Each binding is filed under the entry GetRequiredModule
        /// returns for its ModuleType. For example, an actuator on a module of type 3 goes under
        /// type 3, while one with no module reads as type 0 and goes under type 0.
        /// </summary>
        private void UpdateModel(string module = "")
        {
            _updatingModel = true;
            // The new list is computed from the modules in use plus the module just changed, and
            // the same list is then handed to every binding below.
            Modules = SeatConfiguration.GetAvailableModules(GetUsedModules(), module);

            // Clearing first means a binding that moved to another module is not left under its
            // old entry.
            _hwAssignmentModel.requiredModules.Clear();
            foreach (var actuatorBinding in ActuatorBindings)
            {
                _hwAssignmentModel.GetRequiredModule(actuatorBinding.ModuleType).actuatorBindings.Add(actuatorBinding.ActuatorBinding);
                actuatorBinding.Modules = Modules;
            }

            foreach (var endSwitchBinding in EndSwitchBindings)
            {
                _hwAssignmentModel.GetRequiredModule(endSwitchBinding.ModuleType).endSwitchBindings.Add(endSwitchBinding.EndSwitchBinding);
                endSwitchBinding.Modules = Modules;
            }

            foreach (var mountingBinding in MountingBindings)
            {
                // Each module holds one mounting, so when two mountings share a module the last
                // one wins; mountings without a module (type 0) each get an entry of their own.
                var requiredModule = _hwAssignmentModel.GetRequiredModule(mountingBinding.ModuleType);
                if (requiredModule.mounting != null && mountingBinding.ModuleType == 0)
                {
                    requiredModule = new RequiredModule { assignedDeviceTypeId = 0 };
                    _hwAssignmentModel.requiredModules.Add(requiredModule);
                }
                requiredModule.mounting = mountingBinding.Mounting;
                mountingBinding.Modules = Modules;
            }
            // Cleared at the end so that later Module changes trigger a rebuild again.
            _updatingModel = false;
        }
    }
}
