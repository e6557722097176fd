/*
 * Reads a file from a Bluetooth-connected device into a MemoryStream on a background worker, and
 * can return a cached copy instead. ReadAccessoryFileRunner opens the path with OpenFileRead, then
 * calls ReadFile again and again; each call sends one 256-byte read request and polls incoming
 * messages until CallbackReadFile stores the reply in _buffer. The first non-empty chunk is
 * offered to the cache. A non-empty cache result ends the loop and becomes the result; otherwise
 * chunks are appended until a reply comes back empty or null. The handle and each chunk pass from
 * the callbacks to the request methods through the _fileHandle and _buffer fields, which the
 * callbacks set while holding the base class's response locks.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Timers;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Caching;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthFileReadWorker : BackgroundBthIOWorker
    {
        /// <summary>
        /// When false, the cache is neither consulted nor updated, even if a cache object was
        /// supplied.
        /// </summary>
        private readonly bool _useCaching;
        /// <summary>
        /// Stays null when built through the first constructor; every use goes through ?. so a null
        /// cache simply misses.
        /// </summary>
        private readonly IObvonoCaching _caching;
        /// <summary>
        /// Set when the first chunk matched a non-empty cached copy, which blocks saving that copy
        /// back after the read.
        /// </summary>
        private bool _isFromCache;
        /// <summary>
        /// Written by CallbackOpenFileRead and returned by OpenFileRead; 0 means the open failed.
        /// </summary>
        private uint _fileHandle;
        /// <summary>
        /// Cleared before every read request and filled by CallbackReadFile, so null means the
        /// reply carried no data.
        /// </summary>
        private byte[] _buffer;

        protected string Path { get; set; }

        /// <summary>
        /// Sets the runner as the work handler; no cache object is stored, so caching here is only
        /// a flag.
        /// </summary>
        public BackgroundBthFileReadWorker(IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream, string filePath, bool useCaching = true) : base(bluetoothInStream, bluetoothOutStream)
        {
            Path = filePath;
            DoWork = ReadAccessoryFileRunner;
            _useCaching = useCaching;
        }

        /// <summary>
        /// Uses one stream for both directions.
        /// </summary>
        public BackgroundBthFileReadWorker(IObvonoStream bluetoothStream, string filePath, IObvonoCaching caching, bool useCaching = true) : this(bluetoothStream, bluetoothStream, filePath, useCaching)
        {
            _caching = caching;
        }

        public BackgroundBthFileReadWorker(IObvonoStream bthSocketInputStream, IObvonoStream bthSocketOutputStream, string filePath, IObvonoCaching fileCaching, bool useCaching) : this(bthSocketInputStream, bthSocketOutputStream, filePath, useCaching)
        {
            _caching = fileCaching;
        }

        private void ReadAccessoryFileRunner(object sender, DoWorkEventArgs e)
        {
            // Returned even when cancelled or the open fails, so the result is always a stream,
            // possibly empty.
            var outputStream = new MemoryStream();
            if (!CancellationPending)
            {
                var fileHandle = OpenFileRead(Path);
                // Progress starts at 10 and grows by 3 per chunk, capped at 100: 30 chunks give 10
                // + 90 = 100.
                var progressReport = 10;
                if (WorkerReportsProgress)
                {
                    ReportProgress(progressReport);
                }
                if (fileHandle != 0)
                {
                    byte[] buffer;
                    do
                    {
                        buffer = ReadFile(fileHandle);
                        // Only the first chunk is logged when empty or null, since an empty reply
                        // later just marks the end of the file.
                        if (outputStream.Length == 0)
                        {
                            if (buffer == null || buffer.Length == 0)
                            {
                                if (buffer != null)
                                    ObvonoLogger.Log.Trace($"Buffer size: {buffer.Length}");
                                else
                                    ObvonoLogger.Log.Warn("Wrong file buffer read, buffer is null!");
                                ObvonoLogger.Log.Debug($"File: {Path} File handle: {fileHandle}");
                            }
                        }

                        // The first non-empty chunk is the cache key input: the cache gets it as a
                        // stream along with the path.
                        if (buffer != null && buffer.Length > 0 && outputStream.Length == 0)
                        {
                            if (_useCaching)
                            {
                                ObvonoLogger.Log.Debug("Load file from cache: " + Path);
                                // With caching on but no cache object, ?. leaves outputStream
                                // null, which the else branch below replaces with a new stream.
                                outputStream = _caching?.LoadMetaFile(new MemoryStream(buffer), Path);
                            }

                            if (outputStream != null && outputStream.Length != 0)
                            {
                                // Nulling the buffer skips the write below and ends the loop, so
                                // the rest of the file is not read.
                                buffer = null;
                                _isFromCache = true;
                            }
                            else
                            {
                                outputStream = new MemoryStream();
                                _isFromCache = false;
                            }

                        }

                        if (buffer != null)
                        {
                            outputStream.Write(buffer, 0, buffer.Length);
                        }

                        progressReport += 3;
                        if (progressReport > 100)
                        {
                            progressReport = 100;
                        }
                        if (WorkerReportsProgress)
                        {
                            ReportProgress(progressReport);
                        }
                    } while (buffer != null && buffer.Length != 0 && !CancellationPending);

                    if (!CancellationPending || fileHandle != 0)
                    {
                        ObvonoLogger.Log.Debug($"Close File handle: {fileHandle}");
                        CloseFile(fileHandle);

                        // Saves only a stream read from the device, never one that came from the
                        // cache; Position is reset so the save reads from the start.
                        if (_useCaching && !_isFromCache && outputStream.Length > 0)
                        {
                            outputStream.Position = 0;
                            _caching?.SaveMetaFile(outputStream, Path);
                        }
                    }

                }
                else
                {
                    ObvonoLogger.Log.Warn($"Couldn't open file \"{Path}\", cancelling");
                    e.Cancel = true;
                }
            }

            if (WorkerReportsProgress)
            {
                ReportProgress(100);
            }
            // Rewound so the consumer of e.Result reads from the first byte.
            outputStream.Position = 0;
            e.Result = outputStream;

        }

        /// <summary>
        /// Sends an open request (command 1, argument 1) for the path and blocks, polling every 40
        /// ms, until the callback clears ResponseWait or cancellation is requested. If the send
        /// fails, ResponseWait is not set here and the loop is skipped.
        /// </summary>
        private uint OpenFileRead(string path)
        {
            var filepayload = new X1Payload
            {
                filetrans = new X1FileTrans
                {
                    ftcmd_guid = 1,
                    ftarg_guidSpecified = true,
                    ftarg_guid = 1,
                    filepathSpecified = true,
                    filepath = path
                }
            };
 
            // The callback is registered before sending so that an early reply still finds it.
            ActionFileOpenResponse = CallbackOpenFileRead;

            if (SendProtoCommand(filepayload) && !CancellationPending)
            {
                ResponseWait = true;
                ResetTimeoutTimer();
            }

            while (ResponseWait && !CancellationPending)
            {
                System.Threading.Thread.Sleep(40);
                ReadBthMessages(null, "OpenFileRead");
            }

            // Unregisters the callback under its lock so a late reply cannot change _fileHandle
            // after this method returns.
            if (ActionFileOpenResponse != null)
            {
                lock (ActionFileOpenResponseLock)
                {
                    ActionFileOpenResponse = null;
                }
            }

            return _fileHandle;
        }

        /// <summary>
        /// Stores the handle from a reply to command 1; the handle is stored before the error code
        /// is checked.
        /// </summary>
        private void CallbackOpenFileRead(X1FileTrans file)
        {
            lock (ActionFileOpenResponseLock)
            {
                if (file.ftcmd_guid == 1)
                {
                    if (file.handleSpecified)
                    {
                        _fileHandle = file.handle;
                    }

                    // When FileAccessErrorCode returns false, waiting ends at once; it ends the
                    // same way on success, so both paths clear ResponseWait and stop the timer.
                    if (file.error_codeSpecified && !FileAccessErrorCode(file.error_code, "OpenFileRead"))
                    {
                        ResponseWait = false;
                        TimeoutTimer?.Stop();
                        return;
                    }
                }
                else
                {
                    ObvonoLogger.Log.Warn($"Wrong Command Response! Cmd guid: {file.ftcmd_guid}");
                }

                ResponseWait = false;
                TimeoutTimer?.Stop();
            }
        }

        /// <summary>
        /// Asks for up to 256 bytes from the open handle and waits as OpenFileRead does, returning
        /// whatever CallbackReadFile left in _buffer.
        /// </summary>
        private byte[] ReadFile(uint handle)
        {
 

            var filepayload = new X1Payload()
            {
                filetrans = new X1FileTrans()
                {
                    ftcmd_guid = 3,
                    filepathSpecified = false,
                    handleSpecified = true,
                    handle = handle,
                    sizeSpecified = true,
                    size = 256
                }
            };

            _buffer = null;
            ActionFileReadResponse = CallbackReadFile;

            if (SendProtoCommand(filepayload) && !CancellationPending)
            {
                ResponseWait = true;
                ResetTimeoutTimer();
            }

            while (ResponseWait && !CancellationPending)
            {
                System.Threading.Thread.Sleep(40);
                ReadBthMessages(null, "ReadFile");
            }

            if (ActionFileReadResponse != null)
            {
                lock (ActionFileReadResponseLock)
                {
                    ActionFileReadResponse = null;
                }
            }

            // _buffer is cleared before each request and only set when a reply carries sector data,
            // so a reply without data returns null.
            return _buffer;
        }

        /// <summary>
        /// Copies sector data from a reply to command 3 into _buffer; any other reply only ends the
        /// wait.
        /// </summary>
        private void CallbackReadFile(X1FileTrans file)
        {
            lock (ActionFileReadResponseLock)
            {
                if (file.ftcmd_guid == 3)
                {

                    if (file.error_codeSpecified && !FileAccessErrorCode(file.error_code, "ReadFile"))
                    {
                        ResponseWait = false;
                        TimeoutTimer?.Stop();
                        return;
                    }

                    // A reply for a different handle is only logged; its data is still accepted.
                    if (file.handleSpecified)
                    {
                        if (_fileHandle != file.handle)
                            ObvonoLogger.Log.Warn("Wrong handle response!");
                    }

                    if (file.sector_dataSpecified)
                    {
                        if (file.sizeSpecified)
                        {
                            // The copy length is the smaller of the reported size and the data
                            // actually sent: size 256 with 100 data bytes gives a 100-byte buffer,
                            // and size 0 gives an empty buffer, which ends the read loop.
                            _buffer = new byte[Math.Min(file.size, (uint)file.sector_data.Length)];

                            if (file.size == 0)
                                ObvonoLogger.Log.Debug("File size length is 0");
                        }
                        else
                        {
                            _buffer = new byte[file.sector_data.Length];
                            if (file.sector_data.Length == 0)
                                ObvonoLogger.Log.Debug("Data buffer length is 0");
                        }
                        
                        Array.Copy(file.sector_data, _buffer, _buffer.Length);
                    }
                    else
                    {
                        ObvonoLogger.Log.Debug("There's no data specified in file buffer!");
                    }
                    
                }
                else
                {
                    ObvonoLogger.Log.Debug("Wrong command Response!");
                }

                ResponseWait = false;
                TimeoutTimer?.Stop();

            }

        }

    }
}
