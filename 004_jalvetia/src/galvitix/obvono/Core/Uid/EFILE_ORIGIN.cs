/*
 * Names three file positioning origins, numbered 0, 1 and 2 in declaration order.
 */
namespace galvitix.obvono.Core.Uid
{
    public enum EFILE_ORIGIN : uint
    {
        EFO_BEGIN_OF_FILE,
        EFO_CURENT_POS,
        EFO_END_OF_FILE,
    }
}
