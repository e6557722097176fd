/*
 * Maps program file roles to fixed uint GUIDs. Members are declared out of value order; for
 * example, PARAM_META (0x81E20002) follows HLP_PATH (0x81E20005).
 */
namespace Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers
{
    internal enum GuidProgFile : uint
    {
        AVAIL_LANG = 0x81E20001,

        BASE_MENUTREE = 0x81E20003,

        HLP_PATH = 0x81E20005,

        PARAM_META = 0x81E20002,

        TXT_PATH = 0x81E20004,

        MONTREE = 0x81E20009,

        MONMETA = 0x81E20008,

        PRESETS_PATH = 0x81E2000C,

        SYSFNCT = 0x81E2000E,

        ERRORHIST = 0x81E2000D
    }
}
