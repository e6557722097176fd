/*
 * Integer codes for entry kinds as constants; zero means no kind is set.
 */
namespace Jalvetia.Obvono.Core.Logic.RemoteControl
{
    public class X1EntryType
    {
        public const int NotSet = 0;
        public const int Menu = 9;
        public const int Button6 = 20;
        public const int Remote = 21;
        public const int FunctionRemote = 22;
    }
}
