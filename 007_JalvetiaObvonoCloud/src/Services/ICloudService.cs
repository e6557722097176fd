using Jalvetia.Obvono.Cloud.Models.Response;

namespace Jalvetia.Obvono.Cloud.Services
{
    /// <summary>
    /// A cloud service with the details of its signed-in user.
    /// </summary>
    public interface ICloudService
    {
        /// <summary>
        /// Gets or sets the current user details.
        /// </summary>
        UserDetailsResponse CurrentUserDetails { get; set; }
    }
}
