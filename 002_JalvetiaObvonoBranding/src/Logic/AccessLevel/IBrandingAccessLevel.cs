/*
 * Contract for the per-brand access-level data that AccessLevelModelAbstraction stores and
 * initializes with empty dictionaries.
 */
using System.Collections.Generic;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Branding.Logic.AccessLevel
{
    public interface IBrandingAccessLevel
    {
        Dictionary<uint, EAccessLevel> AccessLevel { get; set; }

        Dictionary<uint, EAccessLevel> AccessLevelMaximal { get; set; }

        List<uint> SupportedSystemIdentifiers { get; set; }
    }
}
