/*
 * Declares a contract for downloading release notes, single files and raw data from remote URIs,
 * and for running a cancellable web update. Messages, progress and completion are reported through
 * the delegate types declared beside it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Core.Logic.WebUpdater
{
    public delegate void DownloadCompletedEvent(List<bool> result);

    public delegate void UpdateCompletedEvent(bool success);

    public delegate void UpdateProgressEvent(long dataSize, long progress, string file);

    public delegate void WebUpdateMessageEvent(string message, bool error);

    public interface IWebUpdateProvider
    {
        bool IsBusy { get; }

        void Dispose();

        event WebUpdateMessageEvent OnWebUpdateMessage;

        event UpdateProgressEvent OnUpdateProgress;

        event DownloadCompletedEvent OnDownloadReleaseNotesCompleted;

        event UpdateCompletedEvent OnUpdateCompleted;

        Task DownloadReleaseNotes(string webUpdateUri, string localDownloadFolder, List<string> files, List<bool> results);

        Task WebUpdateStart(List<string> remoteUris, List<string> targetFileNames);

        void WebUpdateCancel();

        Task DownloadFile(string remoteUri, string targetFileName);

        byte[] DownloadData(string remoteUri);

        VersionsInfoContext GetActualVersion(string remoteUri, ProductTag productTag);
    }

    /// <summary>
    /// Undefined is 0, and the other members take the implicit values 1 to 4 in declaration order,
    /// so inserting a member shifts the numbers of every member after it.
    /// </summary>
    public enum ProductTag
    {
        Undefined = 0,
        ObvonoW,
        ObvonoI,
        SeatPresets,
        FwPackage,
    }
}
