/*
 * Wraps one WebClient that carries fixed credentials. It downloads to a file asynchronously, or
 * fetches bytes or a stream synchronously, and turns the client's progress and completion events
 * into OnProgress and OnCompleted. The progress handler records in shared fields whether the last
 * report had all bytes. The completion handler passes that flag on and clears the current file
 * name that DownloadFile set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.Utilities.Logging;
using JetBrains.Annotations;

namespace Core.Logic
{
    public class WebClientProvider : IDisposable
    {
        #region Private Fields

        private readonly WebClient _webClient;

        private string _currentFile;

        private bool _disposed;
        /// <summary>
        /// Set on each progress report: true only when the bytes received equal the total the
        /// client reports, and read by the completion handler.
        /// </summary>
        private bool _success;

        #endregion

        #region Public Properties

        public const string Username = "USERNAME_PLACEHOLDER";
        public const string Password = "PASSWORD_PLACEHOLDER";

        public WebClientProvider()
        {
            _webClient = new WebClient();
            _webClient.DownloadProgressChanged += OnClientProgress;
            _webClient.OpenReadCompleted += Completed;
            // Goes through the setter below, which writes to the WebClient only when it exists.
            Credentials = new NetworkCredential(Username, Password);
        }

        [UsedImplicitly]
        public bool IsBusy => _webClient != null && _webClient.IsBusy;

        [UsedImplicitly]
        public NetworkCredential Credentials
        {
            set
            {
                if (_webClient != null)
                {
                    _webClient.Credentials = value;
                }
            }
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Cancels any pending async work before disposing the client and drops all subscribers;
        /// the flag makes later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _webClient?.CancelAsync();
                _webClient?.Dispose();

                OnProgress = null;
                OnCompleted = null;

                _disposed = true;
            }
        }
        #endregion
        
        #region Events
        public event WebClientProgressEvent OnProgress;
        public event WebClientCompletedEvent OnCompleted;

        private void OnClientProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            if (e != null)
            {
                _success = e.TotalBytesToReceive == e.BytesReceived;
                OnProgress?.Invoke(e.TotalBytesToReceive, e.BytesReceived, _currentFile);
            }
        }

        private void Completed([UsedImplicitly] object sender, OpenReadCompletedEventArgs e)
        {
            OnCompleted?.Invoke(_success);
            _currentFile = string.Empty;
        }

        #endregion


        #region Public Methods

        public async Task DownloadFile(string remoteUri, string targetFileName)
        {
            ObvonoLogger.Log.Debug($"Uri: {remoteUri}, TargetFile: {targetFileName}");
            // Stored before the download starts, so every progress report for this call carries
            // the requested URI.
            _currentFile = remoteUri;
            if (_webClient != null)
            {
                try
                {
                    // A null or malformed URI makes the Uri constructor throw; that and any
                    // download failure are logged and rethrown to the awaiting caller.
                    await _webClient.DownloadFileTaskAsync(new Uri(remoteUri), targetFileName);
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                    throw;
                }
            }
        }

        [UsedImplicitly]
        public byte[] DownloadData(string remoteUri)
        {
            // A null URI becomes an empty string, which the Uri constructor rejects with a
            // UriFormatException rather than an ArgumentNullException.
            return _webClient.DownloadData(new Uri(remoteUri ?? string.Empty));
        }

        [UsedImplicitly]
        public Stream OpenRead(string url)
        {
            return _webClient?.OpenRead(url ?? string.Empty);
        }

        #endregion
    }
}
