/*
 * Cloud client that signs in through OIDC and then calls cloud endpoints with a bearer token over
 * RestSharp. Setup is lazy: GetAuthorization runs Initialize on first use, which initializes the
 * environment, creates the RestClient at the environment's base URL, and creates the
 * OidcAuthorizationService with browser-login handlers. A successful login attaches the access
 * token to the RestClient, so GetUserDetails, RegisterProgrammingDevice and QueryUsers need a
 * prior successful GetAuthorization. All three send JSON POSTs through ExecuteAsync, and
 * GetUserDetails also updates CurrentUserDetails.
 */
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.DataStorage;
using Jalvetia.Obvono.Cloud.Models.Request;
using Jalvetia.Obvono.Cloud.Models.Request.Body;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Cloud.Utilities.OidcClientEnvironment;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Security;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serializers.NewtonsoftJson;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Jalvetia.Obvono.Cloud.Services.OidcClientService.MyEvvodor
{
    public class MyEvvoDorOidcClientService : CloudClientBase, IOidcClientService, ICloudOfflineService
    {
        private OidcAuthorizationService _oidcAuthorizationService;
        private RestClient _restClient;
        private IOidcClientEnvironment _myOidcClientEnvironment;

        public MyEvvoDorOidcClientService(IOidcClientEnvironment myEvvodorOidcClientEnvironment, string appSettingsPath, IEncryption encryption, UsersStorageWrapper usersStorageWrapper) : base(appSettingsPath, encryption, usersStorageWrapper)
        {
            _myOidcClientEnvironment = myEvvodorOidcClientEnvironment;
        }

        /// <summary>
        /// Any failure here is logged and swallowed. Callers see it as _oidcAuthorizationService
        /// still being null, and the next GetAuthorization call tries again.
        /// </summary>
        private async Task Initialize()
        {
            try
            {
                await _myOidcClientEnvironment.Initialize();
                var url = _myOidcClientEnvironment.CloudBaseUrl;
                if (string.IsNullOrEmpty(url))
                {
                    // Thrown only to reach the catch below, which logs a general message instead.
                    var exception = new NullReferenceException("Cloud base API url received a NULL argument!");
                    ObvonoLogger.Log.Error(exception);
                    throw exception;
                }
                _restClient = new RestClient(url);
                _restClient.UseNewtonsoftJson();
                _oidcAuthorizationService = new OidcAuthorizationService(_myOidcClientEnvironment);
                // A new service instance is created only while the field is null, so these
                // handlers are not attached twice to the same instance.
                _oidcAuthorizationService.BrowserLoginStarted += OnBrowserLoginStarted;
                _oidcAuthorizationService.BrowserLoginFinished += OnBrowserLoginFinished;
            }
            catch
            {
                ObvonoLogger.Log.Error("Identity server could not be reached!");
            }
        }

        public async Task<BaseResponse> GetAuthorization()
        {
            if (_oidcAuthorizationService == null)
            {
                await Initialize();
            }

            // This second check detects an Initialize that failed and returns without attempting a
            // login.
            if (_oidcAuthorizationService == null)
            {
                return new BaseResponse { StatusCode = DataTypes.Enums.ResponseStatusCode.INTERNAL_FAILURE };
            }

            // A login error comes back as INTERNAL_FAILURE with the message "error: description".
            var loginResult = await _oidcAuthorizationService.GetAuthorization();
            if (loginResult.IsError)
            {
                ObvonoLogger.Log.Warn("{0}: {1}", loginResult.Error, loginResult.ErrorDescription);
                return new BaseResponse { StatusCode = DataTypes.Enums.ResponseStatusCode.INTERNAL_FAILURE,
                                          Message = loginResult.Error + ": " + loginResult.ErrorDescription};
            }

            if (!loginResult.IsError)
            {
                // Every later request from this RestClient carries this token. Calling
                // GetAuthorization again swaps the token without rebuilding the client.
                _restClient.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(loginResult.AccessToken, "Bearer");
            }

            return new BaseResponse { StatusCode = DataTypes.Enums.ResponseStatusCode.GENERAL_SUCCESS };
        }

        public void StopOidcAuthorizationService()
        {
            // Does nothing before Initialize has created the authorization service.
            _oidcAuthorizationService?.StopOidcAuthorizationService();
        }

        public async Task<UserDetailsResponse> GetUserDetails()
        {
            // Counts as success only when the body was deserialized and reports GENERAL_SUCCESS.
            // LastLogin is then written in "MMM dd HH:mm:ss yyyy" with en-GB rules, the first
            // pattern CloudClientTools.TextToDateTime tries, so it can be parsed back.
            var userDetailsResponse = await ExecuteAsync<UserDetailsResponse>("public/getUserDetails");
            if (userDetailsResponse?.Data != null && userDetailsResponse?.Data.StatusCode == DataTypes.Enums.ResponseStatusCode.GENERAL_SUCCESS)
            {
                CurrentUserDetails = userDetailsResponse.Data;
                CurrentUserDetails.LastOnlineLogin = DateTime.Now;
                CurrentUserDetails.LastLogin = CurrentUserDetails.LastOnlineLogin.ToString("MMM dd HH:mm:ss yyyy", new CultureInfo("en-GB"));
            }
            else
            {
                // Every other outcome, including a response with no body, becomes
                // INTERNAL_FAILURE, and the raw response content is logged.
                CurrentUserDetails = new UserDetailsResponse { StatusCode = DataTypes.Enums.ResponseStatusCode.INTERNAL_FAILURE };
                ObvonoLogger.Log.Warn($"{DataTypes.Enums.ResponseStatusCode.INTERNAL_FAILURE} - {userDetailsResponse?.Content}");
            }           
            return CurrentUserDetails;
        }

        public async Task<BaseResponse> RegisterProgrammingDevice(IRegisteredDevice registeredDevice)
        {
            var registerProgrammingDeviceRequest = new RegisterProgrammingDeviceRequest();
            // A new CloudUserLogin is passed rather than any stored login. The caller is
            // identified by the bearer header set in GetAuthorization.
            registerProgrammingDeviceRequest.Initialise(new CloudUserLogin(), registeredDevice);

            try
            {
                var registerProgrammingDeviceResponse = await ExecuteAsync<BaseResponse>("public/registerProgrammingDevice", registerProgrammingDeviceRequest);
                // Only a successful HTTP call with a deserialized body returns the server's own
                // BaseResponse, status code included. Everything else gives
                // INTERNAL_REGISTER_DEVICE_FAILED.
                if (registerProgrammingDeviceResponse is { IsSuccessful: true, Data: not null })
                {
                    return registerProgrammingDeviceResponse.Data;
                }

                return new BaseResponse { StatusCode = DataTypes.Enums.ResponseStatusCode.INTERNAL_REGISTER_DEVICE_FAILED, Message = "Registering a device failed." };
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                throw;
            }
        }

        /// <param name="userIdentifiers">
        /// The List of UserIds we want to get
        /// </param>
        public async Task<QueryUsersResponse> QueryUsers(List<int> userIdentifiers)
        {
            // Each id is wrapped as a UserIdentifier in the given order. A null list throws at
            // ForEach, and the returned Data is null when the body could not be deserialized.
            var userIdentifierList = new UserIdentifierList
            {
                Identifiers = new List<UserIdentifier>()
            };

            userIdentifiers.ForEach(identifier => userIdentifierList.Identifiers.Add(new UserIdentifier { Id = identifier }));
            var queryUsersRequest = new QueryUsersRequest { UserIdentifiers = userIdentifierList };
            var queryUsersResponse = await ExecuteAsync<QueryUsersResponse>("public/queryUsers", queryUsersRequest);
            return queryUsersResponse.Data;
        }

        #region helperMethods

        /// <summary>
        /// Builds a JSON POST to the given relative path and adds a body only when a request object
        /// is passed; GetUserDetails sends none. _restClient exists only after Initialize, so this
        /// needs a prior GetAuthorization. Callers judge the outcome by IsSuccessful or Data on the
        /// returned response, and thrown exceptions are logged and rethrown.
        /// </summary>
        private async Task<IRestResponse<T>> ExecuteAsync<T>(string postUrl, ICloudLogin cloudRequest = null) where T : new()
        {
            RestRequest restRequest = new RestRequest(postUrl, Method.POST, DataFormat.Json);
            if (cloudRequest != null)
            {
                restRequest.AddJsonBody(cloudRequest);
            }

            try
            {
                var result = await _restClient.ExecuteAsync<T>(restRequest);
                return result;
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
                throw;
            }
        }

        #endregion //helperMethods
    }
}
