/*
 * Describes one photo as a protocol-buffer message with two required strings, fileName as field 1
 * and displayText as field 2. Each setter stores the new value first and then raises
 * PropertyChanged with the property's name. A listener that reads the property back inside its
 * handler therefore already sees the new value. Fields the contract does not know are kept in
 * extensionObject, which protobuf-net reaches through the IExtensible method, so they are written
 * out again when the object is saved.
 */
namespace belviVel {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Photo")]
    public class Photo : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string fileNameField;
        
        private string displayTextField;
        
        /// <summary>
        /// Field number 1, not the property name, identifies this value in the encoded bytes, so
        /// renumbering makes earlier data decode into the wrong member. A Default-format string is
        /// a length prefix followed by its UTF-8 bytes, for example "a.jpg" as 5 and then five
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"fileName", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                // The literal must match the property name exactly, because listeners compare it
                // to learn which property changed.
                this.OnPropertyChanged("fileName");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"displayText", IsRequired = true, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string displayText {
            get {
                return this.displayTextField;
            }
            set {
                this.displayTextField = value;
                this.OnPropertyChanged("displayText");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        ///<summary>
        /// Raises the PropertyChanged event.
        ///</summary>
        ///<param name="propertyName">the name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            // With no subscribers the event field is null, so invoking it without this check would
            // throw.
            if ( this.PropertyChanged != null ) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passing the field by reference lets the library create and store the extension
            // object on first need, and hand back null when createIfMissing is false and nothing
            // is stored yet.
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

    }
}
