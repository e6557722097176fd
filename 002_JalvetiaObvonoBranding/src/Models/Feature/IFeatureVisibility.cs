using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Branding;
using System.Collections.Generic;
using FeatureType = Jalvetia.Obvono.Core.DataModel.FeatureVisibility.FeatureType;

namespace Jalvetia.Obvono.Branding.Models.Feature
{
    /// <summary>
    /// Per-brand feature table that is looked up for the application's active brand.
    /// </summary>
    public interface IFeatureVisibility<TVisibilityType>
    {
        /// <summary>
        /// Method returns the feature model for the feature type from "visibility features" list.
        /// </summary>
        /// <param name="featureType">FeatureType that will be looked up in "visibility features" list.</param>
        /// <returns>The feature model if feature exists, <c>null</c> otherwise </returns>
        FeatureModel<TVisibilityType> GetFeature(FeatureType featureType);

        /// <summary>
        /// Method that adds FeatureModel in "visibility features" list.
        /// </summary>
        /// <param name="featureType">FeatureType that will add to "visibility features" list.</param>
        /// <param name="featureVisibility">Visibility of the feature for each brand.</param>
        void AddFeature(FeatureType featureType, 
            Dictionary<BrandingType, TVisibilityType> featureVisibility);

        /// <summary>
        /// Method that Checks visibility for passed FeatureType.
        /// </summary>
        /// <param name="featureType">FeatureType that will check if exists in "visibility features" list.</param>
        /// <returns>Visibility of the feature for the current brand, default value otherwise </returns>
        TVisibilityType CheckVisibility(FeatureType featureType);

        /// <summary>
        /// Method that removes FeatureModel from "visibility features" list.
        /// </summary>
        /// <param name="feature">FeatureType that will remove from "visibility features" list.</param>
        void RemoveFeature(FeatureType feature);
    }
}
