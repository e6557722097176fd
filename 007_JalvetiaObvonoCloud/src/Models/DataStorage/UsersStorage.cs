/*
 * Keeps the stored user records and updates them across logins. AddUserDetails and SetOfflinePin
 * replace a user by removing every entry with that ID and appending a new one.
 * FindUserDetailsStorage looks a record up and sets a status code on its details. OfflineUsers
 * lists users with a PIN whose revalidation window has not run out. WriteToFile serializes the
 * whole list into an encrypted file.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.IO;
using Jalvetia.Obvono.Core.Utilities.Security;
using RestSharp.Extensions;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Cloud.Models.DataStorage
{
    public class UsersStorage : BaseJson
    {
        [JsonProperty("userDetails")]
        public List<UserDetailsStorage> UserDetails { get; set; }

        public UsersStorage()
        {
            UserDetails = new List<UserDetailsStorage>();
        }

        public void AddUserDetails(ILoginBase login, UserDetailsResponse userDetails)
        {
            UserDetailsStorage userDetailsStorage = new UserDetailsStorage();
            // An existing record's values, such as its PIN, are copied before RemoveAll drops
            // every entry with this ID, so duplicates collapse into one new entry.
            if (ContainsUser(login))
            {
                userDetailsStorage = new UserDetailsStorage(FindUserDetailsStorage(login));
                UserDetails.RemoveAll(storage => storage.Id == login.Id);
            }

            userDetailsStorage.IsActive = true;
            // The stored ID comes from the response, but lookups and removals use login.Id. Later
            // lookups find this record only if the two match.
            userDetailsStorage.Id = userDetails.Id;
            // OfflineTime marks when the record was saved. OnlineTime holds the server's last
            // online login, which OfflineUsers measures from.
            userDetailsStorage.OfflineTime = DateTime.Now;
            userDetailsStorage.OnlineTime = userDetails.LastOnlineLogin;
            userDetailsStorage.Details = userDetails;
            // Runs last so the login's hashed password and PIN override the values carried over
            // from the old record.
            userDetailsStorage.SetLoginData(login);
            UserDetails.Add(userDetailsStorage);
        }

        public void SetOfflinePin(ILoginBase login, UserDetailsResponse userDetails)
        {
            if (ContainsUser(login))
            {
                UserDetailsStorage userDetailsStorage = GetUserDetailsStorageForLogin(login).Clone();
                userDetailsStorage.Id = login.Id;
                // Assigns login.Pin as given, so an empty PIN clears the stored one, unlike
                // SetLoginData.
                userDetailsStorage.Pin = login.Pin;
                UserDetails.RemoveAll(storage => storage.Id == login.Id);
                UserDetails.Add(userDetailsStorage);
            }
        }

        public UserDetailsStorage FindUserDetailsStorage(ILoginBase login)
        {
            var result = GetUserDetailsStorageForLogin(login);
            if (result == null)
            {
                ObvonoLogger.Log.Error($"Cloud user not found in storage, return empty user details!");
                // An unknown user gets a fresh inactive record rather than null, so callers can
                // always read Details.StatusCode.
                result = new UserDetailsStorage
                {
                    IsActive = false,
                    Details = new UserDetailsResponse()
                    {
                        StatusCode = ResponseStatusCode.INTERNAL_USER_NOT_FOUND
                    }
                };
            }
            else if (!result.IsActive)
            {
                ObvonoLogger.Log.Warn(ResponseStatusCode.USER_INACTIVE);
                // Activity is checked before credentials, so an inactive user gets USER_INACTIVE
                // even with a correct password.
                result.Details.StatusCode = ResponseStatusCode.USER_INACTIVE;
            }
            else if (result.IsPasswordOrPinValid(login))
            {
                // The status is written onto the stored Details object itself, so it stays in the
                // list and is saved by a later WriteToFile.
                result.Details.StatusCode = ResponseStatusCode.GENERAL_SUCCESS;
            }
            else
            {
                ObvonoLogger.Log.Warn(ResponseStatusCode.INVALID_USER_OR_PASSWORD);
                result.Details.StatusCode = ResponseStatusCode.INVALID_USER_OR_PASSWORD;
            }
            return result;
        }

        UserDetailsStorage GetUserDetailsStorageForLogin(ILoginBase login)
        {
            return UserDetails.FirstOrDefault(userDetails => userDetails.Id.Equals(login.Id));
        }
        public bool ContainsUser(ILoginBase login)
        {
            return UserDetails.Exists(userStorage => userStorage.Id.Equals(login.Id));
        }

        public void WriteToFile(string filePath, IEncryption encryption)
        {
            // Serializes the whole storage through BaseJson and passes the bytes with the given
            // encryption to FileHelper.
            FileHelper.WriteByteFile(filePath, Serialize(), encryption);
        }

        public List<OfflineUserDetails> OfflineUsers()
        {
            var result = new List<OfflineUserDetails>();

            if (UserDetails != null)
            {
                foreach (var item in UserDetails)
                {
                    // Skips null entries and users without a PIN, since only PIN holders can log
                    // in offline.
                    if (item != null &&  !string.IsNullOrEmpty(item.Pin))
                    {
                        // Only the first access entry's RevalidatePeriod is used, in seconds. A
                        // user with no access entries gets null and is left out. Details and
                        // Access must be non-null here.
                        var revalidatePeriod = item.Details.Access
                            .FirstOrDefault()
                            ?.RevalidatePeriod;
                        var passedOfflineTime = DateTime.Now.Subtract(item.OnlineTime);

                        // Example: RevalidatePeriod 86400 and 3600 seconds since OnlineTime leaves
                        // 82800 seconds, shown as "00d 23h 00m". Once more time has passed than
                        // the period allows, the user is dropped.
                        if (revalidatePeriod != null && passedOfflineTime.TotalSeconds <= revalidatePeriod)
                        {
                            var remainingOfflineTime = TimeSpan.FromSeconds((int)revalidatePeriod - passedOfflineTime.TotalSeconds);
                            result.Add(new OfflineUserDetails
                            {
                                UserId = item.Id,
                                LastName = item.Details.LastName,
                                FirstName = item.Details.FirstName,
                                RemainingOfflineTime = remainingOfflineTime.ToString(@"dd'd 'hh'h 'mm'm'")
                            });
                        }
                    }
                }
            }

            // The list is sorted by last name.
            return result.OrderBy(o => o.LastName).ToList();
        }
    }
}
