/*
 * Pairs a required fileName, field 1, with an optional nested VersionStruct, field 2. Both setters
 * store the value and then raise PropertyChanged under the property name.
 */
namespace belviVel {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"XfwFile")]
    public class XfwFile : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string fileNameField;
        
        /// <summary>
        /// Null means no version details, and field 2 is then left out of the output.
        /// </summary>
        private VersionStruct versionInfoField;
        
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"fileName", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.OnPropertyChanged("fileName");
            }
        }
        
        /// <summary>
        /// A present VersionStruct is written as a length-prefixed sub-message carrying its own
        /// eleven required fields; DefaultValue null marks absence as the default state.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"versionInfo", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public VersionStruct versionInfo {
            get {
                return this.versionInfoField;
            }
            set {
                this.versionInfoField = value;
                // Replacing the object notifies here, but editing fields of the held VersionStruct
                // raises only that object's own event.
                this.OnPropertyChanged("versionInfo");
            }
        }
        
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
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

    }
}
