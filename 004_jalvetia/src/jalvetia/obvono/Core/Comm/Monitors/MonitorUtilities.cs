namespace Jalvetia.Obvono.Core.Comm.Monitors
{
    /// <summary>
    /// Helpers for the monitor value stream of the system.
    /// </summary>
    public static class MonitorUtilities
    {
        /// <summary>
        /// UID type codes (bits 16-30 of a GUID, see Guids) of device types (Pride and generic) and
        /// of device ids (MonitorCANObjectGuids).
        /// </summary>
        private const uint UidTypeDeviceTypePride = 0x0001;
        private const uint UidTypeDeviceId = 0x0002;
        private const uint UidTypeDeviceTypeGeneric = 0x0012;

        /// <summary>
        /// True when the GUID names a device type (dev_t) or a device id (dev_id) rather than a
        /// value: the stream carries these to mark whose values follow.
        /// </summary>
        public static bool GuidInMonitorValueStreamIsDevtOrDevId(uint guid)
        {
            if ((guid & 0x80000000) == 0)
            {
                return false;
            }
            uint uidType = (guid >> 16) & 0x7FFF;
            return uidType == UidTypeDeviceTypePride || uidType == UidTypeDeviceTypeGeneric || uidType == UidTypeDeviceId;
        }
    }
}
