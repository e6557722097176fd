/// <summary>
/// Groups build details such as revision and flags as public const strings, so their values are
/// copied into any code that references them at compile time.
/// </summary>
public class Info {
    public const string SvnRevision = "421071";
    public const string SvnLocalChanges = "1";
    public const string UserId = "OBVADOR";
    public const string DeveloperFlag = "1";
    public const string MachineId = "DEVPC01";
    public const string RevisionType = "1";
    public const string RevisionTypeStr = "trunk";
    public const string TestVersionFlag = "0";
    public const string TestVersionFlagStr = "";
}
