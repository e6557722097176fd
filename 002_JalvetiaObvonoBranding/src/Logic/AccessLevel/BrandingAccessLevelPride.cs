/*
 * Access-level data for the Pride brand, with the same members as BrandingAccessLevel: two
 * uint-keyed access-level maps and a list of supported system identifiers.
 */
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Branding.Models;
using Jalvetia.Edes.Output;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Branding.Logic.AccessLevel
{
    public class BrandingAccessLevelPride : BrandingModelBase, IBrandingAccessLevel
    {
        private List<uint> _supportedSystemIdentifiers;

        public Dictionary<uint, EAccessLevel> AccessLevel { get; set; }

        public Dictionary<uint, EAccessLevel> AccessLevelMaximal { get; set; }

        public List<uint> SupportedSystemIdentifiers
        {
            get { return _supportedSystemIdentifiers; }
            // Raises PropertyChanged only when the list is replaced, not when its elements or the
            // dictionaries change.
            set
            {
                _supportedSystemIdentifiers = value;
                OnPropertyChanged(nameof(SupportedSystemIdentifiers));
            }
        }
    }
}
