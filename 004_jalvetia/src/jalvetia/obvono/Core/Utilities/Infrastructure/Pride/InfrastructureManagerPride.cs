/*
 * Supplies the Pride brand's behaviour objects, using SeatRestrictionAbstractionCommon for seat
 * rules and Pride classes for the rest, each created anew on every read. GetFeatureGuids returns
 * one member per feature, plus a second member that is set for one feature only.
 */
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Common;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Generic;
using Jalvetia.Edes.Output;
using System;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride
{
    public class InfrastructureManagerPride : IInfrastructureManager
    {
        public ISeatRestrictionBranding SeatRestrictionAbstraction => new SeatRestrictionAbstractionCommon();

        public IMemorySeatingRestrictionBranding MemorySeatingAbstraction => new MemorySeatingAbstractionPride();

        public IMemorySeatingRestrictionDataBranding MemorySeatingRestrictionDataAbstraction =>
            new MemorySeatingRestrictionDataAbstractionPride();

        public IDriveRestrictionBranding DriveRestrictionAbstraction => new DriveRestrictionAbstractionPride();

        public (Guids, Guids) GetFeatureGuids(EnumFeature featureKey)
        {
            Guids normalMessage;
            // Stays (Guids)0 for eleven of the twelve features; only RestrictionDisplayIndication
            // sets a second member.
            Guids indicationMessage = (Guids) 0;

            // For every feature but RestrictionDisplayIndication, the first item equals the second
            // item of InfrastructureManagerGeneric's pair. For example, ChairDriveLimit gives
            // Var_ChairDriveLimit here and (Defs_Par_ChairDriveLimitType, Var_ChairDriveLimit)
            // there.
            switch (featureKey)
            {
                case EnumFeature.SeatCombinedFunction:
                    normalMessage = Guids.Pride_Var_SC;
                    break;
                case EnumFeature.BbcActuatorType:
                    normalMessage = Guids.Par_BrushlessActuators_Configuration;
                    break;
                case EnumFeature.MemoryFunctionType:
                    normalMessage = Guids.Defs_Rest_MemoryFunction;
                    break;
                case EnumFeature.ChairDriveLimit:
                    normalMessage = Guids.Var_ChairDriveLimit;
                    break;
                case EnumFeature.MappingModules:
                    normalMessage = Guids.MF_Var_0078;
                    break;
                case EnumFeature.EndSwitches:
                    normalMessage = Guids.Pride_Var_EndSwitches;
                    break;
                case EnumFeature.EndSwitchesAM:
                    normalMessage = Guids.Defs_Rest_AM_EndSwitches;
                    break;
                case EnumFeature.EndSwitchesPB:
                    normalMessage = Guids.Defs_Rest_PB_EndSwitches;
                    break;
                case EnumFeature.XAxeOrientation:
                    normalMessage = Guids.Defs_Rest_AxeOrientationConfiguration_X;
                    break;
                case EnumFeature.YAxeOrientation:
                    normalMessage = Guids.Defs_Rest_AxeOrientationConfiguration_Y;
                    break;
                case EnumFeature.ZAxeOrientation:
                    normalMessage = Guids.Defs_Rest_AxeOrientationConfiguration_Z;
                    break;
                case EnumFeature.RestrictionDisplayIndication:
                    // Returns Pride_Par_Init_308 first and Par_IndicationMessage second, where the
                    // generic manager returns Par_IndicationMessage in both items.
                    normalMessage = Guids.Pride_Par_Init_308;
                    indicationMessage = Guids.Par_IndicationMessage;
                    break;
                default:
                    // Unmapped features throw, which also lets the compiler treat normalMessage as
                    // assigned on every path that reaches the return.
                    throw new ArgumentOutOfRangeException(nameof(featureKey), featureKey, null);
            }

            return (normalMessage, indicationMessage);
        }
    }
}
