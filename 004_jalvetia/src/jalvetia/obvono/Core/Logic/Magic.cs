using System;

namespace Jalvetia.Obvono.Core.Logic
{
    /// <summary>
    /// Magic numbers at the start of files identify their format; they must match the files
    /// exactly.
    /// </summary>
    public static class Magic
    {
        /// <summary>Constant of basic - menu XPA files</summary>
        public const UInt32 MenuMagic = 0xC1A6BB13;

        /// <summary>Constant of protobuf - menu XPA files</summary>
        public const UInt32 ProtoMenuMagic = 0xC1A6EF00;

        /// <summary>Constant of protobuf - texts XPA files</summary>
        public const UInt32 ProtoTextsMagic = 0xC1AD1315;

        /// <summary>Constant of basic - seat presets XPA files</summary>
        public const UInt32 SeatPresetsMagic = 0xC1A6DD10;

        /// <summary>Constant of basic - monitor XPA files</summary>
        public const UInt32 MonitorMetaMagic = 0xC1A6CB31;

        /// <summary>Constant of protobuf - monitor XPA files</summary>
        public const UInt32 MonitorProtoMetaMagic = 0xC1A6CD04;

        /// <summary>Constant of basic - monitor language XPA files</summary>
        public const UInt32 MonitorMenuMagic = 0xC2A6BB13;

        /// <summary>Constant of protobuf - monitor language XPA files</summary>
        public const UInt32 MonitorProtoMenuMagic = 0xC2A6EF00;

        /// <summary>
        /// The values below use other prefixes; keep every constant unique so formats can be told
        /// apart.
        /// </summary>
        public const UInt32 SystemFunctionsMagic = 0xC7A6CC38;
        public const UInt32 SystemFunctionInternalMagic = 0xC7A6CC30;

        public const UInt32 SystemBrandingMagic = 0xC8D96310;

        public const UInt32 DeviceBrandingMagic = 0xC8D96320;

        /// <summary>
        /// Versions differ by whether the file carries an "Apply mask"; keep both so older files
        /// still load.
        /// </summary>
        public enum MetaMagic : uint
        {
            /// <summary>without "Apply mask"</summary>
            MetaMagicV0 = 0xC1A6BB01,

            /// <summary>with "Apply mask"</summary>
            MetaMagicV1 = 0xC1A6BB11
        }

        /// <summary>
        /// Protobuf counterparts of the meta versions, likewise with and without "Apply mask".
        /// </summary>
        public enum ProtoMetaMagic : uint
        {
            /// <summary>without "Apply mask"</summary>
            ProtoMetaMagicV0 = 0xC1A6ED00,

            /// <summary>with "Apply mask"</summary>
            ProtoMetaMagicV1 = 0xC1A6ED10
        }

        /// <summary>
        /// Text file versions, distinguished by "Apply mask" in the same way.
        /// </summary>
        public enum TextMagic : uint
        {
            /// <summary>without "Apply mask"</summary>
            TextMagicV0 = 0xC1A6BB02,

            /// <summary>with "Apply mask"</summary>
            TextMagicV1 = 0xC1A6BB12
        }
    }
}
