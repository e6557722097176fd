/*
 * Binds a UsersStorage to a fixed file in the settings folder and to its encryption. The
 * constructor loads the file once. After that, all reads and changes go to the in-memory storage,
 * and nothing reaches disk until WriteToFile. A failed write raises UsersStorageNotAccessible
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.IO;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Security;
using Jalvetia.Obvono.Cloud.DataTypes;
using Jalvetia.Obvono.Cloud.Models.Response;

namespace Jalvetia.Obvono.Cloud.Models.DataStorage
{
    public class UsersStorageWrapper : IUsersStorageWrapper
    {
        #region Events

        /// <summary>
        /// Raised with EventArgs.Empty when WriteToFile fails.
        /// </summary>
        public event EventHandler UsersStorageNotAccessible;

        #endregion


        #region Private Fields

        private readonly string _usersStoragePath;
        private readonly IEncryption _usersStorageEncryption;
        private readonly UsersStorage _usersStorage;

        #endregion


        #region Constructors

        /// <summary>
        /// Leaves every field null, so methods that use _usersStorage throw unless they are
        /// overridden.
        /// </summary>
        public UsersStorageWrapper()
        {
        }

        public UsersStorageWrapper(string appSettingsPath, IEncryption encryption)
        {
            _usersStoragePath = Path.Combine(appSettingsPath, "ObvonoUsersStorage.dat");
            _usersStorageEncryption = encryption;
            // Any read, decrypt or parse failure is logged and replaced by empty storage, so the
            // next WriteToFile overwrites the unreadable file.
            try
            {
                _usersStorage = ReadUsersStorage();
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e, "Read users storage exception");

                //read from file is not okay, prepare new one
                _usersStorage = new UsersStorage();
            }
        }

        #endregion


        #region Public Methods

        private UsersStorage ReadUsersStorage()
        {
            UsersStorage usersStorage;
            if (File.Exists(_usersStoragePath))
            {
                // A null deserialization result also becomes empty storage.
                usersStorage = BaseJson.Deserialize<UsersStorage>(FileHelper.ReadByteFile(_usersStoragePath, _usersStorageEncryption)) ?? new UsersStorage();

                // LastOnlineLogin is excluded from JSON, so it is restored here from each record's
                // OnlineTime. Every stored record needs non-null Details for this loop.
                foreach (var userDetailsStorage in usersStorage.UserDetails)
                {
                    userDetailsStorage.Details.LastOnlineLogin = userDetailsStorage.OnlineTime;
                }
            }
            else
            {
                // A missing file is logged as an error and treated as empty storage.
                usersStorage = new UsersStorage();
                ObvonoLogger.Log.Error("File " + _usersStoragePath + " not exist!");
            }
            return usersStorage;
        }

        public void AddUserDetails(ILoginBase login, UserDetailsResponse userDetails)
        {
            _usersStorage.AddUserDetails(login, userDetails);
        }

        public void SetOfflinePin(ILoginBase login, UserDetailsResponse userDetails)
        {
            _usersStorage.SetOfflinePin(login, userDetails);
        }

        public virtual UserDetailsStorage FindUserDetailsStorage(ILoginBase login)
        {
            return _usersStorage.FindUserDetailsStorage(login);
        }

        public void WriteToFile()
        {
            try
            {
                // Write errors are caught. The in-memory data stays intact and listeners are
                // notified instead.
                _usersStorage.WriteToFile(_usersStoragePath, _usersStorageEncryption);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error($"Failed writing to file {_usersStoragePath}: {e}");

                UsersStorageNotAccessible?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual List<OfflineUserDetails> OfflineUsers()
        {
            return _usersStorage.OfflineUsers();
        }

        #endregion
    }
}
