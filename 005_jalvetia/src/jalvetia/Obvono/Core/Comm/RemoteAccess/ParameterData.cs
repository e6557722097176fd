/*
 * Defines protobuf-net messages for reading and writing parameters. ParameterData pairs a required
 * fixed-width Guid with optional value slots for an integer, a float, an enum number and raw
 * string bytes, plus a timeout and log text. ParameterBinaryData pairs a Guid with an optional
 * byte payload and log text. ParameterBulk and ParameterBinaryBulk wrap lists of these, so many
 * entries travel in one message. Each optional field keeps its presence in a nullable or reference
 * backing field, exposes it through XxxSpecified and is written only when present, while every
 * property setter raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;


namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{
    [ProtoContract(Name = @"ParameterData")]

    public  partial class ParameterData: IExtensible , INotifyPropertyChanged
    {
        public ParameterData()
        {
        }
        /// <summary>
        /// Required and non-nullable, so a Guid is always serialized, as 0 if it was never set.
        /// </summary>
        private uint _Guid;
        [ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint Guid
        {
            get{ return _Guid; }
            set { _Guid = value; OnPropertyChanged("Guid"); }
        

        }

        /// <summary>
        /// Setting ValueInt to any number, 0 included, makes it present: ValueInt = 0 makes
        /// ValueIntSpecified true, and tag 2 is written with 0.
        /// </summary>
        private int? _ValueInt;
        /// <summary>
        /// TwosComplement encodes the value as a plain varint, so a negative value such as -1 takes
        /// ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"ValueInt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ValueInt
        {
            get{ return _ValueInt ?? default(int);}
            set { _ValueInt = value; OnPropertyChanged("ValueInt"); }
        }
        [XmlIgnore]
        public bool ValueIntSpecified
        {
            get { return _ValueInt != null; }
            // Toggles presence: assigning false to a present value nulls it, and assigning true to
            // an absent one stores the default 0. Both paths bypass the property setter, so no
            // PropertyChanged fires.
            set { if (value == (_ValueInt == null)) _ValueInt = value ? ValueInt : (int?)null; }
        }
        private bool ShouldSerializeValueInt() { return ValueIntSpecified; }
        private void ResetValueInt() { ValueIntSpecified = false; }

        private float? _ValueFloat;
        /// <summary>
        /// FixedSize stores the float as four bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"ValueFloat", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float ValueFloat
        {
            // Each value slot is tracked separately, so a reader should use the XxxSpecified flags
            // to see which slots a message carries.
            get{ return _ValueFloat ?? default(float);}
            set { _ValueFloat = value; OnPropertyChanged("ValueFloat"); }
        }
        [XmlIgnore]
        public bool ValueFloatSpecified
        {
            get { return _ValueFloat != null; }
            set { if (value == (_ValueFloat == null)) _ValueFloat = value ? ValueFloat : (float?)null; }
        }
        private bool ShouldSerializeValueFloat() { return ValueFloatSpecified; }
        private void ResetValueFloat() { ValueFloatSpecified = false; }

        private uint? _ValueEnum;
        /// <summary>
        /// Held as a plain uint with no enum type attached, and written as a varint.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"ValueEnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ValueEnum
        {
            get{ return _ValueEnum ?? default(uint);}
            set { _ValueEnum = value; OnPropertyChanged("ValueEnum"); }
        }
        [XmlIgnore]
        public bool ValueEnumSpecified
        {
            get { return _ValueEnum != null; }
            set { if (value == (_ValueEnum == null)) _ValueEnum = value ? ValueEnum : (uint?)null; }
        }
        private bool ShouldSerializeValueEnum() { return ValueEnumSpecified; }
        private void ResetValueEnum() { ValueEnumSpecified = false; }

        private byte[] _ValueString;
        /// <summary>
        /// Carried as bytes rather than as a string, so no text encoding is applied here.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"ValueString", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] ValueString
        {
            // default(byte[]) is null, so an absent ValueString reads as null, unlike LogText,
            // which falls back to an empty string.
            get{ return _ValueString ?? default(byte[]);}
            set { _ValueString = value; OnPropertyChanged("ValueString"); }
        }
        [XmlIgnore]
        public bool ValueStringSpecified
        {
            get { return _ValueString != null; }
            set { if (value == (_ValueString == null)) _ValueString = value ? ValueString : (byte[])null; }
        }
        private bool ShouldSerializeValueString() { return ValueStringSpecified; }
        /// <summary>
        /// ResetXxx and ShouldSerializeXxx are private and are not called directly here;
        /// serializers find them by name.
        /// </summary>
        private void ResetValueString() { ValueStringSpecified = false; }

        private int? _Timeout;
        [ProtoMember(6, IsRequired = false, Name = @"Timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Timeout
        {
            // An absent timeout reads as 0, and only TimeoutSpecified separates that from an
            // explicit 0.
            get{ return _Timeout ?? default(int);}
            set { _Timeout = value; OnPropertyChanged("Timeout"); }
        }
        [XmlIgnore]
        public bool TimeoutSpecified
        {
            get { return _Timeout != null; }
            set { if (value == (_Timeout == null)) _Timeout = value ? Timeout : (int?)null; }
        }
        private bool ShouldSerializeTimeout() { return TimeoutSpecified; }
        private void ResetTimeout() { TimeoutSpecified = false; }

        private string _LogText;
        [ProtoMember(7, IsRequired = false, Name = @"LogText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string LogText
        {
            // Never returns null, because an absent text reads as an empty string, so test
            // LogTextSpecified rather than the string itself.
            get{ return _LogText ?? "";}
            set { _LogText = value; OnPropertyChanged("LogText"); }
        }
        [XmlIgnore]
        public bool LogTextSpecified
        {
            get { return _LogText != null; }
            // Turning presence on for an absent LogText stores the empty string from the getter,
            // which then serializes as an empty tag 7.
            set { if (value == (_LogText == null)) _LogText = value ? LogText : (string)null; }
        }
        private bool ShouldSerializeLogText() { return LogTextSpecified; }
        private void ResetLogText() { LogTextSpecified = false; }
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



    [ProtoContract(Name = @"ParameterBinaryData")]

    public partial class ParameterBinaryData : IExtensible , INotifyPropertyChanged
    {
        public ParameterBinaryData()
        {
        }
        private uint _Guid;
        [ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint Guid
        {
            get{ return _Guid; }
            set { _Guid = value; OnPropertyChanged("Guid"); }
        
        }

        /// <summary>
        /// An optional payload: when absent it is neither written nor reported as specified, and
        /// the getter returns null.
        /// </summary>
        private byte[] _Data;
        [ProtoMember(2, IsRequired = false, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Data
        {
            get{ return _Data ?? default(byte[]);}
            set { _Data = value; OnPropertyChanged("Data"); }
        }
        [XmlIgnore]
        public bool DataSpecified
        {
            get { return _Data != null; }
            set { if (value == (_Data == null)) _Data = value ? Data : (byte[])null; }
        }
        private bool ShouldSerializeData() { return DataSpecified; }
        private void ResetData() { DataSpecified = false; }

        private string _LogText;
        [ProtoMember(3, IsRequired = false, Name = @"LogText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string LogText
        {
            get{ return _LogText ?? "";}
            set { _LogText = value; OnPropertyChanged("LogText"); }
        }
        [XmlIgnore]
        public bool LogTextSpecified
        {
            get { return _LogText != null; }
            set { if (value == (_LogText == null)) _LogText = value ? LogText : (string)null; }
        }
        private bool ShouldSerializeLogText() { return LogTextSpecified; }
        private void ResetLogText() { LogTextSpecified = false; }
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields whose tags this class does not declare, and creates the store only when
        /// createIfMissing asks for it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



    [ProtoContract(Name = @"ParameterBulk")]

    public  partial class ParameterBulk: IExtensible , INotifyPropertyChanged
    {
        public ParameterBulk()
        {
        }
        
        /// <summary>
        /// Readonly and created with the object, so it is never null; deserialized entries are
        /// appended to it, and list edits raise no PropertyChanged.
        /// </summary>
        private readonly List<ParameterData> _ParameterData =  new List<ParameterData>();
        [ProtoMember(1, Name = @"ParameterData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ParameterData> ParameterData => _ParameterData;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



    [ProtoContract(Name = @"ParameterBinaryBulk")]

    public partial class ParameterBinaryBulk : IExtensible , INotifyPropertyChanged
    {
        public ParameterBinaryBulk()
        {
        }

        /// <summary>
        /// Arranged the same way as the ParameterData list: repeated tag 1 entries are appended on
        /// read and written in list order.
        /// </summary>
        private readonly List<ParameterBinaryData> _ParameterBinaryData =  new List<ParameterBinaryData>();
        [ProtoMember(1, Name = @"ParameterBinaryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ParameterBinaryData> ParameterBinaryData => _ParameterBinaryData;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
