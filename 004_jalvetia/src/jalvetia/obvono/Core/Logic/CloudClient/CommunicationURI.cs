/*
 * Holds the request paths that CloudServiceClient appends to CloudServiceClientBase.Url by plain
 * string concatenation. Each path begins with a slash, so the base must not end with one. As
 * readonly static fields, they cannot be reassigned after type initialization.
 */
namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    public static class CommunicationURI
    {
        public static readonly string GetAccessLevelUri = "/accesslevelget_v2";

        public static readonly string ConnectionLogUri = "/connectionLog";

        public static readonly string GetUserDataUri = "/getData";

        public static readonly string DiagnosticsErrorLogUri = "/diagnostics";

        public static readonly string UploadConfigFileUri = "/uploadConfigFile";

        public static readonly string DeviceUri = "/device";
        
        public static readonly string ConnectionLogCreateUri = "/sessionCreate";

        public static readonly string ConnectionLogAddUri = "/sessionAddToChangeLog";

        public static readonly string ConnectionLogEndUri = "/sessionEnd";
    }
}
