namespace Core.Logic.WebUpdater
{
    /// <summary>
    /// The version information of a product on the update server (IWebUpdateProvider.GetActualVersion);
    /// no code reads its members.
    /// </summary>
    public class VersionsInfoContext
    {
    }
}
