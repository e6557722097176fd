/*
 * Wraps one optional string, field 1, with the same layout as TextAsString; only the contract name
 * differs, and since encoded bytes carry field numbers rather than type names, both encode a given
 * string identically. Absent is a null backing field: text then reads as an empty string and
 * textSpecified as false, and ShouldSerializetext keeps the field out of the output.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"TextAsStringLong")]
    public class TextAsStringLong : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string for_global__text;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"text", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string text {
            get {
                // Example: a new instance reads text as an empty string while textSpecified is
                // false.
                if (for_global__text == null) {
                    return ((string)("")) ;
                }else {
                    return ((string)(for_global__text)) ;
                }
            }
            set {
                // Assigning null here makes the member absent again, because presence is just a
                // null test on this field.
                this.for_global__text = value;
                this.OnPropertyChanged("text");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool textSpecified {
            get {
                return (for_global__text != null);
            }
            set {
                if ( ((value == (for_global__text == null)))) {
                    // Turning presence on while null stores the empty string that the getter
                    // returns, so the field is then written with length 0.
                    this.for_global__text = value ? this.text : ((string) (null));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serializer hook tied to the same null test as textSpecified.
        /// </summary>
        private bool ShouldSerializetext() { return textSpecified; }
        private void Resettext() { textSpecified = false; }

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
