/*
 * Models one seat restriction as a protobuf-net message: a repeated list of conditions and five
 * optional sub-messages, each naming one kind of thing to restrict. Each sub-message property is a
 * plain reference in which null means absent, and a null reference is not written. Assigning any
 * of them raises PropertyChanged with that property's name. The conditions list is fixed for the
 * life of the object and filled in place, so edits to it raise no notification. Unknown tags
 * survive through the extension object.
 */
namespace prineNia
{
    /// <summary>
    /// A seat restriction: the conditions under which it applies and what it restricts (a seat
    /// function, an actuator, driving, memory seating or the polarity definition). Field numbers are
    /// our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Restriction")]
    public partial class Restriction : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Getter-only and readonly: deserialization appends decoded conditions here, and an empty
        /// list writes no entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Condition> _conditions = new global::System.Collections.Generic.List<Condition>();
        [global::ProtoBuf.ProtoMember(1, Name = @"conditions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Condition> conditions
        {
            get { return _conditions; }
        }

        /// <summary>
        /// Each restriction kind is a separate optional field. Setting one does not clear the
        /// others, so several can be present at once.
        /// </summary>
        private SeatFunctionRestriction _seatFunctionRestriction;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seatFunctionRestriction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SeatFunctionRestriction seatFunctionRestriction
        {
            get { return _seatFunctionRestriction; }
            set { _seatFunctionRestriction = value; OnPropertyChanged("seatFunctionRestriction"); }
        }

        /// <summary>
        /// Null means no actuator restriction and nothing is written for this field. A non-null but
        /// empty object is still written as an empty sub-message.
        /// </summary>
        private ActuatorRestriction _actuatorRestriction;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"actuatorRestriction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ActuatorRestriction actuatorRestriction
        {
            get { return _actuatorRestriction; }
            set { _actuatorRestriction = value; OnPropertyChanged("actuatorRestriction"); }
        }

        private DriveRestriction _driveRestriction;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"driveRestriction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DriveRestriction driveRestriction
        {
            get { return _driveRestriction; }
            set { _driveRestriction = value; OnPropertyChanged("driveRestriction"); }
        }

        /// <summary>
        /// MemorySeatingRestriction keeps its own presence flags, so an assigned object whose codes
        /// are all absent is written as an empty sub-message.
        /// </summary>
        private MemorySeatingRestriction _memorySeatingRestriction;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"memorySeatingRestriction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MemorySeatingRestriction memorySeatingRestriction
        {
            get { return _memorySeatingRestriction; }
            set { _memorySeatingRestriction = value; OnPropertyChanged("memorySeatingRestriction"); }
        }

        /// <summary>
        /// PolarityDefinitionRestriction declares no fields of its own, so its content travels only
        /// as extension data inside it.
        /// </summary>
        private PolarityDefinitionRestriction _polarityDefinitionRestriction;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"polarityDefinitionRestriction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PolarityDefinitionRestriction polarityDefinitionRestriction
        {
            get { return _polarityDefinitionRestriction; }
            // Notification covers only swapping the reference. Changes inside the sub-message are
            // reported by that object's own PropertyChanged.
            set { _polarityDefinitionRestriction = value; OnPropertyChanged("polarityDefinitionRestriction"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the invoke is skipped. Handlers run synchronously inside the
            // setter.
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net stores unknown tags here, creating the buffer only when createIfMissing is
        /// true, and writes them back on save.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
