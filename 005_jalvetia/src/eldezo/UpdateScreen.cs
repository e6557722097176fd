/*
 * Holds the content of an update screen as a protobuf-net message: two Text lines, three
 * ValueUInt32 counters, and an optional background color enum. The counters are stored exactly as
 * assigned. Nothing here derives percent from progress and ofTotal or checks their ranges. bgColor
 * uses the nullable-plus-Specified pattern, so an unset color can be told apart from color_blue,
 * the enum's zero value. Every public setter raises PropertyChanged.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eldezo
{
    [ProtoContract(Name = @"UpdateScreen")]
    public class UpdateScreen : IExtensible , INotifyPropertyChanged
    {
        /// <summary>
        /// line1 and line2 are independent. Either may be null, and a null line is not written.
        /// </summary>
        private Text _line1 = null;
        [ProtoMember(1, IsRequired = false, Name = @"line1", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Text line1
        {
            get { return _line1; }
            set { _line1 = value;
                    OnPropertyChanged("line1"); }
        }

        private Text _line2 = null;
        [ProtoMember(2, IsRequired = false, Name = @"line2", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Text line2
        {
            get { return _line2; }
            set { _line2 = value;
                    OnPropertyChanged("line2"); }
        }

        /// <summary>
        /// progress and ofTotal are separate members, and no relation between them is enforced
        /// here.
        /// </summary>
        private ValueUInt32 _progress = null;
        [ProtoMember(3, IsRequired = false, Name = @"progress", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ValueUInt32 progress
        {
            get { return _progress; }
            set { _progress = value;
                    OnPropertyChanged("progress"); }
        }

        private ValueUInt32 _ofTotal = null;
        [ProtoMember(4, IsRequired = false, Name = @"ofTotal", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ValueUInt32 ofTotal
        {
            get { return _ofTotal; }
            set { _ofTotal = value;
                    OnPropertyChanged("ofTotal"); }
        }

        /// <summary>
        /// Set on its own. For example, progress 3 and ofTotal 4 leave percent null unless it is
        /// assigned.
        /// </summary>
        private ValueUInt32 _percent = null;
        [ProtoMember(5, IsRequired = false, Name = @"percent", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ValueUInt32 percent
        {
            get { return _percent; }
            set { _percent = value;
                    OnPropertyChanged("percent"); }
        }

        /// <summary>
        /// When unset, the getter returns default(Color), which is color_blue (0). Check
        /// bgColorSpecified before treating blue as chosen.
        /// </summary>
        private Color? _bgColor = null;
        /// <summary>
        /// TwosComplement writes the enum as a plain varint of its numeric value, so the member
        /// values 0, 1 and 2 are what appear on the wire.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"bgColor", DataFormat = DataFormat.TwosComplement)]
        public Color bgColor
        {
            get { return _bgColor.GetValueOrDefault(); }
            set { _bgColor = value;
                    OnPropertyChanged("bgColor"); }
        }
            [XmlIgnore]
            public bool bgColorSpecified
            {
                get { return _bgColor != null; }
                // Setting this to true while unset pins color_blue explicitly. Setting it to false
                // while set drops the color back to absent.
                set { if (value == (_bgColor == null)) _bgColor = value ? bgColor : (Color?)null; }
            }
            private bool ShouldSerializebgColor() { return bgColorSpecified; }
            private void ResetbgColor() { bgColorSpecified = false; }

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
            /// <summary>
            /// These numeric values are the wire values, so changing them changes how stored colors
            /// are read back.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name = @"Color")]
            public enum Color
            {

                [global::ProtoBuf.ProtoEnum(Name = @"color_blue", Value = 0)]
                color_blue = 0,

                [global::ProtoBuf.ProtoEnum(Name = @"color_green", Value = 1)]
                color_green = 1,

                [global::ProtoBuf.ProtoEnum(Name = @"color_red", Value = 2)]
                color_red = 2
            }
    }
}
