using System.Windows;
using FeatureType = Jalvetia.Obvono.Core.DataModel.FeatureVisibility.FeatureType;

namespace Jalvetia.Obvono.Branding.Logic.Feature
{
    /// <summary>
    /// The brand-aware feature switches the UI queries. Every answer depends on
    /// BrandingFactory.Type.
    /// </summary>
    public interface IFeatureVisibilityService
    {
        /// <summary>
        /// Method returns Boolean if feature type exists in "visibility features" list.
        /// </summary>
        /// <param name="featureType">FeatureType that will check if exists in "visibility features" list.</param>
        /// <returns> <c>true</c> if feature exists <c>false</c> otherwise </returns>
        bool ContainsFeature(FeatureType featureType);

        /// <summary>
        /// Method that Checks visibility for passed FeatureType.
        /// </summary>
        /// <param name="featureType">FeatureType that will check if exists in "visibility features" list.</param>
        /// <returns>Visibility of the feature for the current brand </returns>
        Visibility CheckVisibility(FeatureType featureType);

        /// <summary>
        /// Method that Checks if passed FeatureType is enabled.
        /// </summary>
        /// <param name="featureType">FeatureType that will check if exists in "enabled features" list.</param>
        /// <returns> <c>true</c> if feature is enabled for the current brand <c>false</c> otherwise </returns>
        bool IsEnabled(FeatureType featureType);
        
        /// <summary>
        /// Method that adds FeatureModel in "visibility features" list.
        /// </summary>
        /// <param name="feature">FeatureType that will add to "visibility features" list.</param>
        /// <param name="aVisibility">Visibility that will be displayed.</param>
        void AddFeature(FeatureType feature, Visibility aVisibility);

        /// <summary>
        /// Method that removes FeatureModel from "visibility features" list.
        /// </summary>
        /// <param name="feature">FeatureType that will remove from "visibility features" list.</param>
        void RemoveFeature(FeatureType feature);
    }
}
