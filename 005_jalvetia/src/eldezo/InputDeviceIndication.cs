namespace eldezo
{
    using System.Xml.Serialization;
    using ProtoBuf;
    using System.ComponentModel;

    /// <summary>
    /// mode indicator
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"InputDeviceIndication")]
    public class InputDeviceIndication : IExtensible, INotifyPropertyChanged
    {
        /// <summary>
        /// Null means the button was not set and is left out of the message. Field numbers 1–4 on
        /// the properties are the wire tags and must not change.
        /// </summary>
        private InputDeviceIndication.IDIState? _up;

        private InputDeviceIndication.IDIState? _down;

        private InputDeviceIndication.IDIState? _left;

        private InputDeviceIndication.IDIState? _right;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"IDIState")]
        public enum IDIState
        {

            /// <summary>
            /// Wire values are fixed by the contract. Renumbering breaks compatibility with
            /// messages already encoded.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"IDIState_None", Value = 0)]
            IDIState_None = 0,

            [global::ProtoBuf.ProtoEnum(Name = @"IDIState_Inactive", Value = 1)]
            IDIState_Inactive = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"IDIState_Active", Value = 2)]
            IDIState_Active = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"IDIState_Debounce", Value = 3)]
            IDIState_Debounce = 3
        }

        /// <summary>
        /// Shows state of Up pusbutton, possible values are
        /// IDIState_None, - Used at initialization only
        /// IDIState_Inactive, - If switch is physically not done, its shows Inactive state
        /// IDIState_Active, - If switch is done physically and not processed, its shows Active state
        /// IDIState_Debounce
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"up", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public InputDeviceIndication.IDIState up
        {
            // An unset field reads as IDIState_None (0), so a read cannot tell "unset" from an
            // explicit None. Check upSpecified for that.
            get { return this._up ?? default(InputDeviceIndication.IDIState); }
            set
            {
                // Any assignment, even IDIState_None, marks the field as specified so it is
                // serialized. The event fires even when the value is unchanged.
                this._up = value;
                this.OnPropertyChanged("up");
            }
        }

        /// <summary>
        /// Kept out of XML so that only the button value is written, not the flag.
        /// </summary>
        [XmlIgnore]
        public bool upSpecified
        {
            get { return this._up != null; }
            set
            {
                // Acts only when the flag actually changes. Setting true on an unset field stores
                // IDIState_None, since the getter falls back to the default, and setting false
                // clears the field. Neither path raises PropertyChanged.
                if (value == (this._up == null))
                    this._up = value ? this.up : (InputDeviceIndication.IDIState?)null;
            }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerializeX and ResetX by name, so these may stay private.
        /// Renaming a property without renaming them silently changes what gets written.
        /// </summary>
        private bool ShouldSerializeup() { return this.upSpecified; }
        private void Resetup() { this.upSpecified = false; }

        /// <summary>
        /// Shows state of Down pusbutton, possible values are
        /// IDIState_None, - Used at initialization only
        /// IDIState_Inactive, - If switch is physically not done, its shows Inactive state
        /// IDIState_Active, - If switch is done physically and not processed, its shows Active state
        /// IDIState_Debounce
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"down", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public InputDeviceIndication.IDIState down
        {
            get { return this._down ?? default(InputDeviceIndication.IDIState); }
            set
            {
                this._down = value;
                this.OnPropertyChanged("down");
            }
        }

        [XmlIgnore]
        public bool downSpecified
        {
            get { return this._down != null; }
            set
            {
                if (value == (this._down == null))
                    this._down = value ? this.down : (InputDeviceIndication.IDIState?)null;
            }
        }
        private bool ShouldSerializedown() { return this.downSpecified; }
        private void Resetdown() { this.downSpecified = false; }

        /// <summary>
        /// Shows state of Left pusbutton, possible values are
        /// IDIState_None, - Used at initialization only
        /// IDIState_Inactive, - If switch is physically not done, its shows Inactive state
        /// IDIState_Active, - If switch is done physically and not processed, its shows Active state
        /// IDIState_Debounce
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public InputDeviceIndication.IDIState left
        {
            get { return this._left ?? default(InputDeviceIndication.IDIState); }
            set
            {
                this._left = value;
                this.OnPropertyChanged("left");
            }
        }

        [XmlIgnore]
        public bool leftSpecified
        {
            get { return this._left != null; }
            set
            {
                if (value == (this._left == null))
                    this._left = value ? this.left : (InputDeviceIndication.IDIState?)null;
            }
        }
        private bool ShouldSerializeleft() { return this.leftSpecified; }
        private void Resetleft() { this.leftSpecified = false; }

        /// <summary>
        /// Shows state of Right pusbutton, possible values are
        /// IDIState_None, - Used at initialization only
        /// IDIState_Inactive, - If switch is physically not done, its shows Inactive state
        /// IDIState_Active, - If switch is done physically and not processed, its shows Active state
        /// IDIState_Debounce
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"right", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public InputDeviceIndication.IDIState right
        {
            get { return this._right ?? default(InputDeviceIndication.IDIState); }
            set
            {
                this._right = value;
                this.OnPropertyChanged("right");
            }
        }

        [XmlIgnore]
        public bool rightSpecified
        {
            get { return this._right != null; }
            set
            {
                if (value == (this._right == null))
                    this._right = value ? this.right : (InputDeviceIndication.IDIState?)null;
            }
        }
        private bool ShouldSerializeright() { return this.rightSpecified; }
        private void Resetright() { this.rightSpecified = false; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Holds fields from the wire that this class does not know, so they survive a read and
        /// rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
