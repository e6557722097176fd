/*
 * Wraps one optional signed integer, field 1, and records whether it was set. Null in the backing
 * field means absent: value then reads 0 and valueSpecified false, and ShouldSerializevalue keeps
 * it out of the output. Assigning through value, even 0, makes it present and raises
 * PropertyChanged.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ValueInt32")]
    public class ValueInt32 : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<int> for_global__value;

        /// <summary>
        /// TwosComplement writes an int as a plain varint, so 1 costs one byte but -1 is
        /// sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"value", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int value {
            get {
                if (  for_global__value == null ) {
                    return ((int)(default(int)));
                } else {
                    return ((int)(  for_global__value ));
                }
            }
            set {
                // Here value is the setter's int parameter, not this property.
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
                    // Acts only when presence actually changes; turning it on while null stores 0,
                    // and turning it off sets null. No event is raised either way.
                    this.for_global__value =  value ? this.value :  ((int?) (null));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serializer hook: an absent value is not written.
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
