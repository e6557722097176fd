/*
 * Holds fixed error strings for file handling and an enum of tag values that mark the kinds of
 * data blocks, such as headers, metadata, texts and value data.
 */
namespace Core.Logic.XPAHandler
{
    public static class XpaHandlerErnvironment
    {
        public const string FILENOTEXISTS = "File not exists";
        public const string COULDNOTCREATEFILE = "Could not create file";
        public const string COULDNOTREADFILE = "Could not read file";
        public const string COULDNOTREADRAWDATA = "Could not read raw data";
        public const string COULDNOTREADSTREAM = "Could not read file content from stream";
    }

    /// <summary>
    /// Undefined is 0, while every real tag lies between 0xE853 and 0xE910.
    /// XpaFactoryDefaultsHeader (0xE858) is declared after PatchParamValueData, so declaration
    /// order is not numeric order.
    /// </summary>
    public enum DataBlockTag
    {
        Undefined = 0,
        XpaHeader = 0xE853,
        XphHeader = 0xE865,
        MetaData = 0xE901,
        MenuTree = 0xE902,
        DeviceData = 0xE903,
        UiText = 0xE904,
        HelpText = 0xE905,
        ErrorText = 0xE906,
        ParamValueData = 0xE907,
        Specific = 0xE908,
        ByteArraysValueData = 0xE90A,
        SeatPresetsStore = 0xE90B,
        SysErrorHistory = 0xE90C,
        MonitorMetaData = 0xE90D,
        PatchParamValueData = 0xE90E,
        XpaFactoryDefaultsHeader = 0xE858,
        MonitorValueData = 0xE90F,
        MonitorTree = 0xE910
    }
}
