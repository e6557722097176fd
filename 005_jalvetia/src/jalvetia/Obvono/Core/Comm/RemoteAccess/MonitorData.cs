/*
 * Defines two protobuf-net messages for monitor values: a single entry keyed by a fixed 32-bit
 * Guid with optional raw bytes, a size and an ok flag, and a bulk message holding a list of such
 * entries plus its own ok flag. Optional fields sit in nullable or reference backing fields, so
 * null means absent. Getters fall back to the type default, while the XxxSpecified properties
 * report and toggle presence. Serialization consults ShouldSerializeXxx so that only present
 * optional fields are written, and every property setter raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;


namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{

    [ProtoContract(Name = @"MonitorData")]

    public  partial class MonitorData: IExtensible , INotifyPropertyChanged
    {
        public MonitorData()
        {
        }
        private uint _Guid;
        /// <summary>
        /// FixedSize always writes the Guid as four bytes, rather than as a varint that could take
        /// up to five.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint Guid
        {
            get{ return _Guid; }
            set { _Guid = value; OnPropertyChanged("Guid"); }
        

        }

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
            // Acts only when the request changes presence: false on a present field clears it to
            // null, and true on an absent field stores whatever the getter yields. Unlike the Data
            // setter, this raises no PropertyChanged.
            set { if (value == (_Data == null)) _Data = value ? Data : (byte[])null; }
        }
        private bool ShouldSerializeData() { return DataSpecified; }
        private void ResetData() { DataSpecified = false; }

        private int? _DataSize;
        [ProtoMember(3, IsRequired = false, Name = @"DataSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DataSize
        {
            // An absent size reads as 0, so check DataSizeSpecified to tell a sent 0 from a
            // missing one.
            get{ return _DataSize ?? default(int);}
            set { _DataSize = value; OnPropertyChanged("DataSize"); }
        }
        [XmlIgnore]
        public bool DataSizeSpecified
        {
            get { return _DataSize != null; }
            set { if (value == (_DataSize == null)) _DataSize = value ? DataSize : (int?)null; }
        }
        private bool ShouldSerializeDataSize() { return DataSizeSpecified; }
        private void ResetDataSize() { DataSizeSpecified = false; }

        private bool? _Ok;
        [ProtoMember(4, IsRequired = false, Name = @"Ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Ok
        {
            get{ return _Ok ?? default(bool);}
            set { _Ok = value; OnPropertyChanged("Ok"); }
        }
        [XmlIgnore]
        public bool OkSpecified
        {
            get { return _Ok != null; }
            set { if (value == (_Ok == null)) _Ok = value ? Ok : (bool?)null; }
        }
        private bool ShouldSerializeOk() { return OkSpecified; }
        private void ResetOk() { OkSpecified = false; }
        
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// null check and the call cannot cause a NullReferenceException.
        /// </summary>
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
        /// Hands protobuf-net a store, created only when createIfMissing asks for it, for fields
        /// whose tags this class does not declare, so they can be kept when a message is read and
        /// written back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



    [ProtoContract(Name = @"MonitorDataBulk")]

    public  partial class MonitorDataBulk: IExtensible , INotifyPropertyChanged
    {
        public MonitorDataBulk()
        {
        }
        
        /// <summary>
        /// Readonly and never null; deserialization adds entries to this list, and adding or
        /// removing entries raises no PropertyChanged.
        /// </summary>
        private readonly List<MonitorData> _MonitorData =  new List<MonitorData>();
        [ProtoMember(1, Name = @"MonitorData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MonitorData> MonitorData => _MonitorData;

        private bool? _Ok;
        [ProtoMember(2, IsRequired = false, Name = @"Ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Ok
        {
            get{ return _Ok ?? default(bool);}
            set { _Ok = value; OnPropertyChanged("Ok"); }
        }
        [XmlIgnore]
        public bool OkSpecified
        {
            get { return _Ok != null; }
            set { if (value == (_Ok == null)) _Ok = value ? Ok : (bool?)null; }
        }
        private bool ShouldSerializeOk() { return OkSpecified; }
        private void ResetOk() { OkSpecified = false; }
        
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
