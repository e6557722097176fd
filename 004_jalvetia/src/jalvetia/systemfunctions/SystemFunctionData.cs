namespace jalvetia.systemfunctions
{
    /// <summary>
    /// The system functions file of the system (guided functions and their steps). The import
    /// reads the whole message; its fields are kept as extension data until the guided functions
    /// read them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SystemFunctionData")]
    public class SystemFunctionData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
