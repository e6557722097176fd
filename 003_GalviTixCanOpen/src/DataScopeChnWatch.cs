namespace GalviTix.CanOpen
{
    /// <summary>
    /// One channel a data scope watches (JalvetiaSdoDataScope.ChnWatching): the value by its GUID, and how its
    /// samples are typed.
    /// </summary>
    public sealed class DataScopeChnWatch
    {
        public uint Guid { get; set; }
        public ScopeDataType DataType { get; set; }
    }
}
