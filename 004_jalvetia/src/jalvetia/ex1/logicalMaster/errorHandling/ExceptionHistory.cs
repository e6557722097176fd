namespace jalvetia.ex1.logicalMaster.errorHandling
{
    /// <summary>
    /// The error history as one message, as a parameter file or an error file stores it. Field numbers
    /// are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ExceptionHistory")]
    public partial class ExceptionHistory : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Exception> _exception = new global::System.Collections.Generic.List<Exception>();
        [global::ProtoBuf.ProtoMember(1, Name = @"exception", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Exception> exception
        {
            get { return _exception; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
