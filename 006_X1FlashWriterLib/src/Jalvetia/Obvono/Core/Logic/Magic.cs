/*
 * Groups uint magic constants; the versioned ones are nested enums whose members share their high
 * bytes and differ in the low byte, e.g. MetaMagicV0 0xC1A6BB01 and MetaMagicV1 0xC1A6BB11.
 * SystemBrandingMagic and DeviceBrandingMagic equal the literals that BrandedDevice writes into
 * deserialized brandings before comparing, so changing them here does not change that code.
 */
namespace Jalvetia.Obvono.Core.Logic
{
    public static class Magic
    {
        public enum MetaMagic : uint
        {
            MetaMagicV0 = 0xC1A6BB01,
            MetaMagicV1 = 0xC1A6BB11,
        }

        public enum ProtoMetaMagic : uint
        {
            ProtoMetaMagicV0 = 0xC1A6ED00,
            ProtoMetaMagicV1 = 0xC1A6ED10,
        }

        public enum TextMagic : uint
        {
            TextMagicV0 = 0xC1A6BB02,
            TextMagicV1 = 0xC1A6BB12,
        }

        public const uint MenuMagic = 0xC1A6BB13;
        public const uint ProtoMenuMagic = 0xC1A6EF00;
        public const uint ProtoTextsMagic = 0xC1AD1315;
        public const uint SeatPresetsMagic = 0xC1A6DD10;

        public const uint MonitorMetaMagic = 0xC1A6CB31;
        public const uint MonitorProtoMetaMagic = 0xC1A6CD04;

        public const uint MonitorMenuMagic = 0xC2A6BB13;
        public const uint MonitorProtoMenuMagic = 0xC2A6EF00;

        public const uint SystemFunctionsMagic   = 0xC7A6CC38;
        public const uint SystemFunctionInternalMagic = 0xC7A6CC30;

        public const uint SystemBrandingMagic = 0xC8D96310;
        public const uint DeviceBrandingMagic = 0xC8D96320;
    }
}
