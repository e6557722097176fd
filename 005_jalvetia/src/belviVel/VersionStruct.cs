/*
 * Carries version and build details as one message of eleven required fields: four numbers for
 * major, minor, release and build, three strings for userId, buildDate and buildTime, then four
 * numbers for identifiers, svnRevision, svnFlags and swGuid. Each property writes its backing
 * field and then raises PropertyChanged under its own name, so a bound view can follow each part
 * separately. The date and time are plain strings; nothing in this class parses or checks them.
 */
namespace belviVel {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"VersionStruct")]
    public class VersionStruct : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private uint majorField;
        
        private uint minorField;
        
        private uint releaseField;
        
        private uint buildField;
        
        private string userIdField;
        
        private string buildDateField;
        
        private string buildTimeField;
        
        private uint identifiersField;
        
        private uint svnRevisionField;
        
        private uint svnFlagsField;
        
        private uint swGuidField;
        
        /// <summary>
        /// TwosComplement on a uint means a plain varint with seven bits per byte: 7 fits in one
        /// byte, while 300 takes two, 0xAC then 0x02. Field 1 of varint type gets the one-byte key
        /// (1 &lt;&lt; 3) | 0 = 8.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"major", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint major {
            get {
                return this.majorField;
            }
            set {
                this.majorField = value;
                // Raised after the field is written; the literal must stay equal to the property
                // name for listeners that compare names.
                this.OnPropertyChanged("major");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"minor", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint minor {
            get {
                return this.minorField;
            }
            set {
                this.minorField = value;
                this.OnPropertyChanged("minor");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"release", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint release {
            get {
                return this.releaseField;
            }
            set {
                this.releaseField = value;
                this.OnPropertyChanged("release");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"build", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint build {
            get {
                return this.buildField;
            }
            set {
                this.buildField = value;
                this.OnPropertyChanged("build");
            }
        }
        
        /// <summary>
        /// Strings use wire type 2, length-delimited, so this key is (5 &lt;&lt; 3) | 2 = 42,
        /// followed by the UTF-8 byte count and the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"userId", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
                this.OnPropertyChanged("userId");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"buildDate", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string buildDate {
            get {
                return this.buildDateField;
            }
            set {
                this.buildDateField = value;
                this.OnPropertyChanged("buildDate");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"buildTime", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string buildTime {
            get {
                return this.buildTimeField;
            }
            set {
                this.buildTimeField = value;
                this.OnPropertyChanged("buildTime");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(8, Name=@"identifiers", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint identifiers {
            get {
                return this.identifiersField;
            }
            set {
                this.identifiersField = value;
                this.OnPropertyChanged("identifiers");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(9, Name=@"svnRevision", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint svnRevision {
            get {
                return this.svnRevisionField;
            }
            set {
                this.svnRevisionField = value;
                this.OnPropertyChanged("svnRevision");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(10, Name=@"svnFlags", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint svnFlags {
            get {
                return this.svnFlagsField;
            }
            set {
                this.svnFlagsField = value;
                this.OnPropertyChanged("svnFlags");
            }
        }
        
        /// <summary>
        /// Highest field number here, giving the key (11 &lt;&lt; 3) | 0 = 88; field numbers up to
        /// 15 keep a one-byte key. A value up to 4294967295 needs at most five varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(11, Name=@"swGuid", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint swGuid {
            get {
                return this.swGuidField;
            }
            set {
                this.swGuidField = value;
                this.OnPropertyChanged("swGuid");
            }
        }
        
        /// <summary>
        /// Raised on every setter call, even when the new value equals the old one, because no
        /// setter compares them.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        ///<summary>
        /// Raises the PropertyChanged event.
        ///</summary>
        ///<param name="propertyName">the name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            // Checked for null because an event without handlers holds no delegate to invoke.
            if ( this.PropertyChanged != null ) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit implementation, so it is reachable only through an IExtensible reference; the
        /// library uses it to store and replay fields the contract does not declare.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

    }
}
