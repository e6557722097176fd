/*
 * Looks up localized strings from one ResourceManager in a process-wide culture. Initialize keeps
 * the first manager it receives and logs an error on later calls, yet always replaces Culture from
 * the language name. FindResource throws before any manager is set.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using System;
using System.Globalization;
using System.Resources;
using System.Diagnostics.CodeAnalysis;


namespace Jalvetia.Obvono.Core.Utilities.Localization
{
    [ExcludeFromCodeCoverage]
    public static class ObvonoResourceProvider
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _culture;

        public static CultureInfo Culture
        {
            set => _culture = value;
            get => _culture;
        }

        public static void Initialize(in ResourceManager resourceManager, string language)
        {
            if (_resourceManager == null)
            {
                _resourceManager = resourceManager;
            }
            else
            {
                ObvonoLogger.Log.Error("ResourceManager may only be initialized once, when the application is started!");
            }

            // An unknown language name makes the CultureInfo constructor throw
            // CultureNotFoundException here, after the manager has already been stored.
            Culture = new CultureInfo(language);
        }

        public static string FindResource(string resourceKey)
        {
            if (_resourceManager == null)
            {
                throw new NullReferenceException("ResourceManager reference not set to an instance of an object!");
            }

            try
            {
                // ResourceManager falls back to the neutral resources and returns null when no
                // culture has the key.
                return _resourceManager.GetString(resourceKey, Culture);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                throw;
            }
        }
    }
}
