/*
 * Wraps one optional string, field 1, and keeps an unset string apart from an empty one. The
 * backing field is null when absent; the getter then returns an empty string, so callers never
 * receive null from text. textSpecified and ShouldSerializetext share that null check, which is
 * how protobuf-net decides whether to write the field.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"TextAsString")]
    public class TextAsString : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string for_global__text;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"text", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string text {
            get {
                if (for_global__text == null) {
                    return ((string)("")) ;
                }else {
                    return ((string)(for_global__text)) ;
                }
            }
            set {
                // Assigning null clears presence, since textSpecified reads this same field;
                // assigning an empty string keeps it present.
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
                    // Turning presence on while null stores this.text, which is the empty string
                    // then, so an empty value gets written.
                    this.for_global__text = value ? this.text : ((string) (null));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serializer hook: an absent string is not written at all.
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
