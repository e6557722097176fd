/*
 * Holds three optional Icon messages under the names T1, T2 and T3, fields 1 to 3 in that order.
 * Each stays null until assigned, and a null one is left out when the message is written. Every
 * setter stores the reference and then raises PropertyChanged with that member's own name, so
 * listeners can react to one slot without touching the others.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SoftKeys")]
    public class SoftKeys : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Null means this slot carries no Icon.
        /// </summary>
        private Icon T1Field;
        
        private Icon T2Field;
        
        private Icon T3Field;

        /// <summary>
        /// Field numbers, not names, place each value on the wire; swapping the numbers of T1 and
        /// T3 would make earlier data land in the wrong slot.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"T1", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Icon T1 {
            get {
                return this.T1Field;
            }
            set {
                this.T1Field = value;
                // The string must stay "T1" to match the property, because listeners compare it by
                // name.
                this.OnPropertyChanged("T1");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"T2", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Icon T2 {
            get {
                return this.T2Field;
            }
            set {
                this.T2Field = value;
                this.OnPropertyChanged("T2");
            }
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"T3", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Icon T3 {
            get {
                return this.T3Field;
            }
            set {
                this.T3Field = value;
                this.OnPropertyChanged("T3");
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
