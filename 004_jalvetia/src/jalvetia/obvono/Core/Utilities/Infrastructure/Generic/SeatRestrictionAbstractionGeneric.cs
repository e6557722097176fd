/*
 * Reports memory seating, drive condition and unreliable angle as supported and polarity
 * definition as unsupported. InfrastructureManagerGeneric hands out this class, while the Pride
 * manager uses the Common class with the opposite answers.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Generic
{
    [ExcludeFromCodeCoverage]
    public class SeatRestrictionAbstractionGeneric : ISeatRestrictionBranding
    {
        public bool IsMemorySeatingRestrictionSupported()
        {
            return true;
        }

        public bool IsDriveConditionSupported()
        {
            return true;
        }

        public bool IsUnreliableAngleSupported() => true;

        public bool IsPolarityDefinitionRestrictionSupported()
        {
            return false;
        }
    }
}
