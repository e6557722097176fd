namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// The status texts of the cloud service replies. They are compared as exact text, so each must
    /// equal what the service sends.
    /// </summary>
    public static class ResponseCodes
    {
        public const string UserValudationSuccess = "USER_VALIDATION_SUCCESS";

        public const string InvalidUserOrPassword = "INVALID_USER_OR_PASSWORD";

        /// <summary>
        /// Not sent by the service: the client raises it for an invalid-user reply whose message
        /// tells of an expired password.
        /// </summary>
        public const string PasswordExpired = "PASSWORD_EXPIRED";

        public const string DeviceValidationFailed = "DEVICE_VALIDATION_FAILED";

        public const string DeviceRegSuccess = "DEVICE_REG_SUCCESS";

        public const string DeviceAlreadyRegistered = "DEVICE_ALREADY_REGISTERED";

        public const string DeviceRegFailed = "DEVICE_REG_FAILED";

        public const string DeviceLimit = "DEVICE_LIMIT";

        public const string GetUserDataSuccess = "GET_USER_DATA_SUCCESS";

        public const string AddConnectionLogEntrySuccess = "CONNECTION_LOG_SUCCESS";

        public const string ConnectionLogCreateSuccess = "SESSION_CREATE_SUCCESS";

        public const string ConnectionLogAddSuccess = "SESSION_ADD_SUCCESS";

        public const string UploadConfigSuccess = "UPLOAD_CONFIG_SUCCESS";

        public const string UploadDiagnosticSuccess = "UPLOAD_DIAGNOSTIC_SUCCESS";
    }
}
