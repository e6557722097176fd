/*
 * Gives access to the pair of GUID sets for each feature key. It also provides the
 * branding-specific abstractions for memory seating, memory seating data, drive restrictions and
 * seat restrictions.
 */
using Jalvetia.Edes.Output;
using prineNia;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure
{
    public interface IInfrastructureManager
    {
        (Guids actuationSourceEnums, Guids speedValueEnums) GetFeatureGuids(EnumFeature featureKey);

        IMemorySeatingRestrictionBranding MemorySeatingAbstraction { get; }

        IMemorySeatingRestrictionDataBranding MemorySeatingRestrictionDataAbstraction { get; }

        IDriveRestrictionBranding DriveRestrictionAbstraction { get; }

        ISeatRestrictionBranding SeatRestrictionAbstraction { get; }
    }
}
