/*
 * Has the same shape as the splash screen message but is a separate contract: one optional text at
 * tag 1, with PropertyChanged raised on each assignment.
 */
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eldezo
{
    [ProtoContract(Name = @"MainSplashScreenProgress")]
    public class MainSplashScreenProgress : IExtensible, INotifyPropertyChanged
    {
        private Text _text;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Text text { get => _text; set { _text = value; OnPropertyChanged("text"); } }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised on every setter call, including when the deserializer assigns the text through
        /// the property, and skipped when nobody is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
