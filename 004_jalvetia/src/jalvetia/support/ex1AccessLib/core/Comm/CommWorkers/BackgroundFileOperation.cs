/*
 * Internal background file task kinds: none, a single file upload, or a list upload.
 */
namespace Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers
{
    internal enum BackgroundFileOperation
    {
        None,
        UploadFile,
        UploadListOfFiles
    }
}
