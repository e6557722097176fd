using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Edes.Output;
using System.Linq;

namespace Jalvetia.Obvono.Core.Utilities
{
    /// <summary>
    /// Topo device extension methods. Includes tests for reference guids.
    /// </summary>
    public static class X1TopoDeviceExtension
    {
        /// <summary>
        /// Gets list of logical masters in x1 topo.
        /// </summary>
        /// <param name="x1TopoDevices">X1 topo to search master from.</param>
        /// <returns>List of topo devices that are logical masters.</returns>
        public static System.Collections.Generic.List<T> GetLogicalMasters<T>(this System.Collections.Generic.List<T> x1TopoDevices) where T : X1TopoDevice
        {
            if (x1TopoDevices == null)
            {
                return new System.Collections.Generic.List<T>();
            }

            // Devices with a null HwVersion are skipped; the filter keeps list order, and this
            // order decides which device GetLogicalMaster picks.
            return x1TopoDevices.Where(device => device.HwVersion != null
            && (device.HwVersion.DeviceTypeGuid == (uint)Guids.PM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PMParMem
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PMPar
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.IDTeM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.IDTe
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR3M
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR3
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASASimulationMiniM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.AM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.AMM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUMM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUM_B
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUM_BM)).ToList();

        }

        /// <summary>
        /// Gets logical master from x1 topo.
        /// </summary>
        /// <param name="x1TopoDevices">X1 topo to search master from.</param>
        /// <returns>Logical master. Can be null if x1TopoDevices is null.</returns>
        public static T GetLogicalMaster<T>(this System.Collections.Generic.List<T> x1TopoDevices) where T : X1TopoDevice
        {
            // Stays null or default when the list is null or has no entries.
            T returnTopoDeviceRef = default(T);
            var logicalMasters = GetLogicalMasters(x1TopoDevices);

            if (logicalMasters.Any())
            {
                // When several masters are present, a PM is preferred; otherwise the first match
                // in list order is used.
                if (logicalMasters.Count > 1
                    && logicalMasters.HasDevice(Guids.PM))
                {
                    returnTopoDeviceRef = logicalMasters.First(device => device.HwVersion.DeviceTypeGuid == (uint)Guids.PM);
                }
                else
                {
                    returnTopoDeviceRef = logicalMasters.First();
                }
            }
            else if (x1TopoDevices != null && x1TopoDevices.Count > 1)
            {
                // With no recognised master, index 1 is used, not index 0.
                returnTopoDeviceRef = x1TopoDevices[1];
            }

            return returnTopoDeviceRef;
        }

        /// <summary>
        /// Get devices that can use MIO in x1 topo.
        /// </summary>
        /// <typeparam name="T">Type of X1 device.</typeparam>
        /// <param name="x1TopoDevices">X1 topo list to get MIO devices from.</param>
        /// <returns>List of MIO devices in x1 topo.</returns>
        public static System.Collections.Generic.List<T> GetMioDevices<T>(this System.Collections.Generic.List<T> x1TopoDevices) where T : X1TopoDevice
        {
            if (x1TopoDevices == null)
            {
                return new System.Collections.Generic.List<T>();
            }

            // Unlike the master list, this set also includes DTe, PMParM, PMMem and the SpecialASA
            // variants; every logical master guid appears here as well.
            return x1TopoDevices.Where(device => device.HwVersion != null
             && (device.HwVersion.DeviceTypeGuid == (uint)Guids.PMParM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PMMem
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.DTe
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.DTeM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRb
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRbM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR2
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR2M
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRK
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRKM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASASimulation
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASASimulationM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PMParMem
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PMPar
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASASimulationMini
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.IDTeM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.IDTe
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR3M
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR3
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASASimulationMiniM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.AM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.AMM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUMM
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUM_B
                || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUM_BM
                || (device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMMini || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMMiniM) && device.HwVersion.MajorVer >= 3)).ToList();
        }

        /// <summary>
        /// Gets list of power bases in x1 topo.
        /// </summary>
        /// <param name="x1TopoDevices">X1 topo to search power bases from.</param>
        /// <returns>List of topo devices that are power bases.</returns>
        public static System.Collections.Generic.List<T> GetPowerBases<T>(this System.Collections.Generic.List<T> x1TopoDevices) where T : X1TopoDevice
        {
            if (x1TopoDevices == null)
            {
                return new System.Collections.Generic.List<T>();
            }

            // Some guids, such as DTe and SpecialASAMRb, appear both here and in the MIO list, so
            // one device can show up in both results.
            return x1TopoDevices.Where(device => device.HwVersion != null
            && (device.HwVersion.DeviceTypeGuid == (uint)Guids.PPM24Aux
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PPM24AuxM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PPM24
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PPM24M
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.DTe
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.DTeM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUSi10
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PUSi10M
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRb
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRbM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PU_D_H
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PU_D_H_M
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PU_G
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR2M
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMR2
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PU_HS_M8_L
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PU_HS_M8_MS
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.PU_HS_M8_MSM
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRK
            || device.HwVersion.DeviceTypeGuid == (uint)Guids.SpecialASAMRKM))
            .ToList();
        }

        /// <summary>
        /// Checks if topo device has device guid
        /// </summary>
        /// <param name="topoDevice">Topo device to test</param>
        /// <param name="deviceGuid">Guids parameter list</param>
        /// <returns>Returns true if topo device has given device guid, false if not.</returns>
        public static bool HasDevice<T>(this T topoDevice, Guids deviceGuid) where T : X1TopoDevice
        {
            if (topoDevice != null)
            {
                // Unlike the list filters, a null HwVersion is not checked here and throws.
                return topoDevice.HwVersion.DeviceTypeGuid.Equals((uint)deviceGuid);
            }
            return false;
        }

        /// <summary>
        /// Check if topo device has device with given guids
        /// </summary>
        /// <param name="topoDevice">Topo device to test.</param>
        /// <param name="deviceGuids">Guids to search for topo device.</param>
        /// <returns>Returns true if topodevice has device with given guids.</returns>
        public static bool HasDevice<T>(this T topoDevice, Guids[] deviceGuids) where T : X1TopoDevice
        {
            // A null deviceGuids array throws ArgumentNullException from Any; an empty array gives
            // false.
            return (topoDevice != null ? deviceGuids.Any(guid => topoDevice.HwVersion.DeviceTypeGuid.Equals((uint)guid)) : false);
        }

        /// <summary>
        /// Check if topo list has device with given guid
        /// </summary>
        /// <param name="topoDevices">Topo devices to test.</param>
        /// <param name="deviceGuid">Guid to search for in topo devices.</param>
        /// <returns>Returns true if topodevice has device with given guids.</returns>
        public static bool HasDevice<T>(this System.Collections.Generic.List<T> topoDevices, Guids deviceGuid) where T : X1TopoDevice
        {
            // Throws when a list entry is null. Otherwise it is true as soon as any device
            // matches.
            return topoDevices != null ? topoDevices.Any(device => device.HasDevice(deviceGuid)) : false;
        }

        /// <summary>
        /// Check if topo list has any of the device with given guids
        /// </summary>
        /// <param name="topoDevices">Topo devices to test.</param>
        /// <param name="deviceGuids">Guids to search for topo devices.</param>
        /// <returns>Returns true if topodevice has device with given guids.</returns>
        public static bool HasDevice<T>(this System.Collections.Generic.List<T> topoDevices, Guids[] deviceGuids) where T : X1TopoDevice
        {
            return topoDevices != null ? topoDevices.Any(device => device.HasDevice(deviceGuids)) : false;
        }
    }
}
