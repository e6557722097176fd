/*
 * Stores per-brand values for features in a list and answers lookups for the brand returned by
 * BrandingFactory.Type. Features are appended rather than merged, so several entries can share a
 * type. Lookups use the first matching entry, and removal drops them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureType = Jalvetia.Obvono.Core.DataModel.FeatureVisibility.FeatureType;
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Branding.Models.Feature
{
    public class FeatureVisibilityModel<TVisibilityType> : IFeatureVisibility<TVisibilityType>
    {
        private readonly List<FeatureModel<TVisibilityType>> _visibilityFeatures;

        public FeatureVisibilityModel()
        {
            _visibilityFeatures = new List<FeatureModel<TVisibilityType>>();
        }

        public FeatureModel<TVisibilityType> GetFeature(FeatureType featureType)
        {
            return _visibilityFeatures.FirstOrDefault(f => f.Type.Equals(featureType));
        }

        public void AddFeature(FeatureType type,
            Dictionary<BrandingType, TVisibilityType> featureVisibility)
        {
            // Each brand's value is copied into the feature's own dictionary, so later changes to
            // the caller's dictionary do not reach the stored feature.
            var feature = new FeatureModel<TVisibilityType>()
            {
                Type = type
            };

            foreach (var keyValuePair in featureVisibility)
            {
                if (feature.Visibilities.ContainsKey(keyValuePair.Key))
                {
                    ObvonoLogger.Log.Warn($"For feature {feature.Type} and brand {keyValuePair.Key} visibility already exists!");
                }
                else
                {
                    feature.Visibilities.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }

            // There is no check for an existing feature of the same type, so adding it again
            // leaves the earlier entry in effect for GetFeature and CheckVisibility.
            _visibilityFeatures.Add(feature);
        }

        public TVisibilityType CheckVisibility(FeatureType featureType)
        {
            var feature = GetFeature(featureType);
            if (feature != null)
            {
                if (feature.Visibilities.TryGetValue(BrandingFactory.Type, out TVisibilityType visibility))
                {
                    return visibility;
                }

                ObvonoLogger.Log.Warn($"Feature type {featureType} visibility for brand {BrandingFactory.Type} not found!");
            }

            // An unknown feature or a missing brand entry gives default(T): false for bool, and
            // for WPF Visibility the zero value, which is Visible.
            return default;
        }

        public void RemoveFeature(FeatureType feature)
        {
            _visibilityFeatures?.RemoveAll(model => model.Type == feature);
        }
    }
}
