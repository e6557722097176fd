using System.Collections.Generic;

namespace prineNia
{
    /// <summary>
    /// The seat presets file of the system: its magic (SeatPresetStoreMagic) and the presets, each
    /// kept as its encoded message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "SeatPresetStore")]
    public class SeatPresetStore : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SeatPresetStoreMagic magic { get; set; }

        private readonly List<byte[]> _presets = new List<byte[]>();
        [global::ProtoBuf.ProtoMember(2, Name = @"Presets", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> Presets
        {
            get { return _presets; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
