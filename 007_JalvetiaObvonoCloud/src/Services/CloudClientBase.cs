using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Jalvetia.Obvono.Cloud.Extensions;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.DataStorage;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Core.Logic.CloudClient;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Security;

namespace Jalvetia.Obvono.Cloud.Services
{
    /// <summary>
    /// What the cloud services share: the signed-in user's details, the cloud addresses, and the
    /// offline login from the encrypted users storage of the app-settings folder.
    /// </summary>
    public abstract class CloudClientBase : ICloudService, ICloudOfflineService, ICloudServiceAdministration
    {
        private readonly UsersStorageWrapper _usersStorageWrapper;

        /// <summary>
        /// The end of the offline time of the user last logged in offline.
        /// </summary>
        private DateTime _offlineTimeEnd = DateTime.MinValue;

        /// <summary>
        /// Without a users storage wrapper, one is made over the app-settings folder and the encryption.
        /// </summary>
        protected CloudClientBase(string appSettingsPath, IEncryption encryption, UsersStorageWrapper usersStorageWrapper)
        {
            _usersStorageWrapper = usersStorageWrapper ?? new UsersStorageWrapper(appSettingsPath, encryption);
        }

        #region Events

        public event EventHandler LoginStarted;

        public event EventHandler LoginFinished;

        #endregion

        #region Properties

        public UserDetailsResponse CurrentUserDetails { get; set; }

        public string CloudApiUrl { get; protected set; }

        public string CloudBaseUrl { get; protected set; }

        public string CertificateSubject { get; protected set; }

        public string BaseUrl => CloudBaseUrl;

        public string ApiUrl => CloudApiUrl;

        /// <summary>
        /// The offline time left to the user last logged in offline; zero once it has run out.
        /// </summary>
        public TimeSpan OfflineTimeCountdown => _offlineTimeEnd > DateTime.Now ? _offlineTimeEnd - DateTime.Now : TimeSpan.Zero;

        public bool HasOfflineTime => OfflineTimeCountdown > TimeSpan.Zero;

        #endregion

        #region Public Methods

        /// <summary>
        /// Any HTTP answer from the base address counts as accessible.
        /// </summary>
        public async Task<bool> IsCloudHostServiceAccessibleAsync()
        {
            if (string.IsNullOrEmpty(BaseUrl))
            {
                return false;
            }

            try
            {
                using (var httpClient = new HttpClient())
                {
                    await httpClient.GetAsync(BaseUrl);
                    return true;
                }
            }
            catch (HttpRequestException e)
            {
                ObvonoLogger.Log.Warn(e);
                return false;
            }
        }

        public List<OfflineUserDetails> OfflineUsers()
        {
            return _usersStorageWrapper.OfflineUsers();
        }

        /// <summary>
        /// Logs the user in from the users storage. The offline time is the revalidate period of the
        /// user's first access entry, counted from the last online login; once it has run out the
        /// login is refused until the user signs in online again.
        /// </summary>
        public UserDetailsResponse GetUserDetailsOffline(IOfflineLogin userLogin)
        {
            return LoginOffline(userLogin, userDetails => userDetails.Access?.FirstOrDefault());
        }

        /// <summary>
        /// As GetUserDetailsOffline, with the revalidate period of the access entry of the brand.
        /// </summary>
        public UserDetailsResponse UpdateOfflineTime(IOfflineLogin userLogin, uint brandId)
        {
            return LoginOffline(userLogin, userDetails => userDetails.FindAccess(brandId));
        }

        public void UpdateUserStorage(ILoginBase userLogin, UserDetailsResponse userDetails)
        {
            _usersStorageWrapper.AddUserDetails(userLogin, userDetails);
            _usersStorageWrapper.WriteToFile();
        }

        public void UpdateOfflinePin(ILoginBase userLogin, UserDetailsResponse userDetails)
        {
            _usersStorageWrapper.SetOfflinePin(userLogin, userDetails);
            _usersStorageWrapper.WriteToFile();
        }

        public async Task<FeatureAccessResponse> GetFeatures(string urlEndpoint)
        {
            using (var httpClient = new HttpClient())
            {
                return BaseJson.Deserialize<FeatureAccessResponse>(await httpClient.GetStringAsync(urlEndpoint));
            }
        }

        /// <summary>
        /// Queries the users through the cloud service's user data request.
        /// </summary>
        public async Task<QueryUsersResponse> QueryUsers(ICloudLogin userLogin, List<int> userIdentifiers)
        {
            var request = new GetUserData
            {
                UserEmail = userLogin?.Username,
                Password = userLogin?.Password,
                ListOfUsers = userIdentifiers.Select(identifier => new GetUserDataUserId { UserID = identifier.ToString() }).ToList()
            };
            var response = await new CloudServiceClient().GetUserData(request);
            return new QueryUsersResponse
            {
                Users = response?.UserData?.Select(user => new CloudUser
                {
                    Id = Convert.ToInt32(user.UserId),
                    Username = user.UserName,
                    FirstName = user.UserFirstName,
                    LastName = user.UserLastName
                }).ToList()
            };
        }

        #endregion

        #region Protected Methods

        protected void OnBrowserLoginStarted(object sender, EventArgs e)
        {
            LoginStarted?.Invoke(this, e);
        }

        protected void OnBrowserLoginFinished(object sender, EventArgs e)
        {
            LoginFinished?.Invoke(this, e);
        }

        #endregion

        #region Private Methods

        private UserDetailsResponse LoginOffline(IOfflineLogin userLogin, Func<UserDetailsResponse, CloudUserAccess> accessOf)
        {
            var userDetailsStorage = _usersStorageWrapper.FindUserDetailsStorage(userLogin);
            var userDetails = userDetailsStorage.Details;
            if (userDetails.StatusCode == ResponseStatusCode.GENERAL_SUCCESS)
            {
                _offlineTimeEnd = userDetailsStorage.OnlineTime.AddSeconds(accessOf(userDetails)?.RevalidatePeriod ?? 0);
                if (!HasOfflineTime)
                {
                    ObvonoLogger.Log.Warn($"Offline time of user {userLogin.Id} has run out.");
                    userDetails = new UserDetailsResponse
                    {
                        StatusCode = ResponseStatusCode.GENERAL_FAILURE,
                        Message = "The offline time has run out; sign in online."
                    };
                }
            }

            CurrentUserDetails = userDetails;
            return userDetails;
        }

        #endregion
    }
}
