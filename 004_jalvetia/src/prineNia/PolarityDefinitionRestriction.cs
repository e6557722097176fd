namespace prineNia
{
    /// <summary>
    /// A polarity definition restriction. The code reads none of its fields, so they stay extension
    /// data and are written back as read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PolarityDefinitionRestriction")]
    public partial class PolarityDefinitionRestriction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
