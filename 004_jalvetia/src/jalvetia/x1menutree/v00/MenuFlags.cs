namespace jalvetia.x1menutree.v00
{
    /// <summary>
    /// Bits of a menu node's flags.
    /// </summary>
    [global::System.Flags]
    public enum MenuFlags
    {
        /// <summary>
        /// The node's sub-nodes are shown as the columns of a table.
        /// </summary>
        IsTable = 1
    }
}
