/*
 * Creates a directory when it is missing and returns the same path, so a call can sit inside a
 * path expression; creation errors are logged and rethrown.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.IO
{
    [ExcludeFromCodeCoverage]
    public static class DirectoryHelper
    {
        public static string CreateIfNotExist(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                try
                {
                    Directory.CreateDirectory(directoryPath);
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                    throw;
                }
            }
            return directoryPath;
        }
    }
}
