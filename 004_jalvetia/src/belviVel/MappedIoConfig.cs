namespace belviVel
{
    /// <summary>
    /// The MIO mapping of the system: which function each input of a module triggers. Field numbers are
    /// our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MappedIoConfig")]
    public partial class MappedIoConfig : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        private readonly global::System.Collections.Generic.List<MappedIo> _mappedIo = new global::System.Collections.Generic.List<MappedIo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mappedIo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MappedIo> mappedIo
        {
            get { return _mappedIo; }
        }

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
