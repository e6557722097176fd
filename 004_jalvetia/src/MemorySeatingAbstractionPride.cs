/*
 * Implements IMemorySeatingRestrictionBranding by writing the supplied default value into the
 * restriction's memoryFunctionQX1 field instead of memoryFunctionGEN.
 */
using Jalvetia.Obvono.Core.Utilities.Infrastructure;

public class MemorySeatingAbstractionPride : IMemorySeatingRestrictionBranding
{
    public void SetDefaults(prineNia.MemorySeatingRestriction memorySeatingRestriction, uint defaultValue)
    {
        memorySeatingRestriction.memoryFunctionQX1 = defaultValue;
    }
}
