using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Cloud.DataTypes.Enums
{
    /// <summary>
    /// The user licence type.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public enum LicenceType
    {
        /// <summary>
        /// The standard licence.
        /// </summary>
        Standard
    }
}
