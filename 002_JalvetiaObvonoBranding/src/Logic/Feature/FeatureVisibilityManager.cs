/*
 * Holds the application's feature switches for every brand and answers them for the brand chosen
 * in BrandingFactory.Type. The constructor registers a fixed set of UI visibility features and a
 * separate set of boolean enabled features, each with one value per branding type. The query
 * methods read the current brand's value. AddFeature and RemoveFeature change only the visibility
 * set at run time.
 */
using Jalvetia.Obvono.Branding.Models.Feature;
using System.Windows;
using FeatureType = Jalvetia.Obvono.Core.DataModel.FeatureVisibility.FeatureType;
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Branding;

namespace Jalvetia.Obvono.Branding.Logic.Feature
{
    public class FeatureVisibilityManager : IFeatureVisibilityService
    {
        /// <summary>
        /// Per-brand visibility for UI elements; ContainsFeature, CheckVisibility, AddFeature and
        /// RemoveFeature all work on this set only.
        /// </summary>
        private readonly IFeatureVisibility<Visibility> _visibilityFeatures;
        /// <summary>
        /// Boolean per-brand switches read by IsEnabled; nothing outside the constructor adds to or
        /// removes from it.
        /// </summary>
        private readonly IFeatureVisibility<bool> _enabledFeatures;

        /// <summary>
        /// Each AddFeature call appends one FeatureModel with an entry for both Generic and Pride.
        /// If a brand were missing from a dictionary, lookups for that brand would log a warning
        /// and return the default.
        /// </summary>
        public FeatureVisibilityManager()
        {
            _visibilityFeatures = new FeatureVisibilityModel<Visibility>();
            // Every feature in this block except ShowNewPartnerOption is visible for exactly one
            // brand and collapsed for the other; Collapsed removes the element from layout, where
            // Hidden would keep its space.
            _visibilityFeatures.AddFeature(FeatureType.NewELab,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility> 
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            _visibilityFeatures.AddFeature(FeatureType.PartnerPanelShowOnAppLaunch,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            _visibilityFeatures.AddFeature(FeatureType.PartnerPanelShowWhenSystemJustConnect,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            _visibilityFeatures.AddFeature(FeatureType.PartnerPanelShowJustAfterFirmwareUpdate,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            _visibilityFeatures.AddFeature(FeatureType.Profiles,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            // ReducedSet and SideLocks are among the features shown only for Pride, which is the
            // brand Type returns, so they come out visible.
            _visibilityFeatures.AddFeature(FeatureType.ReducedSet,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Collapsed },
                { BrandingType.Pride, Visibility.Visible } }
                );
            _visibilityFeatures.AddFeature(FeatureType.SideLocks,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Collapsed },
                { BrandingType.Pride, Visibility.Visible } }
                );
            _visibilityFeatures.AddFeature(FeatureType.Stridecare,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            _visibilityFeatures.AddFeature(FeatureType.CenterActuator,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            _visibilityFeatures.AddFeature(FeatureType.ShowCommandsInSystemSettings,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            _visibilityFeatures.AddFeature(FeatureType.ShowForceCalibrationInSystemSettings,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Collapsed },
                { BrandingType.Pride, Visibility.Visible } }
                );
            _visibilityFeatures.AddFeature(FeatureType.ShowRebootInSystemSettings,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Collapsed },
                { BrandingType.Pride, Visibility.Visible } }
                );
            _visibilityFeatures.AddFeature(FeatureType.ShowFactoryResetInSystemSettings,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Collapsed },
                { BrandingType.Pride, Visibility.Visible } }
                );
            _visibilityFeatures.AddFeature(FeatureType.PartnerPanelNotification,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Collapsed },
                { BrandingType.Pride, Visibility.Visible } }
                );
            _visibilityFeatures.AddFeature(FeatureType.ShowAdditionalSystemInformationOnDownUpArrows,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Collapsed } }
                );
            // Visible for both brands, so the result does not depend on Type.
            _visibilityFeatures.AddFeature(FeatureType.ShowNewPartnerOption,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Visible },
                { BrandingType.Pride, Visibility.Visible } }
                );
            _visibilityFeatures.AddFeature(FeatureType.ConfigurationFile,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                { { BrandingType.Generic, Visibility.Collapsed },
                { BrandingType.Pride, Visibility.Visible } }
                );
            // This set is kept apart from the visibility set: ContainsFeature does not see these
            // two features, and IsEnabled does not see the visibility features.
            _enabledFeatures = new FeatureVisibilityModel<bool>();
            // Web update is on only for Generic and seat-preset update only for Pride, matching
            // IsSeatPresetUpdateEnabled in Process and ProcessPride.
            _enabledFeatures.AddFeature(FeatureType.IsWebUpdateEnabled,
                new System.Collections.Generic.Dictionary<BrandingType, bool>
                {{ BrandingType.Generic, true }, 
                    { BrandingType.Pride, false } }
            );
            _enabledFeatures.AddFeature(FeatureType.IsSeatPresetUpdateEnabled,
                new System.Collections.Generic.Dictionary<BrandingType, bool>
                { { BrandingType.Generic, false },
                    { BrandingType.Pride, true } }
            );
        }

        /// <inheritdoc cref="IFeatureVisibilityService.ContainsFeature"/>
        public bool ContainsFeature(FeatureType featureType)
        {
            // Only the visibility set is searched, so IsWebUpdateEnabled and
            // IsSeatPresetUpdateEnabled report false here.
            return _visibilityFeatures.GetFeature(featureType) != null;
        }

        /// <inheritdoc cref="IFeatureVisibilityService.CheckVisibility"/>
        public Visibility CheckVisibility(FeatureType featureType)
        {
            // An unregistered feature gives default(Visibility), which is Visible, so unknown
            // features are shown rather than hidden.
            return _visibilityFeatures.CheckVisibility(featureType);
        }

        /// <inheritdoc cref="IFeatureVisibilityService.IsEnabled"/>
        public bool IsEnabled(FeatureType featureType)
        {
            // An unregistered feature, or one without an entry for the current brand, gives false.
            return _enabledFeatures.CheckVisibility(featureType);
        }

        /// <inheritdoc cref="IFeatureVisibilityService.AddFeature"/>
        public void AddFeature(FeatureType feature,
            Visibility aVisibility)
        {
            // Only the current brand receives aVisibility, and the other brand is set to
            // Collapsed. Example: with Type returning Pride, AddFeature(f, Visible) stores Generic
            // Collapsed and Pride Visible. If f is already registered, the new entry sits behind
            // the old one, and lookups keep using the old value.
            _visibilityFeatures?.AddFeature(feature,
                new System.Collections.Generic.Dictionary<BrandingType, Visibility>
                {
                    { BrandingType.Generic, 
                        BrandingFactory.Type == BrandingType.Generic
                        ? aVisibility
                        : Visibility.Collapsed },
                    {
                        BrandingType.Pride,
                        BrandingFactory.Type == BrandingType.Pride
                        ? aVisibility
                        : Visibility.Collapsed
                    }
                });
        }

        /// <inheritdoc cref="IFeatureVisibilityService.RemoveFeature"/>
        public void RemoveFeature(FeatureType feature)
        {
            // Removes every entry of that type, including ones added by the constructor; the
            // enabled set is unaffected.
            _visibilityFeatures?.RemoveFeature(feature);
        }
    }
}
