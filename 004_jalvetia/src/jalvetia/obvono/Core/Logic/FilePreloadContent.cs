/*
 * Mutable carrier for one file's id, name, raw bytes and two flags; ToString returns Filename, so
 * printing or listing an instance shows its file name.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Logic
{
    [ExcludeFromCodeCoverage]
    public class FilePreloadContent
    {
        public string      Id                  { get; set; }
        public string      Filename            { get; set; }
        public bool        SkipErrorMessage    { get; set; }
        public byte[]      Content             { get; set; }
        public bool        LoadedFromCache     { get; set; }

        public override string ToString()
        {
            return Filename;
        }
    }
}
