namespace jalvetia.x1meta
{
    /// <summary>
    /// The length limits the x1meta binary type adds to the draft one (005 TypeDefinition.cs).
    /// </summary>
    public partial class X1MetaParamTypeBin
    {
        private uint _min_len;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"min_len", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint min_len
        {
            get { return _min_len; }
            set { _min_len = value; OnPropertyChanged("min_len"); }
        }

        private uint _max_len;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"max_len", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint max_len
        {
            get { return _max_len; }
            set { _max_len = value; OnPropertyChanged("max_len"); }
        }
    }
}
