namespace Jalvetia.Obvono.Core.Utilities.Infrastructure
{
    /// <summary>
    /// Defines access to seat config restriction options
    /// </summary>
    public interface ISeatRestrictionBranding
    {
        /// <summary>
        /// Verifies if the memory seating restriction section of a seat restriction is supported by the branding
        /// </summary>
        bool IsMemorySeatingRestrictionSupported();

        /// <summary>
        /// Verifies if the DriveCondition is supported by the branding
        /// </summary>
        bool IsDriveConditionSupported();

        /// <summary>
        /// Verifies if seat unreliable Angle Condition section of a seat restriction is supported by the branding
        /// </summary>
        bool IsUnreliableAngleSupported();

        /// <summary>
        /// Verifies if seat polarity definition Condition section of a seat restriction is supported by the branding
        /// </summary>
        bool IsPolarityDefinitionRestrictionSupported();
    }
}
