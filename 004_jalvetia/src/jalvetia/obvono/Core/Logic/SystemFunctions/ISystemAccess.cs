/*
 * Declares asynchronous device access for system functions. It writes and reads Gobex parameters,
 * fetches monitor values, switches monitors on or off, and triggers a system state.
 */
using System;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Logic.SystemFunctions
{
    public interface ISystemAccess : IDisposable
    {
        Task WriteGobexAsync(BaseParameter theParam);

        Task GetMonitorValues(System.Collections.Generic.List<BaseMonitorValue> monitorParameter);

        Task ActivateMonitor(bool activate, uint monitorValueDeviceId, uint monitorValueGuid);

        Task ReadGobexValue(BaseParameter parameter);

        Task TriggerSystemState(uint accessMode);

        /// <summary>
        /// Cancellation is synchronous and keyed by parameter GUID.
        /// </summary>
        void CancelReadGobexValue(uint guid);
    }
}
