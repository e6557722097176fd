/*
 * Holds the single text shown on a splash screen as a protobuf-net message. A null text is left
 * out of the encoding, and assigning the text raises PropertyChanged.
 */
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eldezo
{
    [ProtoContract(Name = @"MainSplashScreen")]
    public class MainSplashScreen : IExtensible, INotifyPropertyChanged
    {
        private Text _text;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Text text { get => _text; set { _text = value; OnPropertyChanged("text"); } }

        /// <summary>
        /// Stores any fields read that have no member here, so they are written back on
        /// re-encoding.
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
