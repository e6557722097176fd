/*
 * Settings for one feature: the feature type plus a dictionary from branding type to a value of
 * the generic type. The dictionary is created empty so entries can be added at once.
 */
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Branding;
using System.Collections.Generic;
using FeatureType = Jalvetia.Obvono.Core.DataModel.FeatureVisibility.FeatureType;

namespace Jalvetia.Obvono.Branding.Models.Feature
{
    public class FeatureModel<TVisibilityType>
    {
        public FeatureType Type { get; set; }
        public Dictionary<BrandingType, TVisibilityType> Visibilities { get; set; }

        public FeatureModel()
        {
            Visibilities = new Dictionary<BrandingType, TVisibilityType>();
        }
    }
}
