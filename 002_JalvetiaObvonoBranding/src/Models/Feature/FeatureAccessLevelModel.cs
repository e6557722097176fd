/*
 * Pairs a read access level with a write access level; both are settable and start at the default
 * EAccessLevel value.
 */
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Edes.Output;
using FeatureType = Jalvetia.Obvono.Core.DataModel.FeatureVisibility.FeatureType;

namespace Jalvetia.Obvono.Branding.Models.Feature
{
    public class FeatureAccessLevelModel
    {
        public EAccessLevel ReadAccessLevel { get; set; }

        public EAccessLevel WriteAccessLevel { get; set; }
    }
}
