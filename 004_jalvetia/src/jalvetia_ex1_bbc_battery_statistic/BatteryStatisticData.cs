namespace jalvetia_ex1_bbc_battery_statistic
{
    /// <summary>
    /// The battery statistics of the battery electronics. The code reads none of its fields, so they
    /// stay extension data and are written back as read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BatteryStatisticData")]
    public partial class BatteryStatisticData : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
