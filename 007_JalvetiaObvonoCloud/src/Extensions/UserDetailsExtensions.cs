/*
 * Looks up a user's access entry for a brand ID in a user-details response, and through it a
 * per-feature entry or an access-level check. FindAccess is the base lookup that the other two
 * methods call, so a missing brand yields null or false instead of an exception.
 */
using System;
using System.Linq;
using Jalvetia.Obvono.Core.DataModel.FeatureVisibility;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Cloud.Extensions
{
    public static class UserDetailsExtensions
    {
        public static CloudUserAccess FindAccess(this UserDetailsResponse userDetails, uint? brandId)
        {
            if (brandId != null)
            {
                // Comparing Any to false means a null userDetails or null Access list (which gives
                // null) skips the log. Only a present list without the brand is logged.
                if (userDetails?.Access?.Any(access => access.DomainCode == brandId) == false)
                {
                    ObvonoLogger.Log.Info($"Cannot find user access! Brand ID: {brandId}");
                }
                
                // Returns the first entry whose DomainCode matches, or null when nothing matches
                // or a list is null.
                return userDetails?.Access?.FirstOrDefault(access => access.DomainCode == brandId);
            }

            return null;
        }

        public static bool HasAccessLevel(this UserDetailsResponse userDetails, uint brandId, EAccessLevel accessLevel)
        {
            var access = userDetails.FindAccess(brandId);
            if (access == null)
            {
                return false;
            }

            // Relies on EAccessLevel ordering: a stored level at or above the requested one
            // passes.
            return access.AccessLevel >= accessLevel;
            
        }

        public static FeatureAccess FindFeatureAccess(
            this UserDetailsResponse userDetails, 
            uint? brandId,
            FeatureType feature)
        {
            if (brandId != null)
            {
                var access = userDetails.FindAccess(brandId);
                // Same null handling as in FindAccess: a missing access entry or FeatureAccess
                // list skips the debug log and returns null.
                if (access?.FeatureAccess?.Any(featureAccess => featureAccess.Feature.Equals(feature)) == false)
                {
                    ObvonoLogger.Log.Debug($"Cannot find feature access! Brand ID: {brandId} Feature access: {feature}");
                }

                return access?.FeatureAccess?.FirstOrDefault(featureAccess => 
                    featureAccess.Feature.Equals(feature));
            }

            return null;
        }
    }
}
