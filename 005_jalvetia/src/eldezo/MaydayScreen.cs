/*
 * Carries a single Text value as a protobuf-net message with change notification. While text is
 * null, the member is left out of the output. Fields read from input that this contract does not
 * declare are kept in extensionObject.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eldezo
{
    [ProtoContract(Name = @"MaydayScreen")]
    public class MaydayScreen : IExtensible , INotifyPropertyChanged
    {
        private Text _text = null;
        [ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Text text
        {
            get { return _text; }
            // Raises PropertyChanged named "text" even when the same instance is assigned again.
            set { _text = value;
                    OnPropertyChanged("text"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
