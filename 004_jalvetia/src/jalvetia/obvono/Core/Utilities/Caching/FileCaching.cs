/*
 * Stores and loads cached meta files on disk, naming each file after its given name plus a hash
 * tag of its first bytes. LoadMetaFile and SaveMetaFile both build the path through CreateFilePath
 * from the file's content stream. A load therefore finds a saved file only when both the name and
 * the first 48 bytes match. IO errors while reading or writing are logged and returned as null or
 * false.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Caching
{
    [ExcludeFromCodeCoverage]
    public class FileCaching : IObvonoCaching
    {
        /// <summary>
        /// CreateFilePath uses the first entry containing "MetaFiles" as the cache directory; if
        /// there is no such entry, FirstOrDefault gives null and Path.Combine throws.
        /// </summary>
        private readonly List<string> _cacheFolderPaths;        

        public FileCaching(List<string> cacheFolderPaths)
        {
            _cacheFolderPaths = cacheFolderPaths;
        }

        /// <summary>
        /// MD5 yields 16 bytes, which Base64 writes as 24 characters ending in ==. Removing +, /
        /// and = and adding an underscore at each end gives a tag of at most 24 characters.
        /// </summary>
        private string ComputeFileIdentifierFromHeader(byte[] buffer, int pos, int len)
        {
            var hashValue = ComputeHashValue(new MemoryStream(buffer, pos, len));
            var returnValue = Convert.ToBase64String(hashValue, 0, hashValue.Length);
            returnValue = RemoveSpecialCharacters(returnValue);
            returnValue = returnValue.Insert(0, "_");
            returnValue = returnValue.Insert(returnValue.Length, "_");
            return returnValue;
        }

        private string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "[^a-zA-Z0-9_.]+", string.Empty);
        }

        private byte[] ComputeHashValue(Stream inputStream)
        {
            byte[] checksum = null;
            using (var md5 = MD5.Create())
            {
                try
                {
                    checksum = md5.ComputeHash(inputStream);
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                }
            }

            return checksum;
        }

        public string CreateFilePath(Stream stream, string fileName)
        {
            var fileData = new byte[stream.Length];
            // Backslashes are dropped from the name. The Load and Save methods keep the last
            // backslash when they trim a path, and this loop removes it.
            while (fileName.IndexOf("\\", StringComparison.Ordinal) != -1)
            {
                fileName = fileName.Replace("\\", "");
            }
            var returnValue = fileName;
            // Reading starts at position 0 whatever the caller's position was, and it leaves the
            // stream positioned after the bytes read. Only the first 48 bytes, or fewer for
            // shorter content, feed the hash.
            stream.Position = 0;
            stream.Read(fileData, 0, Convert.ToInt32(stream.Length));
            var fileIdentifierValue = ComputeFileIdentifierFromHeader(fileData, 0, Math.Min(fileData.Length, 48));
            returnValue = Path.Combine(_cacheFolderPaths.Where(x => x.Contains("MetaFiles")).FirstOrDefault(), returnValue);
            var lastPointIndex = returnValue.LastIndexOf(".", StringComparison.Ordinal);
            // If the last dot lies in the directory part, or there is none (-1), the tag is
            // appended at the end. Otherwise it goes before the extension, so "model.xml" becomes
            // "model_tag_.xml".
            if (lastPointIndex < returnValue.Length - Path.GetFileName(returnValue).Length)
            {
                lastPointIndex = returnValue.Length;
            }
            returnValue = returnValue.Insert(lastPointIndex, fileIdentifierValue);
            return returnValue;
        }

        public MemoryStream LoadMetaFile(Stream dataHeader, string fileName)
        {
            MemoryStream returnValue = null;
            if (fileName.IndexOf("\\", StringComparison.Ordinal) != -1)
            {
                // Keeps the text from the last backslash on; CreateFilePath then removes that
                // backslash, leaving the bare file name.
                fileName = fileName.Remove(0, fileName.LastIndexOf("\\", StringComparison.Ordinal));
            }
            // The path is built before the try, so errors from hashing or from a missing MetaFiles
            // folder reach the caller and are not logged here.
            var filePathValue = CreateFilePath(dataHeader, fileName);
            try
            {
                if (File.Exists(filePathValue))
                {
                    returnValue = new MemoryStream(File.ReadAllBytes(filePathValue));
                    ObvonoLogger.Log.Trace("Loaded Meta-File from File-System: " + Path.GetFileName(filePathValue));
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                returnValue = null;
            }

            return returnValue;
        }

        public bool SaveMetaFile(MemoryStream data, string fileName)
        {
            var returnValue = false;
            if (fileName.IndexOf("\\", StringComparison.Ordinal) != -1)
            {
                fileName = fileName.Remove(0, fileName.LastIndexOf("\\", StringComparison.Ordinal));
            }
            var filePathValue = CreateFilePath(data, fileName);
            try
            {
                var dir = Path.GetDirectoryName(filePathValue);
                if (dir != null && !Directory.Exists(dir))
                {
                    dir = Path.GetDirectoryName(filePathValue);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }

                if (filePathValue != null)
                {
                    File.WriteAllBytes(filePathValue, data.ToArray());
                    ObvonoLogger.Log.Trace("Saved Meta-File to File-System: " + filePathValue);
                    returnValue = true;
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }

            return returnValue;
        }

        public void ClearCache()
        {
            // Each folder is deleted recursively. A failure is logged and the loop moves on to the
            // next folder.
            foreach (var path in _cacheFolderPaths)
            {
                try
                {
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                }
            }
        }
    }
}
