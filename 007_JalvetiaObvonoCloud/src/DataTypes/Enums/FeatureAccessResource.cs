using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Cloud.DataTypes.Enums
{
    /// <summary>
    /// The status of user feature resource in the Obvono Cloud Core.
    /// Ex.: if none = pro feature not accessible, if pro = pro feature accessible.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public enum FeatureAccessResource
    {
        /// <summary>
        /// Not Accessible.
        /// </summary>
        None,

        /// <summary>
        /// Accessible.
        /// </summary>
        Pro
    }
}
