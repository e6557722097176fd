/*
 * Wraps one optional unsigned icon number and records whether it was set apart from its value. The
 * nullable backing field decides both: null means absent, so the getter returns 0 and
 * iconSpecified returns false. protobuf-net checks ShouldSerializeicon before writing, so an unset
 * icon is left out while one set to 0 is still written.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Icon")]
    public class Icon : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<uint> for_global__icon;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"icon", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint icon {
            get {
                // Absent and explicitly zero read the same here; only iconSpecified tells them
                // apart.
                if (  for_global__icon == null ) {
                    return ((uint)(default(uint)));
                } else {
                    return ((uint)(  for_global__icon ));
                }
            }
            set {
                // Any assignment, including 0, marks the field present.
                this.for_global__icon = value;
                this.OnPropertyChanged("icon");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iconSpecified {
            get {
                return (this.for_global__icon != null);
            }
            set {
                // Acts only on a real change: true while null, or false while set. Example: on a
                // new Icon, iconSpecified = true stores 0; setting it false later clears it back
                // to null. Neither path raises PropertyChanged.
                if ( ((value ==   (this.for_global__icon == null)))) {
                    this.for_global__icon =  value ? this.icon :  ((uint?) (null));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Found by name by the serializer, so the suffix must keep matching the member name.
        /// </summary>
        private bool ShouldSerializeicon() { return iconSpecified; }
        /// <summary>
        /// Makes the member absent again by clearing presence through iconSpecified.
        /// </summary>
        private void Reseticon() { iconSpecified = false; }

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
