/*
 * Supplies the generic brand's behaviour objects and maps each feature to a pair of Guids values.
 * Every property creates a new instance on each read, so returned objects share no state between
 * reads.
 */
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Common;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride;
using Jalvetia.Edes.Output;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Generic
{
    [ExcludeFromCodeCoverage]
    public class InfrastructureManagerGeneric : IInfrastructureManager
    {
        public ISeatRestrictionBranding SeatRestrictionAbstraction => new SeatRestrictionAbstractionGeneric();

        public IMemorySeatingRestrictionBranding MemorySeatingAbstraction => new MemorySeatingAbstractionGeneric();

        /// <summary>
        /// MemorySeatingRestrictionDataAbstractionGeneric is internal and sits in the Pride
        /// namespace; it is reached through that namespace's using directive.
        /// </summary>
        public IMemorySeatingRestrictionDataBranding MemorySeatingRestrictionDataAbstraction =>
            new MemorySeatingRestrictionDataAbstractionGeneric();

        public IDriveRestrictionBranding DriveRestrictionAbstraction => new DriveRestrictionAbstractionGeneric();

        /// <summary>
        /// For EndSwitchesAM, EndSwitchesPB, the three axis orientations and
        /// RestrictionDisplayIndication, both items are the same member. For the other six
        /// features, two different members are returned. For most features,
        /// InfrastructureManagerPride returns this pair's second member first and (Guids)0 second.
        /// </summary>
        public (Guids, Guids) GetFeatureGuids(EnumFeature featureKey)
        {
            switch (featureKey)
            {
                case EnumFeature.SeatCombinedFunction:
                    return (Guids.Pride_Par_SC, Guids.Pride_Var_SC);
                case EnumFeature.BbcActuatorType:
                    return (Guids.Par_LAC, Guids.Par_BrushlessActuators_Configuration);
                case EnumFeature.MemoryFunctionType:
                    return (Guids.Defs_Par_MemoryFunction, Guids.Defs_Rest_MemoryFunction);
                case EnumFeature.ChairDriveLimit:
                    return  (Guids.Defs_Par_ChairDriveLimitType, Guids.Var_ChairDriveLimit);
                case EnumFeature.MappingModules:
                    return (Guids.MF_Par_0078, Guids.MF_Var_0078);
                case EnumFeature.EndSwitches:
                    return (Guids.Defs_Par_Generic_EndSwitchesConfiguration, Guids.Pride_Var_EndSwitches);
                case EnumFeature.EndSwitchesAM:
                    return (Guids.Defs_Rest_AM_EndSwitches, Guids.Defs_Rest_AM_EndSwitches);
                case EnumFeature.EndSwitchesPB:
                    return (Guids.Defs_Rest_PB_EndSwitches, Guids.Defs_Rest_PB_EndSwitches);
                case EnumFeature.XAxeOrientation:
                    return (Guids.Defs_Rest_AxeOrientationConfiguration_X, Guids.Defs_Rest_AxeOrientationConfiguration_X);
                case EnumFeature.YAxeOrientation:
                    return (Guids.Defs_Rest_AxeOrientationConfiguration_Y, Guids.Defs_Rest_AxeOrientationConfiguration_Y);
                case EnumFeature.ZAxeOrientation:
                    return (Guids.Defs_Rest_AxeOrientationConfiguration_Z, Guids.Defs_Rest_AxeOrientationConfiguration_Z);
                case EnumFeature.RestrictionDisplayIndication:
                    return (Guids.Par_IndicationMessage, Guids.Par_IndicationMessage);
                default:
                    // Any feature without a case throws ArgumentOutOfRangeException carrying the
                    // value; ObvonoInfrastructureProvider.GetFeatureGuids logs it and rethrows.
                    throw new ArgumentOutOfRangeException(nameof(featureKey), featureKey, null);
            }
        }
    }
}
