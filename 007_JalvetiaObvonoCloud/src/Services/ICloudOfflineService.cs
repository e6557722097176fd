using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.Response;

namespace Jalvetia.Obvono.Cloud.Services
{
    /// <summary>
    ///     Cloud Offline Service that is used in Obvono (Cloud and Standard Version).
    /// </summary>
    public interface ICloudOfflineService
    {
        /// <summary>
        ///     The list of offline users.
        /// </summary>
        List<OfflineUserDetails> OfflineUsers();

        /// <summary>
        ///     This function is responsible to return the user details and log the user offline.
        /// </summary>
        /// <returns>The <see cref="UserDetailsResponse" />.</returns>
        UserDetailsResponse GetUserDetailsOffline(IOfflineLogin userLogin);

        /// <summary>
        ///     The offline time left.
        /// </summary>
        TimeSpan OfflineTimeCountdown { get; }

        /// <summary>
        ///     The has offline time.
        /// </summary>
        bool HasOfflineTime { get; }

        /// <summary>
        ///     Updates the offline time.
        /// </summary>
        /// <param name="userLogin">The username and pin.</param>
        /// <param name="brandId">The Brand Id.</param>
        /// <returns>The <see cref="UserDetailsResponse" /> of the update.</returns>
        UserDetailsResponse UpdateOfflineTime(IOfflineLogin userLogin, uint brandId);

        /// <summary>
        /// This function is responsible to update the user storage if necessary(has new user or updated a password).
        /// </summary>
        /// <param name="userLogin">The <see cref="ILoginBase"/>.</param>
        /// <param name="userDetails">The <see cref="UserDetailsResponse"/>.</param>
        void UpdateUserStorage(ILoginBase userLogin, UserDetailsResponse userDetails);

        /// <summary>
        ///     The update offline pin.
        /// </summary>
        /// <param name="userLogin">The user login.</param>
        /// <param name="userDetails">The user details.</param>
        void UpdateOfflinePin(ILoginBase userLogin, UserDetailsResponse userDetails);

        /// <summary>
        /// Get the user feature accesses with only url.
        /// </summary>
        /// <returns>A task with type of <see cref="FeatureAccessResponse"/>.</returns>
        Task<FeatureAccessResponse> GetFeatures(string urlEndpoint);
    }
}
