/*
 * Reads files from a target on a BackgroundWorker thread, driving a JalvetiaSdoFiletransferCommand
 * executor through open, read and close steps. The operation chosen at construction selects either
 * one read of the file already named in the executor, or a loop over PreloadingFiles. The loop
 * stores each file's bytes on its entry and saves content that did not come from the cache into
 * the cache. Success holds the result, and WorkerTerminated is signalled when the work method
 * ends, even after an exception, so callers can wait on it. Executor fields are reused for each
 * file in turn.
 */
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities.Caching;
using Jalvetia.Obvono.Core.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using GalviTix.CanOpen;

namespace Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers
{
    internal class BackgroundFileWorker : BackgroundWorker
    {
        BackgroundFileOperation      _fileOperation;
        IObvonoCaching _caching;

        /// <summary>
        /// Created unsignalled and set in the work method's finally block. Nothing here resets it,
        /// so once set it stays signalled.
        /// </summary>
        readonly ManualResetEvent _workerTerminatedEvent;

        public bool Success { get; set; }
        public WaitHandle WorkerTerminated { get { return _workerTerminatedEvent; } }

        public List<FilePreloadContent> PreloadingFiles { get; set; }
        
        /// <summary>
        /// The index of the entry currently being read; after the loop it keeps the last index.
        /// </summary>
        public int ProgressFileListIndex { get; private set; }

        public JalvetiaSdoFiletransferCommand Executor { get; private set; }

        public BackgroundFileWorker(JalvetiaSdoFiletransferCommand executor, BackgroundFileOperation operation, EventHandler<string> errorMessage, IObvonoCaching caching)
        {
            _caching       = caching;
            Executor = executor;
            _fileOperation = operation;
            DoWork        += ActionWorkerDoWork;
            _workerTerminatedEvent = new ManualResetEvent(false);
        }
        
        void ActionWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (_fileOperation == BackgroundFileOperation.UploadFile)
                {
                    Success = UploadFile(e);
                }
                else if (_fileOperation == BackgroundFileOperation.UploadListOfFiles)
                {
                    Success = UploadListOfFiles(e);
                }
            }
            finally
            {
                _workerTerminatedEvent.Set();
            }
        }

        /// <summary>
        /// If the size reported by the target is 2 or less, or above 5688320, only a warning is
        /// logged, nothing is read, and the close result becomes the return value. Otherwise the
        /// executor gets a buffer of exactly that size and fills it in segmented mode.
        /// </summary>
        private bool UploadFile(DoWorkEventArgs e)
        {
            Executor.ArgumentValue = 1;
            if (!Executor.OpenFile())
                return false;

            uint fileSize = Executor.SizeValue.Value;

            if ((fileSize <= 2) | (fileSize > 5688320))
            {
                ObvonoLogger.Log.Warn("File size from target invalid!");
            }
            else
            {
                Executor.FileContentData = new byte[fileSize];
                Executor.SplitMode = DataTransferSplitMode.CanopenSdoSegment7;
                if (!Executor.ReadFileBySectorCmd())
                    return false;
            }

            return Executor.CloseFile();
        }

        /// <summary>
        /// The cache callback is installed for the whole loop and removed in finally. A failed file
        /// leaves Content null and is logged unless SkipErrorMessage is set, without stopping the
        /// loop, so the method returns true. Content the executor took from the cache is not saved
        /// again.
        /// </summary>
        private bool UploadListOfFiles(DoWorkEventArgs e)
        {
            try
            {
                Executor.CacheCallback = JalvetiaCacheCallbackDelegate;

                if (PreloadingFiles != null)
                {
                    for (int i = 0; i < PreloadingFiles.Count; i++)
                    {
                        ProgressFileListIndex = i;
                        FilePreloadContent fileEntry = PreloadingFiles[i];
                        fileEntry.Content = UploadFileEntry(fileEntry.Filename, e);

                        if (fileEntry.Content == null)
                        {
                            if (!fileEntry.SkipErrorMessage)
                                ObvonoLogger.Log.Warn("Can not read file: " + fileEntry.Filename);
                        }
                        else
                        {
                            fileEntry.LoadedFromCache = Executor.ReadFromCache;
                            if (!fileEntry.LoadedFromCache)
                            {
                                MemoryStream mstream = new MemoryStream(fileEntry.Content, false);
                                _caching.SaveMetaFile(mstream, fileEntry.Filename);
                            }
                        }
                    }
                }

                return true;
            }
            finally
            {
                Executor.CacheCallback = null;
            }
        }

        private byte[] UploadFileEntry(string fileName, DoWorkEventArgs e)
        {
            // Clearing the data first means that when the size check skips the read but closing
            // succeeds, the result is null rather than the previous file's bytes.
            Executor.FileContentData = null;

            // A null name keeps the previous FilenameData and CacheFileName. Otherwise the name is
            // sent as UTF-8 with one terminating zero byte.
            if (fileName != null)
            {
                // save the original file name for caching
                Executor.CacheFileName = fileName;

                // make sure there is a trailing 0x00 character at the end
                if (fileName[fileName.Length - 1] != 0x0)
                    fileName += "\0";

                Executor.FilenameData = Encoding.UTF8.GetBytes(fileName);
            }

            if (!UploadFile(e))
                return null;

            return Executor.FileContentData;
        }

        /// <summary>
        /// Looks up fileName in the cache, keyed together with the header bytes. A null cache, a
        /// null result or an empty stream leaves foundContentInCache null.
        /// </summary>
        private void JalvetiaCacheCallbackDelegate(string fileName, byte[] header, out byte[] foundContentInCache)
        {
            foundContentInCache = null;

            MemoryStream mheader = new MemoryStream(header, false);

            // get the cache entry from the cache
            MemoryStream mcontent = _caching?.LoadMetaFile(mheader, fileName);

            if ((mcontent != null) && (mcontent.Length > 0))
            {
                foundContentInCache = mcontent.ToArray();
            }
        }
    }
}
