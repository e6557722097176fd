using System;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Cloud.Models.DataStorage
{
    /// <summary>
    /// The i users storage wrapper.
    /// </summary>
    public interface IUsersStorageWrapper
    {
        /// <summary>
        ///     The offline users.
        /// </summary>
        /// <returns>The <see cref="List{T}" />.</returns>
        List<OfflineUserDetails> OfflineUsers();

        /// <summary>
        /// The users storage not accessible.
        /// </summary>
        event EventHandler UsersStorageNotAccessible;
    }
}
