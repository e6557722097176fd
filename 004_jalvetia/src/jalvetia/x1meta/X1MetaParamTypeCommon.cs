namespace jalvetia.x1meta
{
    /// <summary>
    /// The monitor attributes the x1meta common type block adds to the draft one
    /// (005 ProtoBufContracts.cs); a monitor meta file sets them on every monitor type.
    /// </summary>
    public partial class X1MetaParamTypeCommon
    {
        private X1MetaMonAttr _mon_attr;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"mon_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public X1MetaMonAttr mon_attr
        {
            get { return _mon_attr; }
            set
            {
                _mon_attr = value;
                OnPropertyChanged("mon_attr");
            }
        }
    }
}
