/*
 * Carries the result of an authentication exchange as a protobuf-net message: a numeric result
 * code at tag 1 and the user's details at tag 2, both marked required. Each setter stores the
 * value and then raises PropertyChanged with the literal property name, so bound views refresh.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;


namespace Jalvetia.Obvono.Core.Comm.RemoteAccess
{
    [ProtoContract(Name = @"AuthenticationResponse")]

    public  partial class AuthenticationResponse: IExtensible , INotifyPropertyChanged
    {
        public AuthenticationResponse()
        {
        }

        /// <summary>
        /// The backing field is not nullable, so a result code is always present, starts at 0 and
        /// is written as a varint.
        /// </summary>
        private uint _AuthResult;
        [ProtoMember(1, IsRequired = true, Name = @"AuthResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AuthResult
        {
            get{ return _AuthResult; }
            set { _AuthResult = value; OnPropertyChanged("AuthResult"); }
        

        }

        private UserInfo _User;
        [ProtoMember(2, IsRequired = true, Name = @"User", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UserInfo User
        {
            get{ return _User; }
            set { _User = value; OnPropertyChanged("User"); }
        
        }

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
