using System.Collections.Generic;
using Jalvetia.Obvono.Core.DataModel.Branding;

namespace Jalvetia.Obvono.Cloud.Logic.Local
{
    /// <summary>
    /// The cloud addresses of this installation, per branding. The program sets them from its
    /// settings; a branding without one gives an empty text.
    /// </summary>
    public static class CloudEnvironment
    {
        private static readonly Dictionary<BrandingType, string> _cloudBaseUrls = new Dictionary<BrandingType, string>();
        private static readonly Dictionary<BrandingType, string> _certificateSubjects = new Dictionary<BrandingType, string>();

        public static void SetCloud(BrandingType brandingType, string cloudBaseUrl, string certificateSubject)
        {
            _cloudBaseUrls[brandingType] = cloudBaseUrl;
            _certificateSubjects[brandingType] = certificateSubject;
        }

        public static string CurrentCloudBaseUrl(BrandingType brandingType)
        {
            return _cloudBaseUrls.TryGetValue(brandingType, out string url) ? url : string.Empty;
        }

        public static string CurrentCloudCertificateSubject(BrandingType brandingType)
        {
            return _certificateSubjects.TryGetValue(brandingType, out string subject) ? subject : string.Empty;
        }
    }
}
