/*
 * Carries a photo album entry as a protobuf-net message: the image's file name in a
 * TextAsStringLong and a user-facing name in a TextAsString. Both are optional. Setters raise
 * PropertyChanged, including when the deserializer fills the properties.
 */
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eldezo
{
    /// <summary>
    ///  Main photoalbum data: file name of the image and user presentable name.
    /// </summary>
    [ProtoContract(Name = @"MainPhotoalbum")]
    public class MainPhotoalbum : IExtensible, INotifyPropertyChanged
    {
        /// <summary>
        /// Both members are reference types with no Specified flag, so null alone marks them unset
        /// and keeps them out of the encoded message.
        /// </summary>
        private TextAsStringLong _fileName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public TextAsStringLong fileName { get => _fileName; set { _fileName = value; OnPropertyChanged("fileName"); } }

        private TextAsString _displayName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"displayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public TextAsString displayName { get => _displayName; set { _displayName = value; OnPropertyChanged("displayName"); } }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Fires on every assignment, even when the same value is assigned again; with no
        /// subscribers nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
