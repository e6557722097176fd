namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// The hardware record of a device (84 bytes on the system): seven numbers, then the
    /// manufacturing date (12), model number (12) and OEM information (32) as text.
    /// </summary>
    public class X1HwVersionInfo
    {
        public const int Size = 84;

        public uint DeviceTypeGuid { get; set; }
        public uint MajorVer { get; set; }
        public uint MinorVer { get; set; }
        public uint SerialNumber { get; set; }
        public uint EcnNumber { get; set; }
        public uint HwModifier { get; set; }
        public uint DeviceNameTextGuid { get; set; }
        public string ManufacturingDate { get; set; }
        public string ModelNumber { get; set; }
        public string OemInformation { get; set; }
    }
}
