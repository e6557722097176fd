/*
 * Declares protobuf-net contracts that describe an update package. XfpVersion holds a three-part
 * version and VersionStruct detailed build information. XfwFile holds a file name with an optional
 * VersionStruct, and XfwList holds the package version, the repeated file entries and an
 * isUnconditional value. The number in each ProtoMember attribute is the field tag on the wire, so
 * changing or reusing one breaks reading data written with the old tags. Each class implements
 * IExtensible and keeps fields it does not know in extensionObject, so they survive a
 * read-and-write round trip.
 */
using System.Collections.Generic;

namespace belviVel
{
    //Name = @"XfpVersion"
    [global::ProtoBuf.ProtoContractAttribute(Name = @"XfpVersion")]
    public partial class XfpVersion : global::ProtoBuf.IExtensible
    {
        private uint _major;
        private uint _minor;
        private uint _release;
        /// <summary>
        /// FixedSize writes the uint as a 4-byte fixed field instead of a varint, and IsRequired
        /// makes it written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"major", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint major
        {
            get { return _major; }
            set { _major = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"minor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint minor
        {
            get { return _minor; }
            set { _minor = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"release", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint release
        {
            get { return _release; }
            set { _release = value; }
        }
        /// <summary>
        /// Null until GetExtensionObject is called with createIfMissing true, which creates it on
        /// demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through the IExtensible interface that
        /// protobuf-net uses.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // Name = @"VersionStruct"
    [global::ProtoBuf.ProtoContractAttribute(Name = @"VersionStruct")]
    public partial class VersionStruct : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields for the eleven serialized members below, whose tags 1 to 11 follow this
        /// declaration order.
        /// </summary>
        private uint _major;
        private uint _minor;
        private uint _release;
        private uint _build;
        private string _userId;
        private string _buildDate;
        private string _buildTime;
        private uint _identifiers;
        private uint _svnRevision;
        private uint _svnFlags;
        private uint _swGuid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"major", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint major
        {
            get { return _major; }
            set { _major = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"minor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint minor
        {
            get { return _minor; }
            set { _minor = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"release", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint release
        {
            get { return _release; }
            set { _release = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"build", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint build
        {
            get { return _build; }
            set { _build = value; }
        }

        /// <summary>
        /// Strings use the default format, a length-prefixed UTF-8 field; tags 5 to 7 are the only
        /// text members of this contract.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"buildDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string buildDate
        {
            get { return _buildDate; }
            set { _buildDate = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name = @"buildTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string buildTime
        {
            get { return _buildTime; }
            set { _buildTime = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name = @"identifiers", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint identifiers
        {
            get { return _identifiers; }
            set { _identifiers = value; }
        }

        /// <summary>
        /// svnRevision, svnFlags and swGuid are stored as fixed 32-bit required values, like the
        /// numeric fields before them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name = @"svnRevision", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint svnRevision
        {
            get { return _svnRevision; }
            set { _svnRevision = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name = @"svnFlags", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint svnFlags
        {
            get { return _svnFlags; }
            set { _svnFlags = value; }
        }

        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true, Name = @"swGuid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint swGuid
        {
            get { return _swGuid; }
            set { _swGuid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // Name = @"XfwFile"
    [global::ProtoBuf.ProtoContractAttribute(Name = @"XfwFile")]
    public partial class XfwFile : global::ProtoBuf.IExtensible
    {
        private string _fileName;
        private VersionStruct _versionInfo;

		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"fileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string fileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		/// <summary>
		/// Unlike fileName, versionInfo is optional: with a null default it is left out of the
		/// output when unset, and a reader that finds no tag 2 leaves it null.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"versionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public VersionStruct versionInfo
		{
			get { return _versionInfo; }
			set { _versionInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // Name = @"XfwList"
    [global::ProtoBuf.ProtoContractAttribute(Name = @"XfwList")]
    public partial class XfwList : global::ProtoBuf.IExtensible
    {
        private XfpVersion _xfpVersion;
        /// <summary>
        /// The list is created once and exposed without a setter, so deserialization and callers
        /// add to this instance. Each entry is written as a separate tag-2 message, in list order.
        /// </summary>
        private readonly List<XfwFile> _xfwFile = new List<XfwFile>();
        private uint _isUnconditional;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"xfpVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public XfpVersion xfpVersion
        {
            get { return _xfpVersion; }
            set { _xfpVersion = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"xfwFile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<XfwFile> xfwFile
        {
            get { return _xfwFile; }
        }

        /// <summary>
        /// Required and fixed-size, so the value is always written as 4 bytes, even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"isUnconditional", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint isUnconditional
        {
            get { return _isUnconditional; }
            set { _isUnconditional = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Same on-demand extension store as in the other contracts.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
