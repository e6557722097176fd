/*
 * Holds an optional Icon as field 1 and an optional Text as field 2, each a nested message that
 * stays null until set. Both may be filled at the same time, since this class checks neither
 * against the other. Setters store the reference and then raise PropertyChanged with the property
 * name.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"IconOrText")]
    public class IconOrText : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private Icon iconField;
        
        private Text textField;

        /// <summary>
        /// A null Icon is not written, so a reader finds field 1 absent and leaves the property
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"icon", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Icon icon {
            get {
                return this.iconField;
            }
            set {
                // Changes made inside the assigned Icon raise only that Icon's event, not this
                // one.
                this.iconField = value;
                this.OnPropertyChanged("icon");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"text", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Text text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
                this.OnPropertyChanged("text");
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
            // Keeps unknown fields from read data so a later save writes them back.
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

    }
}
