using System.Collections.Generic;
namespace jalvetia.monitortree {
    /// <summary>
    /// Value table of a dependency reference: the values of the referenced parameter and the
    /// values that enable the entry. Laid out like MonVisTable.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "MonRefTable")]
    public class MonRefTable : global::ProtoBuf.IExtensible
    {
        private readonly List<uint> _values = new List<uint>();
        private readonly List<uint> _enabledValues = new List<uint>();
        public MonRefTable() {}

        [global::ProtoBuf.ProtoMember(1, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> values
        {
            get { return _values; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"enabledValues", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> enabledValues
        {
            get { return _enabledValues; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
