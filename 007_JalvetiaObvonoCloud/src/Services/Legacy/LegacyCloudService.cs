/*
 * Implements the cloud service interfaces on top of the legacy CloudServiceClient for the Quantum
 * branding. The constructor reads the API URL and certificate subject from CloudEnvironment,
 * derives CloudBaseUrl from the URL's scheme and authority, and publishes the URL to the client
 * base type. GetUserDetails fetches the legacy access-level response and turns it into a
 * UserDetailsResponse with one Quantum-domain access entry and the registered devices. The result,
 * success or failure, is stored in CurrentUserDetails. RegisterProgrammingDevice sends the login
 * and device data, and exception messages on both paths are mapped to response status codes.
 */
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Jalvetia.Obvono.Cloud.Logic;
using Jalvetia.Obvono.Cloud.Logic.Local;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.DataStorage;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Cloud.Utilities;
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Core.Logic.CloudClient;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Security;
using Jalvetia.Edes.Output;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BaseResponse = Jalvetia.Obvono.Cloud.Models.Response.BaseResponse;

namespace Jalvetia.Obvono.Cloud.Services.Legacy
{
    public class LegacyCloudService : CloudClientBase, ICloudService, ICloudOnlineService, ICloudOfflineService, ICloudServiceAdministration
    {
        private readonly CloudServiceClient _legacyClient = new CloudServiceClient();

        public LegacyCloudService(string appSettingsPath, IEncryption encryption, UsersStorageWrapper usersStorageWrapper) : base(appSettingsPath, encryption, usersStorageWrapper)
        {
           // A missing URL is logged and thrown before anything else is set up, so no
           // half-configured service is ever returned.
           CloudApiUrl = CloudEnvironment.CurrentCloudBaseUrl(BrandingType.Quantum);
            if (string.IsNullOrEmpty(CloudApiUrl))
            {
                var exception = new ArgumentNullException(nameof(CloudApiUrl), "Cloud base API url cannot be null or empty!");
                ObvonoLogger.Log.Error(exception);
                throw exception;
            }
            CertificateSubject = CloudEnvironment.CurrentCloudCertificateSubject(BrandingType.Quantum);
            var cloudApiUri = new Uri(CloudApiUrl);
            CloudBaseUrl = cloudApiUri.GetLeftPart(UriPartial.Authority) + "/";

            // Url is set on the type, not on _legacyClient, so every reader of
            // CloudServiceClientBase.Url sees this value.
            CloudServiceClientBase.Url = CloudApiUrl;
        }

        public ICloudFeatureVisibilityService FeatureVisibility { get; }

        /// <summary>
        /// Service errors arrive as exceptions. Only three messages are mapped. Any other message
        /// sets CurrentUserDetails to INTERNAL_FAILURE and returns it.
        /// </summary>
        public async Task<UserDetailsResponse> GetUserDetails(ICloudLogin userLogin)
        {
            ObvonoLogger.Log?.Info("Getting user details from cloud - " + userLogin.Username);

            try
            {
                // A null result has no body to convert and is reported as INVALID_JSON with a
                // message naming the call.
                var usersResponse = await GetUsersAccessLevel(userLogin);
                if (usersResponse == null)
                {
                    CurrentUserDetails = new UserDetailsResponse { StatusCode = ResponseStatusCode.INVALID_JSON, Message = $"{nameof(GetUsersAccessLevel)} returned null." };
                    return CurrentUserDetails;
                }

                // A null conversion result is also reported as INVALID_JSON, but without a
                // message.
                var response = CreateUserDetailsResponse(usersResponse);
                if (response != null)
                {
                    CurrentUserDetails = response;
                }
                else
                {
                    CurrentUserDetails = new UserDetailsResponse() { StatusCode = ResponseStatusCode.INVALID_JSON };
                }

                return CurrentUserDetails;
            }
            catch (Exception ex)
            {

                // The checks use ordinal equality on the whole message, so a message with any
                // extra text falls through to INTERNAL_FAILURE.
                if (ex.Message == ResponseCodes.InvalidUserOrPassword)
                {
                    ObvonoLogger.Log?.Error(ex, "Invalid user or password");
                    CurrentUserDetails = new UserDetailsResponse { StatusCode = ResponseStatusCode.INVALID_USER_OR_PASSWORD, Message = ex.Message ?? "" };
                }
                else if (ex.Message == ResponseCodes.PasswordExpired)
                {
                    ObvonoLogger.Log?.Error(ex, "Password expired");
                    CurrentUserDetails = new UserDetailsResponse { StatusCode = ResponseStatusCode.PASSWORD_EXPIRED, Message = ex.Message ?? "" };
                }
                else if (ex.Message == ResponseCodes.DeviceValidationFailed)
                {
                    ObvonoLogger.Log?.Error(ex, "Device validation failed");
                    CurrentUserDetails = new UserDetailsResponse { StatusCode = ResponseStatusCode.DEVICE_REGISTER_FAILED, Message = ex.Message ?? "" };
                }
                else
                {
                    ObvonoLogger.Log?.Error(ex, "Getting user details failed");
                    CurrentUserDetails = new UserDetailsResponse { StatusCode = ResponseStatusCode.INTERNAL_FAILURE, Message = ex.Message ?? "" };
                }
                return CurrentUserDetails;
            }            
        }

