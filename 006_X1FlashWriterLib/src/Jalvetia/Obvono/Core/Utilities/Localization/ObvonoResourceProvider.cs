/*
 * Holds one process-wide ResourceManager and returns localized strings from it. Initialize must
 * run before any FindResource call, and only the first non-null manager passed in is kept.
 */
using System;
using System.Resources;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Utilities.Localization
{
    public static class ObvonoResourceProvider
    {
        private static ResourceManager _resourceManager;

        public static void Initialize(in ResourceManager resourceManager)
        {
            // A later call is reported through ObvonoLogger.Error and ignored, so the first
            // manager stays in use. Passing null leaves the slot open for a later call to fill.
            if (_resourceManager == null)
                _resourceManager = resourceManager;
            else
                ObvonoLogger.Log.Error("ObvonoResourceProvider may only be initialized once, when the application is started!");
        }

        public static string FindResource(string resourceKey)
        {
            if (_resourceManager == null)
            {
                throw new NullReferenceException("ResourceManager reference not set to an instance of an object!");
            }

            try
            {
                return _resourceManager.GetString(resourceKey);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                throw;
            }
        }
    }
}
