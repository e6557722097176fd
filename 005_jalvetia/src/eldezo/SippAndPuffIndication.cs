#pragma warning disable 1591

namespace eldezo {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SippAndPuffIndication")]
    public class SippAndPuffIndication : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Null means the element was never set or was cleared through elementSpecified.
        /// </summary>
        private System.Nullable<SippAndPuffIndicationElement> for_global__element;

        /// <summary>
        /// The enum goes on the wire as its integer varint, so SAP_INDICATION_SOFT_SIP is written
        /// as key byte 8 followed by the byte 5.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"element", IsRequired = false, DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public SippAndPuffIndicationElement element {
            get {
                // The enum default is its zero member, SAP_INDICATION_NONE, so an unset element
                // and one set to NONE read the same; only elementSpecified separates them.
                if (  for_global__element == null ) {
                    return ((SippAndPuffIndicationElement)(default(SippAndPuffIndicationElement)));
                } else {
                    return ((SippAndPuffIndicationElement)(  for_global__element ));
                }
            }
            set {
                this.for_global__element = value;
                this.OnPropertyChanged("element");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elementSpecified {
            get {
                return (this.for_global__element != null);
            }
            set {
                // Here value is the bool parameter, and the branch runs only when it differs from
                // the current presence. Turning presence on stores this.element, which is NONE at
                // that moment.
                if ( ((value ==   (this.for_global__element == null)))) {
                    this.for_global__element =  value ? this.element :  ((SippAndPuffIndicationElement?) (null));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Read by the serializer to skip the field while it is absent.
        /// </summary>
        private bool ShouldSerializeelement() { return elementSpecified; }
        private void Resetelement() { elementSpecified = false; }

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

        /// <summary>
        /// Nested inside the class, so outside code names it
        /// SippAndPuffIndication.SippAndPuffIndicationElement.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"SippAndPuffIndicationElement")]
        public enum SippAndPuffIndicationElement : int {
            
            /// <summary>
            /// Zero is also what the getter returns when nothing is stored.
            /// </summary>
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SAP_INDICATION_NONE", Value=0)]
            SAP_INDICATION_NONE = 0,

            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SAP_INDICATION_NEUTRAL", Value=1)]
            SAP_INDICATION_NEUTRAL = 1,

            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SAP_INDICATION_HARD_PUFF", Value=2)]
            SAP_INDICATION_HARD_PUFF = 2,

            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SAP_INDICATION_SOFT_PUFF", Value=3)]
            SAP_INDICATION_SOFT_PUFF = 3,

            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SAP_INDICATION_HARD_SIP", Value=4)]
            SAP_INDICATION_HARD_SIP = 4,

            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SAP_INDICATION_SOFT_SIP", Value=5)]
            SAP_INDICATION_SOFT_SIP = 5,
        }

    }
}

#pragma warning restore 1591