        public async Task<BaseResponse> RegisterProgrammingDevice(ICloudLogin userLogin, IRegisteredDevice registeredDevice)
        {
            // Platform joins the operating system and the hardware with a space, e.g. "Android
            // Mobile".
            Device deviceToRegister = new Device
            {
                UserEmail = userLogin?.Username,
                Password = userLogin?.Password,
                Devicename = registeredDevice?.Name,
                DeviceHash = registeredDevice?.UniversallyUniqueIdentifier,
                Platform = registeredDevice?.OperatingSystem + " " + registeredDevice.Hardware,
            };

            try
            {
                var registerTask = _legacyClient?.TryRegisterNewDevice(deviceToRegister);
                // A faulted or canceled register task rethrows its exception here, and the catch
                // below handles it.
                await registerTask;
                var registerFailed = !registerTask.IsCompleted || registerTask.IsFaulted || registerTask.IsCanceled;
                return new BaseResponse { StatusCode = registerFailed ? ResponseStatusCode.INTERNAL_FAILURE : ResponseStatusCode.GENERAL_SUCCESS, Message = string.Empty };
            }
            catch (Exception ex)
            {
                // Only the device-limit message gets its own status. Every other exception gives
                // INTERNAL_FAILURE with an empty message.
                if (ex.Message == ResponseCodes.DeviceLimit)
                {
                    return new BaseResponse { StatusCode = ResponseStatusCode.REGISTER_FAILED_NO_FREE_SLOT, Message = "Device limit reached." };
                }

                return new BaseResponse { StatusCode = ResponseStatusCode.INTERNAL_FAILURE, Message = string.Empty };
            }
        }

        #region helperMethods

