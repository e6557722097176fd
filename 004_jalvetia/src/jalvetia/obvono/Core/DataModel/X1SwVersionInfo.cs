namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// A software version record of a device (60 bytes on the system): major, minor, release and
    /// build, the user id (4), build date (12) and time (12), then identifier flags, SVN revision and
    /// flags, and the software GUID.
    /// </summary>
    public class X1SwVersionInfo
    {
        public const int Size = 60;

        public uint Major { get; set; }
        public uint Minor { get; set; }
        public uint Release { get; set; }
        public uint Build { get; set; }
        public char[] UserId { get; set; }
        public string BuildDate { get; set; }
        public string BuildTime { get; set; }
        public uint IdentifierFlags { get; set; }
        public uint SvnRev { get; set; }
        public uint SvnFlags { get; set; }
        public uint SwGuid { get; set; }
    }
}
