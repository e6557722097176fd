/*
 * Wraps one optional float, field 1, and records whether it was set. Null in the backing field
 * means absent: value then reads 0 and valueSpecified false, and ShouldSerializevalue keeps the
 * field out of the output. Any assignment through value, including 0, makes it present and raises
 * PropertyChanged.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ValueFloat")]
    public class ValueFloat : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<float> for_global__value;

        /// <summary>
        /// FixedSize writes the float as four little-endian bytes after the key byte 13, (1
        /// &lt;&lt; 3) | 5, so every present value costs five bytes whatever its size.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"value", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float value {
            get {
                if (  for_global__value == null ) {
                    return ((float)(default(float)));
                } else {
                    return ((float)(  for_global__value ));
                }
            }
            set {
                // Here value is the setter's float parameter; storing it marks the field present.
                this.for_global__value = value;
                this.OnPropertyChanged("value");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified {
            get {
                return (this.for_global__value != null);
            }
            set {
                if ( ((value ==   (this.for_global__value == null)))) {
                    // this.value is needed because plain value means the bool parameter in this
                    // setter; when presence is turned on while null, it reads 0.
                    this.for_global__value =  value ? this.value :  ((float?) (null));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serializer hook: an absent float is not written.
        /// </summary>
        private bool ShouldSerializevalue() { return valueSpecified; }
        private void Resetvalue() { valueSpecified = false; }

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
