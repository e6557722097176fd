/*
 * Holds a three-part version, major, minor and release, as required unsigned fields 1 to 3 of one
 * message, and raises PropertyChanged after each assignment. Unknown fields read from data are
 * kept through the extension hook and written back on save.
 */
namespace belviVel {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"XfpVersion")]
    public class XfpVersion : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private uint majorField;
        
        private uint minorField;
        
        private uint releaseField;
        
        /// <summary>
        /// Written as a varint: a major of 2 takes one value byte after the key byte 8, while 200
        /// needs two value bytes because each byte carries only seven bits.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"major", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint major {
            get {
                return this.majorField;
            }
            set {
                this.majorField = value;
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
        
        /// <summary>
        /// Fires on every setter call, including one that stores the value already held.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        ///<summary>
        /// Raises the PropertyChanged event.
        ///</summary>
        ///<param name="propertyName">the name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            if ( this.PropertyChanged != null ) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The extension storage is created only when createIfMissing is true; otherwise a
            // never-used instance gets null.
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

    }
}
