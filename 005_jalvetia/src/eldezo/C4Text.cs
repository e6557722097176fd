/*
 * Bundles three optional nested messages: a Text as field 1, a TextAsString as field 2 and a
 * ValueInt32 as field 3. Any mix of them may be set at once, since this class ties none of them to
 * another. Each setter stores the reference and raises PropertyChanged with the matching name.
 */
namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"C4Text")]
    public class C4Text : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Null until assigned; a null member is left out when writing.
        /// </summary>
        private Text textField;
        
        private TextAsString userTextField;
        
        private ValueInt32 valueField;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"text", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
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
        
        /// <summary>
        /// Field 2 holds the string-based wrapper, separate from the uint-based Text in field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"userText", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public TextAsString userText {
            get {
                return this.userTextField;
            }
            set {
                this.userTextField = value;
                this.OnPropertyChanged("userText");
            }
        }
        
        /// <summary>
        /// Each nested object is written as a length-prefixed sub-message, so an empty ValueInt32
        /// still costs the key byte 26, (3 &lt;&lt; 3) | 2, and a length byte 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"value", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ValueInt32 value {
            get {
                return this.valueField;
            }
            set {
                // Inside this setter value is the implicit setter parameter, not this property, so
                // the line stores the incoming ValueInt32.
                this.valueField = value;
                this.OnPropertyChanged("value");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        ///<summary>
        /// Raises the PropertyChanged event.
        ///</summary>
        ///<param name="propertyName">the name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            if ( this.PropertyChanged != null ) {
                // Passes this as the sender so handlers can tell which C4Text changed.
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
