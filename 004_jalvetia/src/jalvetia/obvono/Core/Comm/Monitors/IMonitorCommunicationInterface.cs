/*
 * Asynchronous monitor access: writing a MonitorGobex, setting PDOs, and reading monitor values
 * and object entries all return Tasks. Opening and closing real-time PDO connections stay
 * synchronous and return int.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Comm.Monitors
{
    public interface IMonitorCommunicationInterface : IDisposable
    {
        Task<bool> WriteGobex(MonitorGobex monitorGobex);
        Task SetMonitorValuePdos(uint[] pdos);
        Task<bool> GetMonitorValues(List<KeyValueObject> monitors);
        Task<int> GetObjectEntry(BaseMonitorValue monitor, byte[] data);
        Task<List<KeyValueObject>> GetObjectEntries(List<BaseMonitorValue> notStaticMonitors);
        int OpenRtPdoConnection(int pdoId, uint cobId, int mapCount, uint[] mappingSets);
        int CloseRtPdoConnection(int pdoNUmber);
        Task<bool> GetMonitorValue(uint monitorGuid, byte[] value);
    }
}
