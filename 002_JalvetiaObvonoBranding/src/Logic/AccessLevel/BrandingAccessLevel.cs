/*
 * Access-level data for the generic brand: two maps from a uint key to an access level, plus a
 * list of supported system identifiers.
 */
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Branding.Models;
using Jalvetia.Edes.Output;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Branding.Logic.AccessLevel
{
    public class BrandingAccessLevel : BrandingModelBase, IBrandingAccessLevel
    {
        private List<uint> _supportedSystemIdentifiers;

        public Dictionary<uint, EAccessLevel> AccessLevel { get; set; }

        public Dictionary<uint, EAccessLevel> AccessLevelMaximal { get; set; }

        public List<uint> SupportedSystemIdentifiers
        {
            get { return _supportedSystemIdentifiers; }
            // Only this property raises PropertyChanged, so replacing the list notifies listeners
            // but changing its contents or either dictionary does not.
            set
            {
                _supportedSystemIdentifiers = value;
                OnPropertyChanged(nameof(SupportedSystemIdentifiers));
            }
        }
    }
}
