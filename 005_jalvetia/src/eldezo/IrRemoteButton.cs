/*
 * Holds two optional flags for an IR remote button as a protobuf-net message that also raises
 * PropertyChanged for listeners such as data bindings. Each flag sits in a nullable field, so the
 * message can tell "never set" from "set to false". The getters report false when a flag is unset,
 * and only set flags are written. Fields that arrive on the wire but are not declared here are
 * kept in extensionObject.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eldezo
{
    [ProtoContract(Name = @"IrRemoteButton")]
    public class IrRemoteButton : IExtensible , INotifyPropertyChanged
    {
        /// <summary>
        /// Null means absent. The public getter hides this and returns false, so read
        /// notProgrammedSpecified to tell absent from false.
        /// </summary>
        private bool? _notProgrammed = null;
        [ProtoMember(1, IsRequired = false, Name = @"notProgrammed", DataFormat = DataFormat.Default)]
        public bool notProgrammed
        {
            get { return _notProgrammed.GetValueOrDefault(); }
            set { _notProgrammed = value;
                    OnPropertyChanged("notProgrammed"); }
        }
            [XmlIgnore]
            public bool notProgrammedSpecified
            {
                get { return _notProgrammed != null; }
                // Acts only when the requested state differs from the current one. Example: if the
                // field is null and this is set to true, the field becomes the getter's false, so
                // an explicit false is now written. If the field is true and this is set to false,
                // the field becomes null and the value is dropped. This setter raises no
                // PropertyChanged.
                set { if (value == (_notProgrammed == null)) _notProgrammed = value ? notProgrammed : (bool?)null; }
            }
            /// <summary>
            /// This ShouldSerialize/Reset pair follows the naming convention that serializers and
            /// component tools look up by reflection. Both simply map onto notProgrammedSpecified.
            /// </summary>
            private bool ShouldSerializenotProgrammed() { return notProgrammedSpecified; }
            private void ResetnotProgrammed() { notProgrammedSpecified = false; }

        private bool? _selected = null;
        [ProtoMember(2, IsRequired = false, Name = @"selected", DataFormat = DataFormat.Default)]
        public bool selected
        {
            get { return _selected.GetValueOrDefault(); }
            set { _selected = value;
                    OnPropertyChanged("selected"); }
        }
            [XmlIgnore]
            public bool selectedSpecified
            {
                get { return _selected != null; }
                set { if (value == (_selected == null)) _selected = value ? selected : (bool?)null; }
            }
            private bool ShouldSerializeselected() { return selectedSpecified; }
            private void Resetselected() { selectedSpecified = false; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the store for undeclared fields. It is created only when createIfMissing is true, so
    /// such fields survive a read followed by a re-write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
