/*
 * Delegate type that hands a list of FilePreloadContent entries to its handler.
 */
using Jalvetia.Obvono.Core.Logic;

namespace Jalvetia.Obvono.Core.Comm.Can
{
    public delegate void ErrorFilesLoadingEvent(System.Collections.Generic.List<FilePreloadContent> errorFileList);
}
