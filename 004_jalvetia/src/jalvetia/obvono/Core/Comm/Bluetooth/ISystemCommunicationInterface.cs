/*
 * Declares operations on a Bluetooth device link: finding and connecting devices, reading and
 * writing parameters, files, byte arrays and whole models, and file-system commands. Because it
 * extends IBulkInterface, implementations also provide bulk Gobex value reads and writes. Most
 * transfer methods take a ProgressChangedEventHandler so callers can follow progress.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;


namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    ///     Defines the methods that can be used with an Bluetooth device.
    /// </summary>
    public interface ISystemCommunicationInterface : IBulkInterface
    {
        void Connect(BluetoothDeviceModel device);

        bool DeleteFile(string path);

        bool Disconnect();

        bool DisplayAccessoryPicker();

        List<BluetoothDeviceModel> EnumerateDevices(bool showAccessoryPicker = false, string protocolName = "");

        List<BluetoothDeviceModel> EnumeratePairedDevices(string protocolName = "");

        bool Close();

        bool FileIoCommand(string path, Edes.Output.EFiletransferCommand command);

        bool IsConnected();

        byte[] ReadByteArray(uint guid, ProgressChangedEventHandler progress);

        Stream ReadFile(string path, ProgressChangedEventHandler progress, bool cachingDisabled = false, string cachePath = "");

        bool ReadMonitorParamsBulk(List<KeyValueObject> monitors);

        BaseParameter ReadParam(BaseParameter baseParameter, ProgressChangedEventHandler progress);

        List<BaseParameter> ReadParamsBulk(List<BaseParameter> baseParameters, ProgressChangedEventHandler progress);

        void RemoveAllCallbacks();

        void StopAsyncWorker(object worker);

        /// <summary>
        /// Takes a ModelRoot and returns a ModelRoot; whether the same instance comes back is left
        /// to the implementation.
        /// </summary>
        ModelRoot SyncAccessory(ModelRoot model, ProgressChangedEventHandler progress);

        /// <summary>
        /// Returns a byte array as well as sending one, unlike WriteFile and SendParam, which
        /// return bool.
        /// </summary>
        byte[] SendByteArray(uint guid, byte[] bytes, ProgressChangedEventHandler progress);

        bool WriteFile(Stream dataStream, string path, ProgressChangedEventHandler progress);

        /// <summary>
        /// This WriteFile overload also takes a CancellationTokenSource, so a caller can signal
        /// cancellation while the write runs.
        /// </summary>
        bool WriteFile(Stream dataStream, string path, ProgressChangedEventHandler progress, CancellationTokenSource cancelNotification);

        bool SendModelRoot(ModelRoot model, ProgressChangedEventHandler progress, List<uint> guids);

        bool SendParam(BaseParameter param, ProgressChangedEventHandler progress);
    }
}
