namespace Jalvetia.Obvono.Cloud.DataTypes
{
    /// <summary>
    /// Interface for registered device.
    /// </summary>
    public interface IRegisteredDevice
    {
        /// <summary>
        /// The device name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Unique identifier for device.
        /// </summary>
        string UniversallyUniqueIdentifier { get; set; }

        /// <summary>
        /// The Operating System used by device.
        /// </summary>
        string OperatingSystem { get; set; }

        /// <summary>
        /// The processor used in device.
        /// </summary>
        string Hardware { get; set; }

        /// <summary>
        /// The application name and version.
        /// </summary>
        string AppVersion { get; set; }
    }
}
