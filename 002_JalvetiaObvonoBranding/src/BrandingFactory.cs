/*
 * Picks the brand-specific implementations the application runs with. Type names the brand, and
 * each factory method wraps the matching access-level or process object in its model or manager.
 * Type returns Pride, so both methods build the Pride variants.
 */
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Branding.Logic.Process;

namespace Jalvetia.Obvono.Branding
{
    public static class BrandingFactory
    {
        /// <summary>
        /// Type represents which brand type the application is built for.
        /// </summary>
        public static BrandingType Type
        {
            get { return BrandingType.Pride; }
        }

        public static AccessLevelModel CreateAccessLevelModel()
        {
            // Every brand other than Pride gets the plain BrandingAccessLevel and Process classes.
            if (BrandingType.Pride.Equals(Type))
            {
                return new AccessLevelModel(new BrandingAccessLevelPride());
            }

            return new AccessLevelModel(new BrandingAccessLevel());
        }

        public static ProcessManager CreateProcessManager()
        {
            if (BrandingType.Pride.Equals(Type))
            {
                return new ProcessManager(new ProcessPride());
            }

            return new ProcessManager(new Process());
        }
    }
}
