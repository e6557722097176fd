/*
 * Concrete access-level model whose behavior, including resetting both access-level dictionaries,
 * all comes from the abstract base.
 */
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Branding.Models;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Branding.Logic.AccessLevel
{
    public class AccessLevelModel : AccessLevelModelAbstraction
    {
        public AccessLevelModel(IBrandingAccessLevel brandedAccessLevel) : base(brandedAccessLevel) { }
    }
}
