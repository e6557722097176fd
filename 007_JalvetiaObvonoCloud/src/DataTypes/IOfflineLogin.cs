namespace Jalvetia.Obvono.Cloud.DataTypes
{
    /// <summary>
    /// The offline login: the user ID and the PIN of a user kept in the users storage.
    /// </summary>
    public interface IOfflineLogin : ILoginBase
    {
    }
}
