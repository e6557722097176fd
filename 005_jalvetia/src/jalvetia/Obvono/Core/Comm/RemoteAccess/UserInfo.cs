/*
 * Describes a user as a protobuf-net message: identifier, access level and display name are
 * required strings at tags 1 to 3, and an email address is optional at tag 4. Setters raise
 * PropertyChanged, and only the email tracks presence and falls back to an empty string.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;


namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{
    [ProtoContract(Name = @"UserInfo")]

    public  partial class UserInfo: IExtensible , INotifyPropertyChanged
    {
        public UserInfo()
        {
        }

        /// <summary>
        /// Required strings have no fallback, so their getters return null until a value is
        /// assigned.
        /// </summary>
        private string _UserId;
        [ProtoMember(1, IsRequired = true, Name = @"UserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string UserId
        {
            get{ return _UserId; }
            set { _UserId = value; OnPropertyChanged("UserId"); }
        
        
        }

        private string _AccessLevel;
        /// <summary>
        /// The access level is a free-form string, and nothing here limits it to fixed values.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"AccessLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AccessLevel
        {
            get{ return _AccessLevel; }
            set { _AccessLevel = value; OnPropertyChanged("AccessLevel"); }
        
        
        }

        private string _Name;
        [ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get{ return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        
        
        }

        private string _Email;
        [ProtoMember(4, IsRequired = false, Name = @"Email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Email
        {
            // A missing email reads as an empty string, so use EmailSpecified to tell an absent
            // email from an empty one.
            get{ return _Email ?? "";}
            set { _Email = value; OnPropertyChanged("Email"); }
        }
        [XmlIgnore]
        public bool EmailSpecified
        {
            get { return _Email != null; }
            // Setting EmailSpecified to true on an absent email stores an empty string, and
            // setting it to false nulls the field so that tag 4 is skipped. Neither path raises
            // PropertyChanged.
            set { if (value == (_Email == null)) _Email = value ? Email : (string)null; }
        }
        private bool ShouldSerializeEmail() { return EmailSpecified; }
        private void ResetEmail() { EmailSpecified = false; }
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
