/*
 * Request for the details of several users, sent by CloudServiceClient.GetUserData together with
 * the caller's credentials. The email and password setters cut values to 100 and 16 characters and
 * turn null into an empty string.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class GetUserData
    {
        private string _userEmail;
        /// <summary>
        /// Getting user's email
        /// </summary>
        [DataMember(Name = "userEmail", IsRequired = true, Order = 0)]
        [StringLength(100, ErrorMessage = "The string UserMail length cannot exceed 100 characters. ")]
        public string UserEmail
        {
            get
            {
                return _userEmail;
            }

            set
            {
                if (value != null)
                    _userEmail = (value.Length > 100) ? value.Remove(100) : value;
                else
                    _userEmail = string.Empty;
            }
        }
        private string _password;
        /// <summary>
        /// Getting a user's password
        /// </summary>
        [DataMember(Name = "password", IsRequired = true, Order = 1)]
        [StringLength(16, ErrorMessage = "The string Password length cannot exceed 16 characters. ")]
        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                // A longer password is cut silently, so only its first 16 characters are sent; a
                // 20-character value loses its last 4.
                if (value != null)
                    _password = (value.Length > 16) ? value.Remove(16) : value;
                else
                    _password = string.Empty;
            }
        }
        /// <summary>
        /// List of users to get their deails
        /// </summary>
        [DataMember(Name = "listOfUsers", IsRequired = true, Order = 2)]
        public List<GetUserDataUserId> ListOfUsers
        {
            // This list may be null here; GetUserData replaces a null list with an empty one
            // before sending.
            get; set;
        }
    }
}
