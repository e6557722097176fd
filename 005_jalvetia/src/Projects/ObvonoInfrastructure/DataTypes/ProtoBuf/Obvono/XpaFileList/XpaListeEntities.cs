/*
 * Defines protobuf-net message contracts for a list of file records. XpaFileList holds a magic
 * value, a maximum entry count and a repeated list of XpaFileInfo, and each XpaFileInfo nests a
 * Timestamp made of a Time and a Date. Serializing an XpaFileList walks this tree by field number
 * and writes each child as an embedded message; reading rebuilds the same tree. Every class raises
 * PropertyChanged from its setters. Each also keeps an extension object, so field numbers it does
 * not declare survive a read-and-write round trip. Changes stay local to the object edited:
 * setting Timestamp.time.hours notifies only that Time object, not the XpaFileInfo that holds it.
 */
namespace Projects.ObvonoInfrastructure.DataTypes.ProtoBuf.Obvono.XpaFileList {

    /// <summary>
    /// The bytes depend only on member numbers 1 and 2 and their data formats. Swapping or
    /// renumbering them changes how stored data reads back, even if the C# names stay the same.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"Timestamp")]
    public class Timestamp : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged
    {
        public Timestamp() {}

        private Time _time;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Time time {
            get { return _time; }
            // Raises the event on every assignment, even when the same reference is assigned
            // again, because there is no equality check.
            set { _time = value; OnPropertyChanged("time"); }
        }

        private Date _date;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Date date {
            get { return _date; }
            set { _date = value; OnPropertyChanged("date"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed. The name passed is the lower-case property
        /// name, so listeners must match "time" and "date" exactly.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Starts null. protobuf-net fills it through GetExtensionObject when a read meets a field
        /// number this class does not declare, and it writes those stored fields back on
        /// serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false and nothing stored yet, this returns null rather than
        /// creating an empty extension.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"Time")]
    public class Time : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged
    {
        public Time() {}

        private uint _hours;
        /// <summary>
        /// TwosComplement on a uint is a base-128 varint, so 0 to 127 take one byte and 128 to
        /// 16383 take two; 23 hours fits in one byte. IsRequired means the value is written even
        /// when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"hours", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint hours {
            get { return _hours; }
            // None of the three fields is checked against clock ranges. A value such as 25 hours
            // or 61 seconds is stored and written unchanged.
            set { _hours = value; OnPropertyChanged("hours"); }
        }

        private uint _minutes;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"minutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint minutes {
            get { return _minutes; }
            set { _minutes = value; OnPropertyChanged("minutes"); }
        }

        private uint _seconds;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint seconds {
            get { return _seconds; }
            set { _seconds = value; OnPropertyChanged("seconds"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"Date")]
    public class Date : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged
    {
        public Date() {}
        
        private uint _year;
        /// <summary>
        /// Also a varint: a year of 2024 is above 127 and takes two bytes, while a month of 12 and
        /// a day of 31 take one byte each. As in Time, no calendar range is checked.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint year {
            get { return _year; }
            set { _year = value; OnPropertyChanged("year"); }
        }

        private uint _month;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint month {
            get { return _month; }
            set { _month = value; OnPropertyChanged("month"); }
        }

        private uint _day;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint day {
            get { return _day; }
            set { _day = value; OnPropertyChanged("day"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"XpaFileInfo")]
    public class XpaFileInfo : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Fields 1, 2, 4 and 5 are required. Only description, field 3, can be left off the wire.
        /// </summary>
        public XpaFileInfo() {}

        private string _physicalFileName;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"physicalFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string physicalFileName {
            get { return _physicalFileName; }
            set { _physicalFileName = value; OnPropertyChanged("physicalFileName"); }
        }

        private string _displayFileName;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"displayFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string displayFileName {
            get { return _displayFileName; }
            set { _displayFileName = value; OnPropertyChanged("displayFileName"); }
        }

        private string _description;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string description {
            // An absent description reads back as "", so this getter cannot tell absent from
            // empty; descriptionSpecified tells them apart.
            get { return _description ?? ""; }
            // Assigning null marks the field absent. Assigning "" marks it present, and it is then
            // written as an empty string.
            set { _description = value; OnPropertyChanged("description"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool descriptionSpecified {
            get { return _description != null; }
            // Changes state only when asked to flip it. Setting true on an absent field stores "",
            // the getter's fallback; setting false on a present field drops the text to null.
            // Setting the current state again does nothing, and no PropertyChanged is raised
            // either way.
            set {
                if (value == (_description == null))
                    _description = value ? this.description : (string)null;
            }
        }
        /// <summary>
        /// protobuf-net checks this before writing field 3, so a null backing field leaves the
        /// field out of the output entirely.
        /// </summary>
        private bool ShouldSerializedescription() => descriptionSpecified;
        /// <summary>
        /// Resetting returns the field to absent, not to an empty string.
        /// </summary>
        private void Resetdescription() => descriptionSpecified = false;

        private uint _userId;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint userId {
            get { return _userId; }
            set { _userId = value; OnPropertyChanged("userId"); }
        }

        private Timestamp _timestamp;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Timestamp timestamp {
            get { return _timestamp; }
            // Replacing the whole Timestamp raises the event here. Editing the existing
            // Timestamp's time or date does not.
            set { _timestamp = value; OnPropertyChanged("timestamp"); }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"XpaFileList")]
    public class XpaFileList : global::ProtoBuf.IExtensible, System.ComponentModel.INotifyPropertyChanged
    {
        public XpaFileList() {}

        private XpaFileListMagic _magic;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public XpaFileListMagic magic 
        {
            get { return _magic; }
            set { _magic = value; OnPropertyChanged("magic"); }
        }

        private uint _maxNumberOfEntries;
        /// <summary>
        /// Nothing in this class compares this value with xpaFileInfoList.Count. Adding entries
        /// past it is neither blocked nor reported.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"maxNumberOfEntries", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxNumberOfEntries {
            get { return _maxNumberOfEntries; }
            set { _maxNumberOfEntries = value; OnPropertyChanged("maxNumberOfEntries"); }
        }

        /// <summary>
        /// The list is created once and has no setter, so callers add or remove items in place.
        /// Reading into an existing XpaFileList appends decoded entries to whatever the list
        /// already holds, and list edits raise no PropertyChanged.
        /// </summary>
        private readonly global::System.Collections.Generic.List<XpaFileInfo> _xpaFileInfoList = new global::System.Collections.Generic.List<XpaFileInfo>();
        /// <summary>
        /// Each entry is written as its own field-3 embedded message, in list order. An empty list
        /// writes nothing, and reading such data leaves the list empty rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"xpaFileInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<XpaFileInfo> xpaFileInfoList {
            get { return _xpaFileInfoList; }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
