/*
 * Collects CANopen object dictionary indexes and subindexes for the start manager, updater, device
 * control, programmer access, network control, version info, identity and file transfer entries,
 * plus two fixed node ids. Every value is a plain constant, so nothing ties a subindex to the
 * index it belongs with.
 */
namespace X1FlashWriterLib.Core
{
    public static class SdoIndexes
    {
        /// <summary>
        /// Subindexes 0x01 to 0x05 below go with this index. Status, command, data, data size and
        /// transfer block size are separate entries under it.
        /// </summary>
        public const uint StartmanagerSdoIndex = 0x2FFF;

        public const uint StatusSdoSubIndex = 0x01;
        public const uint CommandSdoSubIndex = 0x02;
        public const uint DataSdoSubIndex = 0x03;
        public const uint DataSizeSdoSubIndex = 0x04;
        public const uint TransferBlockSizeSubIndex = 0x05;

        public const uint UpdaterSdoIndex = 0x2FFE;

        public const uint SlaveStartManagerSubIndex = 0x00;

        public const uint DeviceControlSdoIndex = 0x2001;
        public const uint DeviceControlCmdSubIndex = 0x01;

        public const uint ProgrammerAccessSdoIndex = 0x2101;
        public const uint ProgrammerAccessCmdSubIndex = 0x01;
        public const uint ProgrammerAccessStatusSubIndex = 0x02;

        public const uint NetworkControlSdoIndex = 0x2012;
        public const uint NetworkControlCmdSubIndex = 0x01;

        /// <summary>
        /// Subindexes 0x01 to 0x09 each address a different version value under 0x2FFD, for example
        /// 0x06 for the hardware version.
        /// </summary>
        public const uint VersionInfoSdoIndex = 0x2FFD;
        public const uint MainStartManagerSoftwareVersion = 0x01;
        public const uint MainApplicationSoftwareVersion = 0x02;
        public const uint MainTestSoftwareVersion = 0x03;
        public const uint SupervisionStartManagerSoftwareVersion = 0x04;
        public const uint SupervisionApplicationSoftwareVersion = 0x05;
        public const uint HardwareVersion = 0x06;
        public const uint MainStartManagerToolSupportMinVersion = 0x07;
        public const uint MainApplicationToolSupportMinVersion = 0x08;
        public const uint GuiResourcesVersion = 0x09;

        /// <summary>
        /// 0x1018 is the standard CANopen identity object. Its subindexes 1 to 4 hold vendor id,
        /// product code, revision number and serial number.
        /// </summary>
        public const uint IdentitySdoIndex = 0x1018;

        public const uint IdentityVendor = 0x01;
        public const uint IdentityProduct = 0x02;
        public const uint IdentityRevision = 0x03;
        public const uint IdentitySerial = 0x04;

        // Sdo indexes to support extended flashable areas
        public const uint FileTransferSdoIndex = 0x2004;
        public const uint GobexSdoIndex = 0x2005;

        /// <summary>
        /// Node ids are declared as int while the indexes are uint, so code that mixes them needs a
        /// cast.
        /// </summary>
        public const int PowerBaseNodeId = 1;
        public const int LogicalMasterNodeId = 2;
    }
}
