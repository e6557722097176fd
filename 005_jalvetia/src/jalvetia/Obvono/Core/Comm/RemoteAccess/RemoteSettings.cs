/*
 * Carries session settings as a protobuf-net message with three optional integers: a protocol
 * version, a file chunk size and a language number. Each sits in a nullable field, reads as 0 when
 * absent, is written only when present and raises PropertyChanged when set.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;


namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{
    [ProtoContract(Name = @"RemoteSettings")]

    public  partial class RemoteSettings: IExtensible , INotifyPropertyChanged
    {
        public RemoteSettings()
        {
        }
        
        /// <summary>
        /// Nothing here checks the numbers, so a zero, negative or oversized chunk size passes
        /// through unchanged.
        /// </summary>
        private int? _ProtocolVersion;
        [ProtoMember(1, IsRequired = false, Name = @"ProtocolVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ProtocolVersion
        {
            // Reading ProtocolVersion from a message that omitted it yields 0, so check
            // ProtocolVersionSpecified before treating 0 as a version.
            get{ return _ProtocolVersion ?? default(int);}
            set { _ProtocolVersion = value; OnPropertyChanged("ProtocolVersion"); }
        }
        [XmlIgnore]
        public bool ProtocolVersionSpecified
        {
            get { return _ProtocolVersion != null; }
            set { if (value == (_ProtocolVersion == null)) _ProtocolVersion = value ? ProtocolVersion : (int?)null; }
        }
        private bool ShouldSerializeProtocolVersion() { return ProtocolVersionSpecified; }
        private void ResetProtocolVersion() { ProtocolVersionSpecified = false; }

        private int? _FileChunkSize;
        [ProtoMember(2, IsRequired = false, Name = @"FileChunkSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FileChunkSize
        {
            get{ return _FileChunkSize ?? default(int);}
            set { _FileChunkSize = value; OnPropertyChanged("FileChunkSize"); }
        }
        [XmlIgnore]
        public bool FileChunkSizeSpecified
        {
            get { return _FileChunkSize != null; }
            // Setting FileChunkSizeSpecified to true on an absent value stores 0 without raising
            // PropertyChanged, and setting it to false drops any value so that tag 2 is omitted.
            set { if (value == (_FileChunkSize == null)) _FileChunkSize = value ? FileChunkSize : (int?)null; }
        }
        private bool ShouldSerializeFileChunkSize() { return FileChunkSizeSpecified; }
        private void ResetFileChunkSize() { FileChunkSizeSpecified = false; }

        /// <summary>
        /// Language is only a number here, and this class maps it to no culture.
        /// </summary>
        private int? _Language;

        [ProtoMember(3, IsRequired = false, Name = @"Language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Language
        {
            get{ return _Language ?? default(int);}
            set { _Language = value; OnPropertyChanged("Language"); }
        }
        [XmlIgnore]
        public bool LanguageSpecified
        {
            get { return _Language != null; }
            set { if (value == (_Language == null)) _Language = value ? Language : (int?)null; }
        }
        private bool ShouldSerializeLanguage() { return LanguageSpecified; }
        private void ResetLanguage() { LanguageSpecified = false; }
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // The sender is this instance and the argument is the literal property name, so
                // renaming a property means updating its string too.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
