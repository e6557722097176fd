using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.Models.Response;

namespace Jalvetia.Obvono.Cloud.Services.OidcClientService
{
    /// <summary>
    /// The Oidc Client Service that is used in Obvono.
    /// </summary>
    public interface IOidcClientService : ICloudOfflineService
    {
        /// <summary>
        /// Start the OIDC authorization and return an task.
        /// </summary>
        /// <returns>A task with the <see cref="BaseResponse"/>.</returns>
        Task<BaseResponse> GetAuthorization();

        /// <summary>
        /// This function is responsible to stop all authorization and dispose streams.
        /// </summary>
        void StopOidcAuthorizationService();

        /// <summary>
        /// Get the current user details.
        /// </summary>
        /// <returns>A task with the <see cref="UserDetailsResponse"/>.</returns>
        Task<UserDetailsResponse> GetUserDetails();

        /// <summary>
        /// Register a programming device in Obvono Cloud.
        /// </summary>
        /// <param name="registeredDevice">The register device info.</param>
        /// <returns>A task with the <see cref="BaseResponse"/>.</returns>
        Task<BaseResponse> RegisterProgrammingDevice(IRegisteredDevice registeredDevice);

        /// <summary>
        /// Query users by Ids.
        /// </summary>
        /// <param name="userIdentifiers">The list of users Ids.</param>
        /// <returns>A task with the <see cref="QueryUsersResponse"/>.</returns>
        Task<QueryUsersResponse> QueryUsers(List<int> userIdentifiers);

        /// <summary>
        /// Occurs when the login has started.
        /// </summary>
        event EventHandler LoginStarted;

        /// <summary>
        /// Occurs when the login has finished.
        /// </summary>
        event EventHandler LoginFinished;
    }
}
