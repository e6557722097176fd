/*
 * Handles the Pride brand's chair drive limit, keeping the chairDriveLimit value and the legacy
 * fields driveLimit_Legacy and startILevelReduction_Legacy translatable in both directions. It
 * decides legacy mode from a 4-speed parameter fetched lazily from the current data container.
 */
using Jalvetia.Obvono.Core.DataModel;
using jalvetia.x1menutree.v00;
using Jalvetia.Edes.Output;
using prineNia;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride
{
    public class DriveRestrictionAbstractionPride : IDriveRestrictionBranding
    {
        /// <summary>
        /// driverestriction must not be null here. Without a 4-speed parameter the result is true.
        /// With one, the limit is legacy only when the parameter's ActualValue is 0 and
        /// ChairDriveLimit is not 1.
        /// </summary>
        public bool DriveLimitIsLegacy(DriveRestriction driverestriction)
        {
            var driveLimitIsLegacy = true;
            // The parameter is looked up once. Storing it in ChairDriveLimit4Speed makes this test
            // false on later calls, so the handler below is attached only once per restriction.
            if (driverestriction.ChairDriveLimitType != null && driverestriction.ChairDriveLimit4Speed == null)
            {
                if (XpaDataContainerBase.Current()?.Modelroot?.GetParameterRef((uint) Guids.Defs_Par_IsChair4SpeedEnabled) is Int32Parameter parameter)
                {
                    driverestriction.ChairDriveLimit4Speed = parameter;
                    parameter.PropertyChanged += (sender, args) =>
                    {
                        // Every later change of the parameter's ActualValue sets the restriction's
                        // DriveLimitIsLegacy to true.
                        if (sender is Int32Parameter && "ActualValue".Equals(args.PropertyName))
                        {
                            driverestriction.DriveLimitIsLegacy = true;
                        }
                    };
                }
            }

            if (driverestriction.ChairDriveLimit4Speed != null)
            {
                driveLimitIsLegacy = driverestriction.ChairDriveLimit4Speed.ActualValue == 0 &&
                                     driverestriction.ChairDriveLimit != 1u;
            }

            return driveLimitIsLegacy;
        }

        public uint ChairDriveLimit(DriveRestriction driverestriction)
        {
            if (driverestriction == null)
            {
                return (uint) EChairDriveLimit.Normal;
            }

            // When no value is specified, it is derived from the legacy fields. If
            // startILevelReduction_Legacy is set the result is I4Speeds. Otherwise a
            // driveLimit_Legacy of 25 or more gives P5Levels, 24 gives P4Levels, and below 24
            // gives Normal.
            if (driverestriction == null || !driverestriction.chairDriveLimitSpecified)
            {
                if (!driverestriction.startILevelReduction_Legacy)
                {
                    return driverestriction.driveLimit_Legacy >= 24
                        ? driverestriction.driveLimit_Legacy >= 25 ? (uint) EChairDriveLimit.P5Levels : (uint) EChairDriveLimit.P4Levels
                        : (uint) EChairDriveLimit.Normal;
                }

                return (uint) EChairDriveLimit.I4Speeds;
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

            // Mirrors ChairDriveLimit's legacy mapping: P5Levels writes 25, P4Levels writes 24 and
            // every other value writes 0. Only I4Speeds sets the reduction flag, which also clears
            // ignoreInIlevelProfile.
            var limit = (EChairDriveLimit) ((int) value);
            driveRestriction.driveLimit_Legacy = (uint) (limit == EChairDriveLimit.P5Levels ? 25 :
                limit == EChairDriveLimit.P4Levels ? 24 : 0);
            driveRestriction.startILevelReduction_Legacy =
                limit == EChairDriveLimit.I4Speeds;
            if (driveRestriction.startILevelReduction_Legacy)
            {
                driveRestriction.ignoreInIlevelProfile = false;
            }
        }
    }
}
