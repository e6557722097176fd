/*
 * Describes one chunk of a remote file transfer as a protobuf-net contract: a required file name,
 * plus optional data, offset, total size, caching flag and log text. Each optional field keeps a
 * null backing value to mean absent. Each XxxSpecified property reports that state, and the
 * ShouldSerializeXxx and ResetXxx pair exposes it to the serializer. Every property setter raises
 * PropertyChanged with its member name.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess;

[ProtoContract(Name = @"FileData")]
public class FileData : IExtensible, INotifyPropertyChanged
{
    private string _fileName;
    private byte[] _data;
    private int? _offset;
    private int? _totalSize;
    private bool? _useCaching;
    private string _LogText;
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
        // Copied to a local so the null check and the call use the same delegate, even if a
        // handler is removed in between.
        var handler = PropertyChanged;
        if (handler != null)
            handler(this, new PropertyChangedEventArgs(propertyName));
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"fileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fileName
    {
        get { return _fileName; }
        set { _fileName = value; OnPropertyChanged("fileName"); }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] data
    {
        // The ?? null changes nothing: absent data reads as null, unlike LogText, which reads as
        // an empty string.
        get { return _data ?? ((byte[])null); }
        set { _data = value; OnPropertyChanged("data"); }
    }
    [XmlIgnore]
    public bool dataSpecified
    {
        get { return null != _data; }
        set
        {
            if (value == (_data == null)) _data = value ? this.data : (byte[])null;
        }
    }
    /// <summary>
    /// Data is written only when the array is non-null; an empty array still counts as present.
    /// </summary>
    private bool ShouldSerializedata() { return dataSpecified; }
    private void Resetdata() { dataSpecified = false; }

    /// <summary>
    /// TwosComplement writes a plain varint, so a negative offset takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int offset
    {
        // An absent offset reads as 0, so only offsetSpecified distinguishes an explicit 0 from a
        // missing value.
        get { return _offset ?? default(int); }
        set { _offset = value; OnPropertyChanged("offset"); }
    }
    [XmlIgnore]
    public bool offsetSpecified
    {
        get { return _offset != null; }
        set
        {
            // Acts only when value disagrees with the current state: true on an absent offset
            // stores 0, and false on a present one clears it. No PropertyChanged event is raised.
            if (value == (_offset == null)) _offset = value ? this.offset : (int?)null;
        }
    }
    private bool ShouldSerializeoffset() { return offsetSpecified; }
    private void Resetoffset() { offsetSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"totalSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalSize
    {
        get { return _totalSize ?? default(int); }
        set { _totalSize = value; OnPropertyChanged("totalSize"); }
    }
    [XmlIgnore]
    public bool totalSizeSpecified
    {
        get { return _totalSize != null; }
        set
        {
            if (value == (_totalSize == null)) _totalSize = value ? this.totalSize : (int?)null;
        }
    }
    private bool ShouldSerializetotalSize() { return totalSizeSpecified; }
    private void ResettotalSize() { totalSizeSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"useCaching", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useCaching
    {
        get { return _useCaching ?? default(bool); }
        set { _useCaching = value; OnPropertyChanged("useCaching"); }
    }
    [XmlIgnore]
    public bool useCachingSpecified
    {
        get { return _useCaching != null; }
        set
        {
            if (value == (_useCaching == null)) _useCaching = value ? this.useCaching : (bool?)null;
        }
    }
    private bool ShouldSerializeuseCaching() { return useCachingSpecified; }
    private void ResetuseCaching() { useCachingSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"LogText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LogText
    {
        // Absent text reads as an empty string, while LogTextSpecified stays false.
        get { return _LogText ?? ""; }
        set { _LogText = value; OnPropertyChanged("LogText"); }
    }
    [XmlIgnore]
    public bool LogTextSpecified
    {
        get { return _LogText != null; }
        set
        {
            // Setting true on absent text stores the getter's empty string, which makes the field
            // present.
            if (value == (_LogText == null)) _LogText = value ? this.LogText : (string)null;
        }
    }
    private bool ShouldSerializeLogText() { return LogTextSpecified; }
    private void ResetLogText() { LogTextSpecified = false; }
    private IExtension extensionObject;
    /// <summary>
    /// Keeps fields with tags not declared here, so they survive a round trip; the store is created
    /// only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
