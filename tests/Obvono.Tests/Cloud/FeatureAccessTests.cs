/*
 * Tests the cloud feature visibility manager against a fake cloud service, and tests when a user
 * access entry counts as valid. The fake service's current user holds one access entry, for brand
 * 9, with a single cloning rule: read at Dealer, write at OEM. The theory rows show three things:
 * a level is compared with the entry's rules only for that brand, a feature without a rule stays
 * closed below AL_MAX, and AL_MAX opens it for any non-null brand.
 */
using System;
using System.Collections.Generic;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Cloud.Logic;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Cloud.Services;
using Jalvetia.Obvono.Core.DataModel.FeatureVisibility;
using Xunit;

namespace Obvono.Tests.Cloud
{
    /// <summary>
    /// The feature access rules of CloudFeatureVisibilityManager and the validity of an access entry.
    /// </summary>
    public class FeatureAccessTests
    {
        /// <summary>
        /// Dealer can read but not write cloning for brand 9, OEM can do both, and Service can do
        /// neither. Developer fails with brand 1 and with a null brand, since the only entry is for
        /// brand 9. Patching has no rule, so Developer fails, yet AL_MAX passes with brand 1 even
        /// though no entry for brand 1 exists; it fails only with a null brand.
        /// </summary>
        [Theory]
        [InlineData(FeatureType.cloning, EAccessLevel.Dealer, 9u, true, false)]
        [InlineData(FeatureType.cloning, EAccessLevel.OEM, 9u, true, true)]
        [InlineData(FeatureType.cloning, EAccessLevel.Service, 9u, false, false)]
        [InlineData(FeatureType.cloning, EAccessLevel.Developer, 1u, false, false)]
        [InlineData(FeatureType.cloning, EAccessLevel.Developer, null, false, false)]
        [InlineData(FeatureType.patching, EAccessLevel.Developer, 9u, false, false)]
        [InlineData(FeatureType.patching, EAccessLevel.AL_MAX, 1u, true, true)]
        [InlineData(FeatureType.patching, EAccessLevel.AL_MAX, null, false, false)]
        public void FeatureIsOpenAtItsLevelOrAtAlMaxForAKnownBrand(FeatureType feature, EAccessLevel level, uint? brand, bool read, bool write)
        {
            var manager = new CloudFeatureVisibilityManager(new Service());

            Assert.Equal(read, manager.IsReadAccessLevel(feature, level, brand));
            Assert.Equal(write, manager.IsWriteAccessLevel(feature, level, brand));
            // Read visibility follows the read check: Visible when read is granted, Hidden
            // otherwise.
            Assert.Equal(read ? ObvonoVisibility.Visible : ObvonoVisibility.Hidden, manager.CheckReadVisibility(feature, level, brand));
        }

        /// <summary>
        /// Offsets are in days from now. The entry is valid only when both expirations lie ahead,
        /// and a null licence expiration makes it invalid.
        /// </summary>
        [Theory]
        [InlineData(1, 1, true)]
        [InlineData(1, -1, false)]
        [InlineData(-1, 1, false)]
        [InlineData(null, 1, false)]
        public void AccessIsValidWhileLicenceAndAccessLevelHold(int? licenceDays, int accessDays, bool valid)
        {
            var access = new CloudUserAccess
            {
                LicenseExpiration = licenceDays == null ? (DateTime?)null : DateTime.Now.AddDays(licenceDays.Value),
                AccessLevelExpiration = DateTime.Now.AddDays(accessDays)
            };

            Assert.Equal(valid, access.IsValid());
        }

        /// <summary>
        /// Every theory row above is decided by the single brand 9 access entry returned here.
        /// </summary>
        private class Service : ICloudService
        {
            public UserDetailsResponse CurrentUserDetails { get; set; } = new UserDetailsResponse
            {
                Access = new List<CloudUserAccess>
                {
                    new CloudUserAccess
                    {
                        DomainCode = 9,
                        FeatureAccess = new List<FeatureAccess> { new FeatureAccess { Feature = FeatureType.cloning, ReadAccessLevel = EAccessLevel.Dealer, WriteAccessLevel = EAccessLevel.OEM } }
                    }
                }
            };
        }
    }
}
