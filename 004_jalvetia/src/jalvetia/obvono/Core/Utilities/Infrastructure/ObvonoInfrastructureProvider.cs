/*
 * Static access point to the brand's IInfrastructureManager, which Initialize must store before
 * any other member is used. Later Initialize calls replace it. The properties and GetFeatureGuids
 * forward to that manager.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Generic;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride;
using Jalvetia.Edes.Output;
using System;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure
{
    public static class ObvonoInfrastructureProvider
    {
        private static IInfrastructureManager _infrastructureManager;

        /// <summary>
        /// Reading this before Initialize throws NullReferenceException. In GetFeatureGuids that
        /// read happens before the try, so this case is not logged.
        /// </summary>
        internal static IInfrastructureManager InfrastructureManager =>
            _infrastructureManager
            ?? throw new NullReferenceException("_infrastructureManager not initialized!");

        public static void Initialize(in IInfrastructureManager infrastructureManager)
        {
            _infrastructureManager = infrastructureManager;
        }

        /// <summary>
        /// The brand's rules on the sections of a seat restriction.
        /// </summary>
        public static ISeatRestrictionBranding SeatRestrictionAbstraction => InfrastructureManager.SeatRestrictionAbstraction;

        /// <summary>
        /// The brand's defaults of a memory seating restriction.
        /// </summary>
        public static IMemorySeatingRestrictionBranding MemorySeatingAbstraction => InfrastructureManager.MemorySeatingAbstraction;

        public static (Guids, Guids) GetFeatureGuids(EnumFeature featureKey)
        {
            var manager = InfrastructureManager;

            try
            {
                // Errors from the manager, such as ArgumentOutOfRangeException for an unmapped
                // feature, are logged here and rethrown unchanged.
                return manager.GetFeatureGuids(featureKey);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                throw;
            }
        }
    }
}
