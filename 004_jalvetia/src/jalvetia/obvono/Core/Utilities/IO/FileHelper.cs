/*
 * Static helpers that read and write whole files as UTF-8 text, some passing the bytes through an
 * IEncryption. Reading a missing file logs an error and returns an empty string, and deleting a
 * missing file only logs. Any other IO error is logged and rethrown. Only the encrypting write
 * waits on the shared mutex, so it is not serialized against the other write methods.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Obvono.Core.Utilities.Security;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.IO
{
    [ExcludeFromCodeCoverage]
    public static class FileHelper
    {
        /// <summary>
        /// The mutex is unnamed, so it only orders threads of this process. WriteByteFile acquires
        /// and releases it on the same thread, as a Mutex requires.
        /// </summary>
        private static Mutex _mutex;

        static FileHelper()
        {
            _mutex = new Mutex();
        }

        public static string ReadTextFile(string filePath)
        {
            string content = string.Empty;
            if (!File.Exists(filePath))
            {
                ObvonoLogger.Log.Error($"File {filePath} not found!");
                return content;
            }

            try
            {
                // ReadAllText drops a leading UTF-8 byte order mark. The byte-based reads below
                // keep it as U+FEFF in the string.
                content = File.ReadAllText(filePath, Encoding.UTF8);
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                throw;
            }
            return content;
        }

        public static string ReadByteFile(string filePath)
        {
            var content = string.Empty;

            if (!File.Exists(filePath))
            {
                ObvonoLogger.Log.Error("File " + filePath + " not found!");
                return content;
            }

            try
            {
                var buffer = File.ReadAllBytes(filePath);
                content = Encoding.UTF8.GetString(buffer);
            }
            catch (Exception exception)
            {
                ObvonoLogger.Log.Error(exception);
                throw;
            }

            return content;
        }

        public static string ReadByteFile(string filePath, IEncryption encryption)
        {
            var content = string.Empty;

            if (!File.Exists(filePath))
            {
                ObvonoLogger.Log.Error("File " + filePath + " not found or not exist!");
                return content;
            }

            try
            {
                var buffer = File.ReadAllBytes(filePath);
                // With the Encryption class, data that cannot be decrypted comes back as an empty
                // array, so this method returns an empty string rather than throwing.
                var decryptedBuffer = encryption.DecryptBytes(buffer);
                content = Encoding.UTF8.GetString(decryptedBuffer);
            }
            catch (Exception exception)
            {
                ObvonoLogger.Log.Error(exception);
                throw;
            }

            return content;
        }

        public static void WriteByteFile(string filePath, string fileContent, IEncryption encryption)
        {
            try
            {
                // Encryption runs before the lock is taken, so the mutex is held only for the file
                // write.
                var buffer = Encoding.UTF8.GetBytes(fileContent);
                var encryptedBuffer = encryption.EncryptBytes(buffer);
                // Waits at most one second. On timeout an IOException is thrown, which the catch
                // below logs and rethrows.
                if (_mutex.WaitOne(1000))
                {
                    try
                    {
                        File.WriteAllBytes(filePath, encryptedBuffer);
                        ObvonoLogger.Log.Trace($"Write file: {filePath}");
                    }
                    finally
                    {
                        _mutex.ReleaseMutex();
                    }
                }
                else
                {
                    throw new IOException($"Could not acquire mutex for writing to file {filePath}");
                }
            }
            catch (Exception exception)
            {
                ObvonoLogger.Log.Error(exception);
                throw;
            }
        }

        public static void WriteByteFile(string filePath, string fileContent)
        {
            try
            {
                var buffer = Encoding.UTF8.GetBytes(fileContent);
                // Writes raw UTF-8 without a byte order mark, whereas WriteTextFile with
                // Encoding.UTF8 writes one.
                File.WriteAllBytes(filePath, buffer);
                ObvonoLogger.Log.Trace($"Write file: {filePath}");
            }
            catch (Exception exception)
            {
                ObvonoLogger.Log.Error(exception);
                throw;
            }
        }

        public static void WriteTextFile(string filePath, string fileContent)
        {
            try
            {
                File.WriteAllText(filePath, fileContent, Encoding.UTF8);
                ObvonoLogger.Log.Trace($"Write file: {filePath}");
            }
            catch (Exception exception)
            {
                ObvonoLogger.Log.Error(exception);
                throw;
            }
        }

        public static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                    throw;
                }
            }
            else
            {
                // A missing file is not an error for the caller; it is only logged.
                ObvonoLogger.Log.Error("File " + filePath + " not found or not exist!");
            }
        }
    }
}
