/*
 * Protobuf-net message with a list of values and two optional bounds, enabledMin and enabledMax.
 * Each bound is backed by a nullable field, so an absent bound is kept distinct from a stored
 * zero.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace jalvetia.monitortree {
    [global::ProtoBuf.ProtoContract(Name = "MonVisTable")]
    public class MonVisTable : global::ProtoBuf.IExtensible
    {
        private readonly List<uint> _values = new List<uint>();
        public MonVisTable() {}

        [global::ProtoBuf.ProtoMember(1, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> values
        {
            get { return _values; }
        }

        private uint? _enabledMin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enabledMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint enabledMin
        {
            // Reads 0 when the bound is absent, so check enabledMinSpecified to tell a missing
            // bound from a stored 0.
            get { return _enabledMin ?? default(uint); }
            set { _enabledMin = value; }
        }
        [XmlIgnore]
        public bool enabledMinSpecified
        {
            get { return _enabledMin != null; }
            // Only changes state when the request differs from the current presence. Setting true
            // on a missing bound stores 0, setting false on a present bound clears it, and any
            // other case is a no-op.
            set { if (value == (_enabledMin == null)) _enabledMin = value ? this.enabledMin : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds these methods by name. ShouldSerialize leaves the field out of the
        /// output when it is unset, and Reset clears it.
        /// </summary>
        private bool ShouldSerializeenabledMin() { return enabledMinSpecified; }
        private void ResetenabledMin() { enabledMinSpecified = false; }

        private uint? _enabledMax;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enabledMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint enabledMax
        {
            get { return _enabledMax ?? default(uint); }
            set { _enabledMax = value; }
        }
        [XmlIgnore]
        public bool enabledMaxSpecified
        {
            get { return _enabledMax != null; }
            set { if (value == (_enabledMax == null)) _enabledMax = value ? this.enabledMax : (uint?)null; }
        }
        private bool ShouldSerializeenabledMax() { return enabledMaxSpecified; }
        private void ResetenabledMax() { enabledMaxSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
