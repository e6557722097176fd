using Jalvetia.Obvono.Core.DataModel.FeatureVisibility;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Cloud.Logic
{
    /// <summary>
    /// The Cloud Feature Visibility Interface.
    /// </summary>
    public interface ICloudFeatureVisibilityService
    {
        /// <summary>
        /// Checks the Read Visibility.
        /// </summary>
        /// <param name="feature">The Feature Type.</param>
        /// <param name="accessLevel">The access level.</param>
        /// <param name="brandId">The branding id.</param>
        /// <returns>The <see cref="ObvonoVisibility" />.</returns>
        ObvonoVisibility CheckReadVisibility(FeatureType feature, EAccessLevel accessLevel, uint? brandId);

        /// <summary>
        /// Checks the Write Visibility..
        /// </summary>
        /// <param name="feature">The Feature Type.</param>
        /// <param name="accessLevel">The access level.</param>
        /// <param name="brandId">The branding id.</param>
        /// <returns>The <see cref="ObvonoVisibility" />.</returns>
        ObvonoVisibility CheckWriteVisibility(FeatureType feature, EAccessLevel accessLevel, uint brandId);

        /// <summary>
        /// Checks the is read access level.
        /// </summary>
        /// <param name="feature">The Feature Type.</param>
        /// <param name="accessLevel">The access level.</param>
        /// <param name="brandId">The branding id.</param>
        /// <returns>If the requested access level was found.</returns>
        bool IsReadAccessLevel(FeatureType feature, EAccessLevel accessLevel, uint? brandId);

        /// <summary>
        /// Checks the is write access level.
        /// </summary>
        /// <param name="feature">The Feature Type.</param>
        /// <param name="accessLevel">The access level.</param>
        /// <param name="brandId">The branding id.</param>
        /// <returns>If the requested access level was found.</returns>
        bool IsWriteAccessLevel(FeatureType feature, EAccessLevel accessLevel, uint? brandId);
    }

    /// <summary>
    /// The Visibility Enum.
    /// </summary>
    public enum ObvonoVisibility
    {
        /// <summary>
        /// The Visible.
        /// </summary>
        Visible,

        /// <summary>
        /// The Hidden.
        /// </summary>
        Hidden,

        /// <summary>
        /// The Collapsed.
        /// </summary>
        Collapsed
    }
}
