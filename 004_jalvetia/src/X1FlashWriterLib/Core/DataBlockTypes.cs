/*
 * Gives each kind of data block a distinct 16-bit code, from headers and descriptors to
 * application images and file data. The codes are not contiguous.
 */
namespace X1FlashWriterLib.Core
{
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
        GenericSwBinary = 0xE891,
    }
}
