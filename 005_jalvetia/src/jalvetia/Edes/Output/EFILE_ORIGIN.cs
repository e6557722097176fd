/*
 * Seek origin as uint: beginning of file 0, current position 1, end of file 2.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EFILE_ORIGIN : uint
    {
        EFO_BEGIN_OF_FILE = 0U,
        EFO_CURENT_POS = 1U,
        EFO_END_OF_FILE = 2U
    }
}
