using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Cloud.DataTypes
{
    /// <summary>
    /// Interface for the login messages.
    /// </summary>
    /// <remarks>Id and Pin are from the inhert interface. Password and Username are independent properties.</remarks>
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    public interface ICloudLogin : ILoginBase
    {
        /// <summary>
        /// Gets the username.
        /// </summary>
        /// <value>The username.</value>
        string Username { get; set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>The password.</value>
        [PasswordPropertyText(true)]
        string Password { get; set; }
    }
}
