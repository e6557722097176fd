namespace prineNia
{
    /// <summary>
    /// Which module each actuator, end switch and inclination sensor is wired to. Field numbers are our
    /// own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HardwareAssignment")]
    public partial class HardwareAssignment : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        private readonly global::System.Collections.Generic.List<RequiredModule> _requiredModules = new global::System.Collections.Generic.List<RequiredModule>();
        [global::ProtoBuf.ProtoMember(1, Name = @"requiredModules", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RequiredModule> requiredModules
        {
            get { return _requiredModules; }
        }

        /// <summary>
        /// The required module of the device type; a new one is added when none exists.
        /// </summary>
        public RequiredModule GetRequiredModule(uint deviceTypeId)
        {
            var module = requiredModules.Find(item => item.assignedDeviceTypeId == deviceTypeId);
            if (module == null)
            {
                module = new RequiredModule { assignedDeviceTypeId = deviceTypeId };
                requiredModules.Add(module);
            }
            return module;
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
