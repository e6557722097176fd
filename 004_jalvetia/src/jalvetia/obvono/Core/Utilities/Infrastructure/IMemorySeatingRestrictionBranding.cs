/*
 * Declares how a branding fills a memory seating restriction with a given default value.
 */
using prineNia;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure
{
    public interface IMemorySeatingRestrictionBranding
    {
        void SetDefaults(MemorySeatingRestriction memorySeatingRestriction, uint defaultValue);
    }
}