        /// <summary>
        /// Converts the legacy response into the common UserDetailsResponse shape.
        /// GrantedAccessPeriod is used in seconds both for the access expiry and for
        /// RevalidatePeriod: for 3600, access expires one hour from now and RevalidatePeriod is
        /// 3600. LicenseExpiration is DateTime.MaxValue, so CloudUserAccess.IsValid depends only on
        /// the access expiry.
        /// </summary>
        private UserDetailsResponse CreateUserDetailsResponse(UserAccessLevelResponse usersResponse)
        {
            if (usersResponse == null)
            {
                return null;
            }

            var response = usersResponse;

            EAccessLevel accessLvl = ParseAccessLevel(response?.AccessLevel);
            var userAccess = new List<CloudUserAccess>
            {
                new CloudUserAccess
                {
                    AccessLevel = accessLvl,
                    DomainCode = (uint)DomainCode.Quantum,
                    DomainName = "Quantum",
                    AccessLevelExpiration = DateTime.Now.AddSeconds(Convert.ToInt32(response.GrantedAccessPeriod)),
                    LicenseExpiration = DateTime.MaxValue,
                    RevalidatePeriod = Convert.ToInt32(response.GrantedAccessPeriod),
                    LicenseType = "Unlimited",

                    FeatureAccess = null
                }
            };

            // MaxNrDevices is the number of entries in DeviceOsList. Each registered device is
            // copied across, with its hardware label derived from its OS text.
            var programmingDevice = new ProgrammingDevice
            {
                MaxNrDevices = response.DeviceOsList.Count,
                RegisteredDevices = response.ListOfRegisteredDevice.Select(device =>
                {    
                    var hardware = GethardwareName(device);
                    return new Models.RegisteredDevice
                    {
                        AppVersion = "",
                        Hardware = hardware,
                        Name = device.DeviceName,
                        OperatingSystem = device.DeviceOs,
                        UniversallyUniqueIdentifier = device.DeviceHash
                    };
                }).ToList()
            };


            // The legacy user name becomes FirstName, and LastName is left empty. StatusCode is
            // GENERAL_SUCCESS when Status contains "success" in any letter case, e.g. "Success".
            // LastOnlineLogin is parsed from LastLogin with en-GB rules and falls back to the
            // current time if that text cannot be parsed.
            var userDetailsResponse = new UserDetailsResponse
            {
                Access = userAccess,
                FirstName = response.UserName,
                LastName = "",
                EnrolledBU = "",
                Id = Convert.ToInt32(response.UserId),
                ProgrammingDevice = programmingDevice,
                Message = response.Message,
                StatusCode = response.Status.ToLower().Contains("success") ? ResponseStatusCode.GENERAL_SUCCESS : ResponseStatusCode.INTERNAL_FAILURE,
                LastLogin = response.LastLogin,
                LastOnlineLogin = CloudClientTools.TextToDateTime(response.LastLogin, new System.Globalization.CultureInfo("en-GB")) 
            };

            return userDetailsResponse;
        }

        /// <summary>
        /// Derives a label from the lower-cased OS text. The first match wins, in the order "win",
        /// "ios", "android", e.g. "Windows 10" gives "PC". Any other OS gives an empty string.
        /// </summary>
        private static string GethardwareName(Core.Logic.CloudClient.RegisteredDevice device)
        {
            string hardware = "";
            string deviceOs = device.DeviceOs.ToLower();
            if (deviceOs.Contains("win"))
            {
                hardware = "PC";
            }
            else if (deviceOs.Contains("ios"))
            {
                hardware = "iPhone";
            }
            else if (deviceOs.Contains("android"))
            {
                hardware = "Mobile";
            }

            return hardware;
        }

        private Task<UserAccessLevelResponse> GetUsersAccessLevel(ICloudLogin userLogin)
        {
            // The login name goes into the UserEmail field of the legacy request.
            return _legacyClient?.GetUsersAccessLevel(new UserDetails
            {
                Password = userLogin.Password,
                UserEmail = userLogin.Username
            });
        }

        /// <summary>
        /// The access-level text is compared with each enum name, in order of underlying value,
        /// ignoring case, e.g. "dealer" gives Dealer. No match, or no text, gives the default value.
        /// </summary>
        private EAccessLevel ParseAccessLevel(string accessLevel)
        {
            EAccessLevel parsedLevel = default(EAccessLevel); // default value

            var names = Enum.GetNames(typeof(EAccessLevel));
            foreach (var name in names)
            {
                // case-insensitive comparison
                if (string.Equals(name, accessLevel, StringComparison.OrdinalIgnoreCase))
                {
                    // The matched enum name is parsed, never the raw input, so numeric text such
                    // as "2" matches no name and gives the default.
                    Enum.TryParse(name, true, out parsedLevel);
                    break;
                }
            }

            return parsedLevel;
        }

        #endregion //helperMethods
    }
}
