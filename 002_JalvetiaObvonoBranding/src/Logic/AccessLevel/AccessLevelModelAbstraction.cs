/*
 * Holds the brand's access-level object and gives it fresh, empty access-level and
 * maximal-access-level dictionaries on construction.
 */
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Branding.Logic.AccessLevel
{
    public abstract class AccessLevelModelAbstraction
    {
        public IBrandingAccessLevel BrandedAccessLevel { get; }

        protected AccessLevelModelAbstraction(IBrandingAccessLevel brandedAccessLevel)
        {
            BrandedAccessLevel = brandedAccessLevel;
            // Dictionaries set on the passed object before construction are replaced, so fill them
            // afterwards.
            BrandedAccessLevel.AccessLevel = new System.Collections.Generic.Dictionary<uint, Jalvetia.Edes.Output.EAccessLevel>();
            BrandedAccessLevel.AccessLevelMaximal = new System.Collections.Generic.Dictionary<uint, Jalvetia.Edes.Output.EAccessLevel>();
        }
    }
}
