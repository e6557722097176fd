using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalviTix.CanOpen;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Logic.SystemFunctions
{
    /// <summary>
    /// The connected system as the guided system functions use it: values and monitors by GUID
    /// through the device side's IGobexHandler, system states as commands to the programmer access
    /// object (0x2101 sub 1) of the logical master, as the flash writer sends them.
    /// </summary>
    public class SystemAccess : ISystemAccess
    {
        private const uint ProgrammerAccessSm = 0x2101;
        private const uint ProgrammerAccessSmCommandSubIdx = 0x01;
        private const uint SdoTimeout = 1000;

        private readonly IGobexHandler _gobexHandler;
        private readonly SdoSession _logicalMaster;

        public SystemAccess(IGobexHandler gobexHandler, SdoSession logicalMaster)
        {
            _gobexHandler = gobexHandler;
            _logicalMaster = logicalMaster;
        }

        public Task WriteGobexAsync(BaseParameter theParam)
        {
            return _gobexHandler.DoWriteGobexValueAsync(theParam);
        }

        public Task ReadGobexValue(BaseParameter parameter)
        {
            return _gobexHandler.DoReadGobexValueAsync(parameter);
        }

        /// <summary>
        /// Reads the monitors by their GUIDs and decodes each value that came back into it.
        /// </summary>
        public async Task GetMonitorValues(List<BaseMonitorValue> monitorParameter)
        {
            List<KeyValueObject> values = monitorParameter.Select(monitor => new KeyValueObject { Key = monitor.Guid }).ToList();
            if (await _gobexHandler.GetMonitorValues(values))
            {
                for (int i = 0; i < values.Count; i++)
                {
                    if (values[i].Value != null)
                    {
                        MonitorRoot.SetMonitorValue(monitorParameter[i], values[i].Value);
                    }
                }
            }
        }

        /// <summary>
        /// Monitors are read by GUID, which needs no activation on the system.
        /// </summary>
        public Task ActivateMonitor(bool activate, uint monitorValueDeviceId, uint monitorValueGuid)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asks the logical master for the state of the access mode: normal for "always", else the
        /// inhibited, configurable or power-cycle state.
        /// </summary>
        public Task TriggerSystemState(uint accessMode)
        {
            EProgrammerAccessCommand command = ProgrammerCommand((EAccessMode)accessMode);
            return Task.Run(() => _logicalMaster.WriteUInt32(ProgrammerAccessSm, ProgrammerAccessSmCommandSubIdx, SdoTimeout, (uint)command));
        }

        /// <summary>
        /// A read through IGobexHandler runs to its end; there is nothing to stop.
        /// </summary>
        public void CancelReadGobexValue(uint guid)
        {
        }

        /// <summary>
        /// The connection belongs to the program; nothing is released here.
        /// </summary>
        public void Dispose()
        {
        }

        private static EProgrammerAccessCommand ProgrammerCommand(EAccessMode accessMode)
        {
            switch (accessMode)
            {
                case EAccessMode.EE_ACCESS_MODE_ALWAYS:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_NORMAL;
                case EAccessMode.EE_ACCESS_MODE_DRIVE_INHIBIT:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_DRIVE_INHIBIT;
                case EAccessMode.EE_ACCESS_MODE_OUTPUT_INHIBIT:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_OUTPUT_INHIBIT;
                case EAccessMode.EE_ACCESS_MODE_CONFIGURABLE:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE;
                case EAccessMode.EE_ACCESS_MODE_POWER_CYCLE_REQ:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_POWER_OFF_CYCLE_REQUIRED;
                default:
                    throw new ArgumentOutOfRangeException(nameof(accessMode), accessMode, "No system state for this access mode");
            }
        }
    }
}
