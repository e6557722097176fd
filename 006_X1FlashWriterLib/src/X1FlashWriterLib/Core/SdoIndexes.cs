/*
 * Gives numeric tags to kinds of data block and lists the SDO object dictionary indexes and
 * sub-indexes used to address entries on a device, plus two fixed node IDs. Each group pairs one
 * index constant with the sub-index constants that select entries beneath it. The file holds no
 * state or behavior.
 */
namespace X1FlashWriterLib.Core
{
    /// <summary>
    /// The member values are the tags themselves; C# lets two members share a value, which would
    /// make turning a number back into a name ambiguous.
    /// </summary>
    public enum DataBlockTypes
    {
        XfpHeader = 0xE854,
        XfwHeader = 0xE855,
        SoftwareDescriptorV1 = 0xE856,
        SoftwareDescriptorV2 = 0xE857,
        MainApplication = 0xE860,
        SupervisionApplication = 0xE862,
        StartManagerData = 0xE864,
        FileDescriptor = 0xE870,
        GenericContainerDescriptor = 0xE874,
        FileData = 0xE880,
        FileDataV2 = 0xE881,
        GenericSwBinaryDescriptor = 0xE890,
        GenericSwBinary = 0xE891
    }

    /// <summary>
    /// Because these are public const, each assembly that uses them keeps its own copy, so a
    /// changed value reaches it only after that assembly is rebuilt.
    /// </summary>
    public static class SdoIndexes
    {
        public const uint StartmanagerSdoIndex = 0x2FFF;
        public const uint StatusSdoSubIndex = 1;
        public const uint CommandSdoSubIndex = 2;
        public const uint DataSdoSubIndex = 3;
        public const uint DataSizeSdoSubIndex = 4;
        public const uint TransferBlockSizeSubIndex = 5;

        public const uint UpdaterSdoIndex = 0x2FFE;
        public const uint SlaveStartManagerSubIndex = 0;

        public const uint DeviceControlSdoIndex = 0x2001;
        public const uint DeviceControlCmdSubIndex = 1;

        public const uint ProgrammerAccessSdoIndex = 0x2101;
        public const uint ProgrammerAccessCmdSubIndex = 1;
        public const uint ProgrammerAccessStatusSubIndex = 2;

        public const uint NetworkControlSdoIndex = 0x2012;
        public const uint NetworkControlCmdSubIndex = 1;

        public const uint VersionInfoSdoIndex = 0x2FFD;
        public const uint MainStartManagerSoftwareVersion = 1;
        public const uint MainApplicationSoftwareVersion = 2;
        public const uint MainTestSoftwareVersion = 3;
        public const uint SupervisionStartManagerSoftwareVersion = 4;
        public const uint SupervisionApplicationSoftwareVersion = 5;
        public const uint HardwareVersion = 6;
        public const uint MainStartManagerToolSupportMinVersion = 7;
        public const uint MainApplicationToolSupportMinVersion = 8;
        public const uint GuiResourcesVersion = 9;

        /// <summary>
        /// 0x1018 is the CANopen standard identity object; its sub-indexes 1 to 4 hold vendor,
        /// product, revision and serial number.
        /// </summary>
        public const uint IdentitySdoIndex = 0x1018;
        public const uint IdentityVendor = 1;
        public const uint IdentityProduct = 2;
        public const uint IdentityRevision = 3;
        public const uint IdentitySerial = 4;

        public const uint FileTransferSdoIndex = 0x2004;

        public const uint GobexSdoIndex = 0x2005;

        public const int PowerBaseNodeId = 1;
        public const int LogicalMasterNodeId = 2;
    }
}
