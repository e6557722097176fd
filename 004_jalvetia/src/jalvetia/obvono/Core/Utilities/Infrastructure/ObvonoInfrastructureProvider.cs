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

        internal static IInfrastructureManager InfrastructureManager =>
            _infrastructureManager
            ?? throw new NullReferenceException("_infrastructureManager not initialized!");

        public static void Initialize(in IInfrastructureManager infrastructureManager)
        {
            _infrastructureManager = infrastructureManager;
        }

        public static (Guids, Guids) GetFeatureGuids(EnumFeature featureKey)
        {
            var manager = InfrastructureManager;

            try
            {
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
