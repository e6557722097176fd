namespace Jalvetia.Obvono.Core.DataModel.Branding
{
    /// <summary>
    /// Enumeratin of supported brandings
    /// </summary>
    public enum BrandingType
    {
        /// <summary>
        /// GENERIC
        /// </summary>
        Generic = 0,

        /// <summary>
        /// Values are not contiguous; keep the numbers fixed since they identify a branding, and do
        /// not renumber to fill gaps.
        /// </summary>
        GenericJalvetia = 1,

        GenericEvvodor = 3,

        /// <summary>
        /// Pride
        /// </summary>
        Pride = 9,

        /// <summary>
        /// Brandings that only the cloud client names: the legacy cloud service (Quantum) and the
        /// hour/second conversion (GALRITEC).
        /// </summary>
        Quantum = 10,
        GALRITEC = 11,
    }
}
