using System.Threading.Tasks;
using IdentityModel.OidcClient;

namespace Jalvetia.Obvono.Cloud.Utilities.OidcClientEnvironment
{
    /// <summary>
    ///     The OIDCClientEnvironment Interface.
    /// </summary>
    public interface IOidcClientEnvironment
    {
        /// <summary>
        ///     Gets or sets the authority URL.
        /// </summary>
        /// <value>The authority URL.</value>
        string Authority { get; set; }

        /// <summary>
        ///     Gets or sets the cloud base URL.
        /// </summary>
        /// <value>The cloud base URL.</value>
        string CloudBaseUrl { get; set; }

        /// <summary>
        ///     Gets or sets the end session endpoint URL.
        /// </summary>
        /// <value>The end session endpoint URL.</value>
        string EndSessionEndpointUrl { get; set; }

        /// <summary>
        ///     Initialize asynchronous settings using the CloudServiceAdministration class.
        /// </summary>
        /// <returns>A <see cref="Task" /> representing the asynchronous operation.</returns>
        Task Initialize();

        /// <summary>
        /// Gets the OIDC client options.
        /// </summary>
        /// <returns>A new instance of OidcClientOptions with the given values.</returns>
        OidcClientOptions GetOidcClientOptions();
    }
}
