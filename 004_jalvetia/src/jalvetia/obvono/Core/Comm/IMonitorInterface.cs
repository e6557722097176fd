/*
 * Declares synchronous monitor access: setting monitor PDOs, reading one or many monitor values,
 * and opening or closing real-time PDO connections.
 */
using System.Collections.Generic;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Comm
{
    public interface IMonitorInterface
    {
        void SetMonitorValuePdos(uint[] pdos);

        void GetMonitorValue(uint monitorGuid, byte[] value, out uint timeVal);

        void GetMonitorValues(List<KeyValueObject> monitors, int maxPacketSize);

        /// <summary>
        /// Returns an int and also yields a size through the out parameter.
        /// </summary>
        int GetObjectEntry(BaseMonitorValue baseMonitorValue, byte[] data, out uint size);

        int GetObjectEntries(List<BaseMonitorValue> baseMonitors, List<KeyValueObject> data);

        int OpenRtPdoConnection(int pdoId, uint cobId, int mapCount, uint[] mappingSets);

        int CloseRtPdoConnection(int pdoNumber);
    }
}
