namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// A Gobex value written for the monitors (IMonitorCommunicationInterface.WriteGobex); no code
    /// reads its members.
    /// </summary>
    public class MonitorGobex
    {
    }
}
