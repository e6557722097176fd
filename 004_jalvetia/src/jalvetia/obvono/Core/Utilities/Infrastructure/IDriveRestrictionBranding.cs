/*
 * Declares branding-specific access to a drive restriction: testing for a legacy drive limit and
 * getting or setting the chair drive limit.
 */
using prineNia;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure
{
    public interface IDriveRestrictionBranding
    {
        bool DriveLimitIsLegacy(DriveRestriction driverestriction);

        uint ChairDriveLimit(DriveRestriction driverestriction);

        void SetChairDriveLimit(DriveRestriction driveRestriction, uint value);
    }
}
