/*
 * Delegate type for progress callbacks giving total size, progress and file name.
 */
namespace Core.Logic
{
    public delegate void WebClientProgressEvent(long dataSize, long progress, string file);
}
