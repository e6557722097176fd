namespace Jalvetia.Obvono.Cloud.DataTypes.Enums
{
    /// <summary>
    /// The response status code from the Obvono Cloud.
    /// </summary>
    public enum ResponseStatusCode
    {
        /// <summary>
        /// Success response from the server.
        /// </summary>
        GENERAL_SUCCESS = 0,

        /// <summary>
        /// Failed response from the server.
        /// </summary>
        GENERAL_FAILURE = 1,

        /// <summary>
        /// The invalid json response from the server.
        /// </summary>
        INVALID_JSON = 2,

        /// <summary>
        /// The invalid user or password response from the server.
        /// </summary>
        INVALID_USER_OR_PASSWORD = 3,

        /// <summary>
        /// The password expired response from the server.
        /// </summary>
        PASSWORD_EXPIRED = 4,

        /// <summary>
        /// The user inactive from the server.
        /// </summary>
        USER_INACTIVE = 5,

        /// <summary>
        /// The register failed with no free slot from the server.
        /// </summary>
        REGISTER_FAILED_NO_FREE_SLOT = 6,

        /// <summary>
        /// The device register failed from the server.
        /// </summary>
        DEVICE_REGISTER_FAILED = 7,

        /// <summary>
        /// The internal failure from the server.
        /// </summary>
        INTERNAL_FAILURE = 8,

        /// <summary>
        /// The internal user not found response from the server.
        /// </summary>
        INTERNAL_USER_NOT_FOUND = 9,

        /// <summary>
        /// The internal register device failed response from the server.
        /// </summary>
        INTERNAL_REGISTER_DEVICE_FAILED = 10
    }
}
