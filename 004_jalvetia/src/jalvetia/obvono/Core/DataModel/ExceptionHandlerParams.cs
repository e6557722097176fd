namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// An exception (error) definition of the meta file, by its literal error id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ExceptionHandlerParams")]
    public class ExceptionHandlerParams
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ErrorIdLiteral", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ErrorIdLiteral { get; set; }
    }
}
