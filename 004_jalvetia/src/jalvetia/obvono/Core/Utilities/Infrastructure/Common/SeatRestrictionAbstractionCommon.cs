/*
 * Gives fixed seat-restriction capability answers: memory seating, drive condition and unreliable
 * angle are unsupported and polarity definition is supported, the exact reverse of
 * SeatRestrictionAbstractionGeneric. InfrastructureManagerPride returns this class.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Common
{
    [ExcludeFromCodeCoverage]
    public class SeatRestrictionAbstractionCommon : ISeatRestrictionBranding
    {
        public bool IsMemorySeatingRestrictionSupported()
        {
            return false;
        }

        public bool IsDriveConditionSupported()
        {
            return false;
        }

        public bool IsUnreliableAngleSupported() => false;

        public bool IsPolarityDefinitionRestrictionSupported()
        {
            return true;
        }
    }
}
