using System.ComponentModel;

namespace Jalvetia.Obvono.Cloud.DataTypes
{
    /// <summary>
    /// The login base interface. This interface may be inherited by other login interface to provide a base properties.
    /// </summary>
    public interface ILoginBase
    {
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        int Id { get; set; }

        /// <summary>
        /// Gets the pin.
        /// </summary>
        /// <value>The pin.</value>
        [PasswordPropertyText(true)]
        string Pin { get; set; }
    }
}
