namespace GalviTix.CanOpen
{
    /// <summary>
    /// Sizes of the device's file list records: a find answers one FileInfo record, the fixed part followed by
    /// the NUL-terminated name, at most JalvetiaSdoFiletransferCommand.FindDataSize (171) bytes in all.
    /// </summary>
    public static class V3Constants
    {
        /// <summary>
        /// Type, three time stamps and the size: 4 + 3 * 8 + 8 bytes; the name starts here.
        /// </summary>
        public const int CCU_FL_FILEINFO_ITEM_SIZE_V2 = 36;

        /// <summary>
        /// Longest name with its closing NUL that fits a record.
        /// </summary>
        public const int CCU_FL_MAX_COMPLETE_PATH_SIZE = 135;
    }
}
