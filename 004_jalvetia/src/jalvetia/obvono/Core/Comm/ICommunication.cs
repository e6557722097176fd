/*
 * Declares shared communication operations: cancelling a parameter read, deleting files and
 * directories, and reading or writing Gobex binary data and values.
 */
using System.ComponentModel;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Comm
{
    public interface ICommunication
    {
        void CancelLastParamRead();

        bool RemoveDirectory(string directory);

        bool DeleteFile(string listPath);

        byte[] DoReadGobexBinary(uint guid, ProgressChangedEventHandler progress);

        bool DoWriteGobexBinary(uint guid, byte[] data, ProgressChangedEventHandler progress);

        /// <summary>
        /// The single-value read and write report through completion and progress callbacks,
        /// whereas the binary read and write return their result directly.
        /// </summary>
        void DoWriteGobexValue(BaseParameter baseParameter, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress);

        void DoReadGobexValue(BaseParameter baseParameter, RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress);

        void DoLoadGobexValues(RunWorkerCompletedEventHandler completed, ProgressChangedEventHandler progress, ModelRoot dataModelLoaded);
    }
}
