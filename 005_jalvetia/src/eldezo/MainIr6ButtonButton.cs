/*
 * Holds the labels and state of one button: a Text label, a TextAsString label, and the same two
 * optional flags as IrRemoteButton, here on tags 3 and 4. Reference members are left out of the
 * output while null. The flags use nullable fields plus Specified properties, so false and absent
 * stay distinct. Every public setter raises PropertyChanged, and unknown wire fields are kept in
 * extensionObject.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eldezo
{
    [ProtoContract(Name = @"MainIr6ButtonButton")]
    public class MainIr6ButtonButton : IExtensible , INotifyPropertyChanged
    {
        /// <summary>
        /// Null is the default and is not written. buttonText and userButtonText are independent
        /// members, and nothing here picks one over the other.
        /// </summary>
        private Text _buttonText = null;
        [ProtoMember(1, IsRequired = false, Name = @"buttonText", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Text buttonText
        {
            get { return _buttonText; }
            set { _buttonText = value;
                    OnPropertyChanged("buttonText"); }
        }

        private TextAsString _userButtonText = null;
        [ProtoMember(2, IsRequired = false, Name = @"userButtonText", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TextAsString userButtonText
        {
            get { return _userButtonText; }
            set { _userButtonText = value;
                    OnPropertyChanged("userButtonText"); }
        }

        /// <summary>
        /// This is the same flag layout as IrRemoteButton, but the tag numbers are shifted by two.
        /// Bytes from one type therefore do not decode as the other.
        /// </summary>
        private bool? _notProgrammed = null;
        [ProtoMember(3, IsRequired = false, Name = @"notProgrammed", DataFormat = DataFormat.Default)]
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
                // Toggling to true pins the current getter value (false when unset) so it gets
                // written. Toggling to false clears it to null, and no notification follows.
                set { if (value == (_notProgrammed == null)) _notProgrammed = value ? notProgrammed : (bool?)null; }
            }
            /// <summary>
            /// Consulted by name during serialization, so whether tag 3 is emitted depends only on
            /// the nullable field, not on its true or false value.
            /// </summary>
            private bool ShouldSerializenotProgrammed() { return notProgrammedSpecified; }
            private void ResetnotProgrammed() { notProgrammedSpecified = false; }

        private bool? _selected = null;
        [ProtoMember(4, IsRequired = false, Name = @"selected", DataFormat = DataFormat.Default)]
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

        /// <summary>
        /// Setters call this without comparing the old and new values, so assigning an equal value
        /// still notifies. With no subscribers, nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

    /// <summary>
    /// Lazily created holder for fields this contract does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
