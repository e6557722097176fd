using System.Threading.Tasks;

namespace Jalvetia.Obvono.Cloud.Services
{
    /// <summary>
    /// Interface ICloudServiceAdministration.
    /// </summary>
    public interface ICloudServiceAdministration
    {
        /// <summary>
        /// Gets the base URL.
        /// </summary>
        /// <value>The base URL.</value>
        string BaseUrl { get; }

        /// <summary>
        /// Gets the API URL.
        /// </summary>
        /// <value>The API URL.</value>
        string ApiUrl { get; }

        /// <summary>
        /// Determines whether [is cloud host service accessible asynchronous].
        /// </summary>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        Task<bool> IsCloudHostServiceAccessibleAsync();
    }
}
