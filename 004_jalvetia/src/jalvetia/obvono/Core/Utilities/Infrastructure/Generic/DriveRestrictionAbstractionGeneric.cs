/*
 * Handles the generic chair drive limit. The limit is never legacy. Reading yields chairDriveLimit
 * only when chairDriveLimitSpecified is set, and 0 otherwise or for null. Writing stores the value
 * alone and leaves untouched the legacy fields that the Pride variant keeps in step.
 */
using prineNia;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Generic
{
    [ExcludeFromCodeCoverage]
    public class DriveRestrictionAbstractionGeneric : IDriveRestrictionBranding
    {
        public bool DriveLimitIsLegacy(DriveRestriction driverestriction)
        {
            return false;
        }

        public uint ChairDriveLimit(DriveRestriction driverestriction)
        {
            if (driverestriction == null || !driverestriction.chairDriveLimitSpecified)
            {
                return 0;
            }

            return driverestriction.chairDriveLimit;
        }

        public void SetChairDriveLimit(DriveRestriction driveRestriction, uint value)
        {
            if (driveRestriction == null)
            {
                return;
            }

            driveRestriction.chairDriveLimit = value;
        }
    }
}
