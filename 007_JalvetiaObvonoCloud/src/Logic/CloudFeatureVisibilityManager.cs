/*
 * Decides whether a feature is shown to the current user for a brand. It reads the per-feature
 * read and write thresholds from the cloud service's current user details. The Check methods turn
 * the Is methods' booleans into Visible or Hidden. Each Is method fetches the feature entry and
 * compares the caller's access level against the matching threshold.
 */
using Jalvetia.Obvono.Core.DataModel.FeatureVisibility;
using Jalvetia.Obvono.Cloud.Extensions;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Services;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Cloud.Logic
{
    public class CloudFeatureVisibilityManager : ICloudFeatureVisibilityService
    {
        #region Private Fields

        private readonly ICloudService _cloudService;

        #endregion

        #region Constructors

        public CloudFeatureVisibilityManager(ICloudService cloudService)
        {
            _cloudService = cloudService;
        }

        #endregion

        #region Public Methods

        public ObvonoVisibility CheckReadVisibility(FeatureType feature, EAccessLevel accessLevel, uint? brandId)
        {
            return IsReadAccessLevel(feature, accessLevel, brandId) 
                ? ObvonoVisibility.Visible 
                : ObvonoVisibility.Hidden;
        }

        public ObvonoVisibility CheckWriteVisibility(FeatureType feature, EAccessLevel accessLevel, uint brandId)
        {
            return IsWriteAccessLevel(feature, accessLevel, brandId) 
                ? ObvonoVisibility.Visible
                : ObvonoVisibility.Hidden;
        }

        public bool IsReadAccessLevel(FeatureType feature, EAccessLevel accessLevel, uint? brandId)
        {
            if (brandId != null)
            {
                var featureAccess = GetFeatureAccess(brandId.Value, feature);

                // A level at or above AL_MAX grants access even when no feature entry exists.
                // Otherwise an entry must exist and its ReadAccessLevel must not exceed the given
                // level. A null brand ID always gives false, even for AL_MAX.
                if (accessLevel >= EAccessLevel.AL_MAX || (featureAccess != null
                                                         && featureAccess.ReadAccessLevel <= accessLevel))
                {
                    return true;
                }
            }
            
            return false;
        }

        public bool IsWriteAccessLevel(FeatureType feature, EAccessLevel accessLevel, uint? brandId)
        {
            if (brandId != null)
            {
                var featureAccess = GetFeatureAccess(brandId.Value, feature);

                // Same rule as IsReadAccessLevel, but checked against the entry's
                // WriteAccessLevel.
                if (accessLevel >= EAccessLevel.AL_MAX || (featureAccess != null
                                                         && featureAccess.WriteAccessLevel <= accessLevel))
                {
                    return true;
                }
            }

            return false;
        }

        private FeatureAccess GetFeatureAccess(uint? brandId, FeatureType feature)
        {
            // CurrentUserDetails is read again on every call, not cached, so results follow the
            // details the cloud service holds at that moment.
            return _cloudService.CurrentUserDetails.FindFeatureAccess(brandId, feature);
        }

        #endregion
    }
}
