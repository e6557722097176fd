/*
 * Reads error records from files or preloaded byte buffers and writes exception histories to disk.
 * Each record is a 4-byte header (magic byte, format version, 16-bit payload size) followed by a
 * protobuf-encoded Exception. GetExceptionData walks a buffer record by record, checks the header
 * magic and the payload's magic number, and reports problems through OnReadError.
 * GetX1ErrorHandlerHeader passes its magic verdict back through the _magicError field, so that
 * field must be read right after each header is parsed. X1ExceptionHandlerIO adds file-based
 * reading and writing on top.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jalvetia.ex1.logicalMaster.errorHandling;
using ProtoBuf;
using Exception = jalvetia.ex1.logicalMaster.errorHandling.Exception;

namespace Jalvetia.Obvono.Core.Logic.ExceptionHandler
{
    /// <summary>
    /// Decoded form of a record's 4-byte header: byte 0 is MagicByte, byte 1 FormatVersion, and
    /// bytes 2-3 Size, the payload length that follows the header.
    /// </summary>
    public class X1ErrorHandlerHeader
    {
        public byte MagicByte;
        public byte FormatVersion;
        public ushort Size;
    }

    public class X1ErrorMessageHandler
    {
        /// <summary>
        /// Header length in bytes; each record's payload starts this far after the record start.
        /// </summary>
        private const int STANDARDOFFSET = 4;
        /// <summary>
        /// The deserialized Exception's magicNumber must equal this for the record to be kept.
        /// </summary>
        private const uint MAGIC_NUMBER_ = 0x74657673;
        /// <summary>
        /// Expected value of the first header byte of every record.
        /// </summary>
        private const byte FILEMAGIC = 0xEC;
        /// <summary>
        /// Set by GetX1ErrorHandlerHeader for the header it just parsed; GetExceptionData reads it
        /// immediately afterwards, so the two steps must stay paired.
        /// </summary>
        private bool _magicError;

        // Error definitions
        public const int ERROR_DESERIALIZE = 1;
        /// <summary>
        /// Also raised when fewer than four bytes remain at a record boundary.
        /// </summary>
        public const int ERROR_FILEMAGIC = 2;
        public const int ERROR_MAGIC_NUMBER = 3;
        /// <summary>
        /// Receives an error code and the file name; parsing of that buffer stops after every
        /// report, and the magic byte and magic number checks only act when a handler is
        /// subscribed.
        /// </summary>
        public event ReadErrorEvent OnReadError;

        /// <summary>
        /// Concatenates the records of each preloaded file in list order; a null list gives an
        /// empty result and entries with null Content are skipped.
        /// </summary>
        public List<Exception> ReadExceptionsFromFilePreloadContent(List<FilePreloadContent> errorFileList)
        {
            List<Exception> exceptions = new List<Exception>();

            if (errorFileList != null)
            {
                foreach (FilePreloadContent tmp in errorFileList)
                {
                    if (tmp.Content != null)
                    {
                        exceptions.AddRange(GetExceptionData(tmp.Content, tmp.Filename));
                    }
                }
            }

            return exceptions;
        }

        /// <summary>
        /// Parses consecutive header-plus-payload records from rawData; fileName appears only in
        /// error reports, and an empty buffer yields an empty list.
        /// </summary>
        public List<Exception> GetExceptionData(byte[] rawData, string fileName)
        {
            bool exit = false;
            int cnt = 0;
            List<Exception> rawDataExceptions = new List<Exception>();

            while (!exit)
            {
                if (cnt < rawData.Length)
                {
                    // A tail of 1 to 3 bytes is too short for a record header: no record.
                    if (rawData.Length - cnt < STANDARDOFFSET)
                    {
                        OnReadError?.Invoke(ERROR_FILEMAGIC, fileName);
                        return rawDataExceptions;
                    }

                    // Example: header bytes EC 01 10 00 at cnt give magic 0xEC, version 1 and, on
                    // a little-endian machine, Size 16, so the payload is the 16 bytes from cnt+4
                    // and the next record starts at cnt+20.
                    uint preloadData = BitConverter.ToUInt32(rawData, cnt);
                    X1ErrorHandlerHeader header = GetX1ErrorHandlerHeader(preloadData);

                    // Without a subscriber a wrong magic byte is not acted on and the record is
                    // parsed anyway.
                    if (_magicError && OnReadError != null)
                    {
                        OnReadError(ERROR_FILEMAGIC, fileName);
                        return rawDataExceptions;
                    }

                    byte[] actData = new byte[header.Size];
                    Buffer.BlockCopy(rawData, cnt + STANDARDOFFSET, actData, 0, header.Size);
                    MemoryStream stream = new MemoryStream(actData, 0, header.Size);
                    Exception ex;
                    // A payload that fails to deserialize ends parsing of the buffer whether or
                    // not a handler is subscribed.
                    try
                    {
                        ex = Serializer.Deserialize<Exception>(stream);
                    }
                    catch
                    {
                        if (OnReadError != null)
                        {
                            OnReadError(ERROR_DESERIALIZE, fileName);
                        }

                        return rawDataExceptions;
                    }

                    // Without a subscriber a record with the wrong magic number is dropped and
                    // parsing goes on with the next one.
                    if (ex.magicNumber == MAGIC_NUMBER_)
                    {
                        rawDataExceptions.Add(ex);
                    }
                    else if (OnReadError != null)
                    {
                        OnReadError(ERROR_MAGIC_NUMBER, fileName);
                        return rawDataExceptions;
                    }

                    cnt += STANDARDOFFSET + header.Size;
                }
                else
                {
                    exit = true;
                }
            }

            // Only a fully parsed buffer is returned reversed, last record first; the early
            // returns above hand back the records read so far in file order.
            List<Exception> exceptions = new List<Exception>();
            for (int index = rawDataExceptions.Count - 1; index >= 0; index--)
            {
                exceptions.Add(rawDataExceptions[index]);
            }

            return exceptions;
        }

        private X1ErrorHandlerHeader GetX1ErrorHandlerHeader(uint aRawData)
        {
            X1ErrorHandlerHeader x1ErrorHandlerHeader = new X1ErrorHandlerHeader();
            // Converting the uint back with the same machine byte order restores the buffer's
            // original byte sequence, so data[0] is the first byte of the record.
            byte[] data = BitConverter.GetBytes(aRawData);

            x1ErrorHandlerHeader.FormatVersion = data[1];
            x1ErrorHandlerHeader.MagicByte = data[0];

            // Bytes 2 and 3 form the payload size in machine byte order; the ushort cast keeps
            // sizes above 32767 positive.
            x1ErrorHandlerHeader.Size = (ushort) BitConverter.ToInt16(data, 2);
            _magicError = (x1ErrorHandlerHeader.MagicByte != FILEMAGIC);

            return x1ErrorHandlerHeader;
        }
    }

    public class X1ExceptionHandlerIO : X1ErrorMessageHandler
    {
        /// <summary>
        /// Reads the whole file into memory and parses it like a preloaded buffer, so the same
        /// error events fire with this file name.
        /// </summary>
        public List<Exception> ReadX1ExceptionFromFile(string fileName)
        {
            byte[] rawData = File.ReadAllBytes(fileName);
            return GetExceptionData(rawData, fileName);
        }

        /// <summary>
        /// Writes the history as one protobuf message, without the per-record headers that
        /// GetExceptionData parses; FileMode.CreateNew fails on an existing file, and any exception
        /// is logged and swallowed, so the caller gets no signal.
        /// </summary>
        public void WriteX1ExceptionToFile(string fileName, ExceptionHistory exceptionHistory)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.CreateNew))
                {
                    Serializer.Serialize(stream, exceptionHistory);
                    stream.Flush();
                }
            }
            catch (System.Exception e)
            {
                Jalvetia.Obvono.Core.Utilities.Logging.ObvonoLogger.Log.Error(e);
            }
        }
    }
}
