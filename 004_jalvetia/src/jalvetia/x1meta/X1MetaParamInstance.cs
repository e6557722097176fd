using System.Collections.Generic;

namespace jalvetia.x1meta
{
    /// <summary>
    /// The members the x1meta parameter instance adds to the draft one (005 TypeDefinition.cs):
    /// the clone exclusion, up to three maximum and three minimum reference parameters, and the CAN
    /// location of a monitor value.
    /// </summary>
    public partial class X1MetaParamInstance
    {
        private bool? _non_clonable;
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"non_clonable", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool non_clonable
        {
            get { return _non_clonable.GetValueOrDefault(); }
            set { _non_clonable = value; OnPropertyChanged("non_clonable"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool non_clonableSpecified
        {
            get { return _non_clonable != null; }
            set { if (value == (_non_clonable == null)) _non_clonable = value ? this.non_clonable : (bool?)null; }
        }
        private bool ShouldSerializenon_clonable() { return non_clonableSpecified; }
        private void Resetnon_clonable() { non_clonableSpecified = false; }

        private readonly List<uint> _MaxParRef = new List<uint>();
        [ProtoBuf.ProtoMember(7, Name = @"MaxParRef", DataFormat = ProtoBuf.DataFormat.FixedSize)]
        public List<uint> MaxParRef
        {
            get { return _MaxParRef; }
        }

        private readonly List<uint> _MinParRef = new List<uint>();
        [ProtoBuf.ProtoMember(8, Name = @"MinParRef", DataFormat = ProtoBuf.DataFormat.FixedSize)]
        public List<uint> MinParRef
        {
            get { return _MinParRef; }
        }

        private X1MetaMonitorCanDesc _monitor_can_desc;
        /// <summary>
        /// Only monitor meta files carry it; it is null in a parameter meta file.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"monitor_can_desc", DataFormat = ProtoBuf.DataFormat.Default)]
        public X1MetaMonitorCanDesc monitor_can_desc
        {
            get { return _monitor_can_desc; }
            set { _monitor_can_desc = value; OnPropertyChanged("monitor_can_desc"); }
        }
    }
}
