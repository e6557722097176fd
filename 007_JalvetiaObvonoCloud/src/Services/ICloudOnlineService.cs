using System.Collections.Generic;
using System.Threading.Tasks;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.Logic;
using Jalvetia.Obvono.Cloud.Models.Response;

namespace Jalvetia.Obvono.Cloud.Services
{
    /// <summary>
    /// The Cloud Online Service that is used in Obvono (Cloud Version).
    /// </summary>
    public interface ICloudOnlineService
    {
        /// <summary>
        /// Gets or sets the current user details.
        /// </summary>
        UserDetailsResponse CurrentUserDetails { get; set; }

        /// <summary>
        /// Get a instance of the Cloud Feature Visibility Service.
        /// </summary>
        ICloudFeatureVisibilityService FeatureVisibility { get; }

        /// <summary>
        /// Get the user details.
        /// </summary>
        /// <param name="userLogin">The user login with username, password, and pin.</param>
        /// <returns>The user details response.</returns>
        Task<UserDetailsResponse> GetUserDetails(ICloudLogin userLogin);

        /// <summary>
        /// Register programing device in Obvono Cloud Core.
        /// </summary>
        /// <param name="userLogin">The user login with username, password, and pin.</param>
        /// <param name="registeredDevice">The info to register a device.</param>
        /// <returns>The base response.</returns>
        Task<BaseResponse> RegisterProgrammingDevice(ICloudLogin userLogin, IRegisteredDevice registeredDevice);

        /// <summary>
        /// Query users in Obvono Cloud Core.
        /// </summary>
        /// <param name="userLogin">The user login with username, password, and pin.</param>
        /// <param name="userIdentifiers">The user indentifiers.</param>
        /// <returns>The query users response.</returns>
        Task<QueryUsersResponse> QueryUsers(ICloudLogin userLogin, List<int> userIdentifiers);
    }
}
