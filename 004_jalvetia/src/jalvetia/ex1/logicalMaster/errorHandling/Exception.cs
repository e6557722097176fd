/*
 * Defines one entry of the error history as a protobuf-net contract that ExceptionHistory carries
 * as a repeated list. The scalar fields and the timestamp are marked required; additionalInfo is
 * an optional repeated field. The partial class with IExtensible lets other code extend it and
 * keeps unknown wire fields.
 */
namespace jalvetia.ex1.logicalMaster.errorHandling
{
    /// <summary>
    /// One entry of the system's error history: its id, when it happened, where (line, device) and
    /// additional values; magicNumber marks a valid entry (0x74657673). Field numbers are our own: the
    /// code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Exception")]
    public partial class Exception : global::ProtoBuf.IExtensible
    {
        private uint _magicNumber;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is zero. TwosComplement
        /// encodes it as a plain varint, so the marker 0x74657673, being above 0x0FFFFFFF, takes
        /// five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"magicNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint magicNumber
        {
            get { return _magicNumber; }
            set { _magicNumber = value; }
        }

        private uint _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Timestamp _timestamp;
        /// <summary>
        /// The timestamp is written as a nested, length-prefixed message under field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Timestamp timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        private uint _lineNumber;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"lineNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lineNumber
        {
            get { return _lineNumber; }
            set { _lineNumber = value; }
        }

        private uint _deviceSerialNumber;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"deviceSerialNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint deviceSerialNumber
        {
            get { return _deviceSerialNumber; }
            set { _deviceSerialNumber = value; }
        }

        private uint _deviceType;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        /// <summary>
        /// The list has no setter, so protobuf-net fills it by adding to it. Deserializing into an
        /// instance that already holds values appends to them. The field is not packed, so every
        /// value goes as its own field-7 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _additionalInfo = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(7, Name = @"additionalInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> additionalInfo
        {
            get { return _additionalInfo; }
        }

        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so they are written
        /// back out. It is created only when createIfMissing asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
