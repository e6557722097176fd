/*
 * Describes a message with four text slots (upper, lower, left, right) and an icon, which
 * protobuf-net serializes through the attributed properties. Each setter stores the value and then
 * raises PropertyChanged with the property's name. Because the attributes sit on the properties,
 * values written during deserialization raise the event too. Members left null are omitted when
 * encoding.
 */
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eldezo
{
    /// <summary>
    ///  Click2Phone specific message with standard parameters.
    /// </summary>
    [ProtoContract(Name = @"MainClick2Phone")]
    public class MainClick2Phone : IExtensible, INotifyPropertyChanged
    {
        private Text _upperText;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"upperText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Text upperText { get => _upperText; set { _upperText = value; OnPropertyChanged("upperText"); } }

        private Text _lowerText;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lowerText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Text lowerText { get => _lowerText; set { _lowerText = value; OnPropertyChanged("lowerText"); } }

        /// <summary>
        /// The tag numbers fix the wire layout, not the declaration order. Left and right text use
        /// tags 4 and 5, while icon, declared last, uses 3. Changing any number breaks
        /// compatibility with data already encoded.
        /// </summary>
        private Text _leftText;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"leftText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Text leftText { get => _leftText; set { _leftText = value; OnPropertyChanged("leftText"); } }

        private Text _rightText;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"rightText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Text rightText { get => _rightText; set { _rightText = value; OnPropertyChanged("rightText"); } }

        private Icon _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Icon icon { get => _icon; set { _icon = value; OnPropertyChanged("icon"); } }

        /// <summary>
        /// Holds fields read from a message that this class has no member for, so they can be
        /// written back unchanged. It is created lazily, only when the library asks with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
