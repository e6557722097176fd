/*
 * Declares branding hooks for memory seating restrictions: reacting to a changed memory function
 * id, and reading the memory function as a uint.
 */
using prineNia;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure
{
    public interface IMemorySeatingRestrictionDataBranding
    {
        void MemoryFunctionIdOnPropertyChanged(MemorySeatingRestriction memorySeatingRestrictionModel, object type);

        uint MemoryFunction(MemorySeatingRestriction memorySeatingRestrictionModel);
    }
}
