/*
 * Wraps one optional unsigned number named text, field 1, and records whether it was set. The
 * nullable backing field stands for both facts: null means absent, so the getter returns 0 and
 * textSpecified returns false. protobuf-net consults ShouldSerializetext before writing, so an
 * unset value is skipped while an explicit 0 is written.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Text")]
    public class Text : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<uint> for_global__text;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"text", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint text {
            get {
                if (  for_global__text == null ) {
                    return ((uint)(default(uint)));
                } else {
                    return ((uint)(  for_global__text ));
                }
            }
            set {
                // Storing through the nullable field marks the value present, even when it is 0.
                this.for_global__text = value;
                this.OnPropertyChanged("text");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool textSpecified {
            get {
                return (this.for_global__text != null);
            }
            set {
                // Example: on a new Text, textSpecified = true stores 0 and makes it present;
                // textSpecified = false afterwards sets it back to null. Passing the current state
                // changes nothing, and neither path raises PropertyChanged.
                if ( ((value ==   (this.for_global__text == null)))) {
                    this.for_global__text =  value ? this.text :  ((uint?) (null));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private bool ShouldSerializetext() { return textSpecified; }
        /// <summary>
        /// Makes the member absent again by going through textSpecified.
        /// </summary>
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
