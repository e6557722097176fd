using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using belviVel;
using jalvetia_ex1_bbc_battery_statistic;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.ModelsAndServices.Comm.RemoteAccess.Server;
using Jalvetia.Obvono.Core.Utilities.Helpers;
using prineNia;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    /// <summary>
    /// The remote server's commands on the connected system: each decodes its body (protobuf
    /// ParameterData, ParameterBulk, ParameterBinaryData, FileData, MonitorData or UTF-8 text), acts
    /// on the system through <see cref="IGobexHandlerRemote"/> and the system's model, and encodes
    /// the reply. A parameter is taken from the model by its GUID, so values keep the model's types
    /// and scaling; yes/no replies are one byte (BitConverter's bool).
    /// </summary>
    public class ServerCommands : IServerCommands
    {
        private readonly IGobexHandlerRemote _gobexHandler;
        private readonly ModelRoot _model;
        private readonly int _fileChunkSize;
        private readonly FileChunkBuffer _mediaFiles = new FileChunkBuffer();
        private readonly FileChunkBuffer _receivedFiles = new FileChunkBuffer();
        private readonly Dictionary<string, byte[]> _filesInTransfer = new Dictionary<string, byte[]>();

        public ServerCommands(IGobexHandlerRemote gobexHandler, ModelRoot model, int fileChunkSize)
        {
            _gobexHandler = gobexHandler;
            _model = model;
            _fileChunkSize = fileChunkSize;
        }

        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler<string> ChatMessageReceived;
        public event EventHandler<FileData> ChatMediaFileReceived;
        public event EventHandler<ResponseEventArgs> GetOnlineXpa;
        public event EventHandler<AuthenticationData> ClientAuthenticated;
        public event EventHandler<string> MessageTypeReceived;

        /// <summary>
        /// Replies with the number of bytes received.
        /// </summary>
        public byte[] CheckSendConnectionSpeed(byte[] body)
        {
            return BitConverter.GetBytes(body.Length);
        }

        /// <summary>
        /// Replies with as many bytes as the body (an int32) asks for.
        /// </summary>
        public byte[] CheckReceiveConnectionSpeed(byte[] body)
        {
            return new byte[BitConverter.ToInt32(body, 0)];
        }

        /// <summary>
        /// The connected system's programmer access (the logical master's state machine), which
        /// the flash writer and the system functions move too; none over Bluetooth.
        /// </summary>
        public ICanAccess ProgrammerAccess { get; set; }

        /// <summary>
        /// Replies with the programmer access state (an EProgrammerAccessStatus, uint32).
        /// </summary>
        public byte[] GetSystemProgrammerState(byte[] body)
        {
            RunWorkerCompletedEventArgs state = RunProgrammerAccess(completed => ProgrammerAccess.DoGetProgrammerAccessSmStatus(completed));
            return state.Cancelled ? throw new IOException("The programmer access state was not read.") : BitConverter.GetBytes((uint)state.Result);
        }

        /// <summary>
        /// Sends the command of the body (an EProgrammerAccessCommand, uint32) to the programmer
        /// access; replies whether the system took it.
        /// </summary>
        public byte[] SetSystemProgrammerState(byte[] body)
        {
            uint command = BitConverter.ToUInt32(body, 0);
            return BitConverter.GetBytes(!RunProgrammerAccess(completed => ProgrammerAccess.DoSendProgrammerAccessSmCommand(completed, command)).Cancelled);
        }

        private RunWorkerCompletedEventArgs RunProgrammerAccess(Action<RunWorkerCompletedEventHandler> start)
        {
            if (ProgrammerAccess == null)
            {
                throw new NotSupportedException("The connected system has no programmer access (CAN only).");
            }
            var done = new TaskCompletionSource<RunWorkerCompletedEventArgs>();
            start((sender, args) => done.TrySetResult(args));
            RunWorkerCompletedEventArgs result = done.Task.GetAwaiter().GetResult();
            return result.Error != null ? throw result.Error : result;
        }

        public byte[] SendChatMessage(byte[] body)
        {
            ChatMessageReceived?.Invoke(this, Encoding.UTF8.GetString(body));
            return new byte[0];
        }

        public Task<byte[]> SendMediaFile(byte[] body, string correlationId)
        {
            FileData chunk = ProtoHelper.ToProtoBuffer<FileData>(body);
            if (_mediaFiles.Add(chunk, out byte[] file) && file != null)
            {
                ChatMediaFileReceived?.Invoke(this, new FileData { fileName = chunk.fileName, data = file });
            }
            return Task.FromResult(new byte[0]);
        }

        /// <summary>
        /// Waits the milliseconds of the body (an int32), then replies with the body.
        /// </summary>
        public byte[] ServerDelay(byte[] body)
        {
            Thread.Sleep(BitConverter.ToInt32(body, 0));
            return body;
        }

        /// <summary>
        /// The server's UTC time in milliseconds since 1970 (an int64).
        /// </summary>
        public byte[] GetServerTime(byte[] body)
        {
            return BitConverter.GetBytes((long)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
        }

        /// <summary>
        /// Takes the user (UserInfo) the client authenticates as and replies with an
        /// AuthenticationResponse.
        /// </summary>
        public byte[] Authenticate(byte[] body)
        {
            UserInfo user = ProtoHelper.ToProtoBuffer<UserInfo>(body);
            ClientAuthenticated?.Invoke(this, new AuthenticationData { User = user });
            return ProtoHelper.ToByteArray(new AuthenticationResponse { AuthResult = (uint)AuthenticationResult.successful, User = user });
        }

        /// <summary>
        /// Replies with the data the program hands to GetOnlineXpa.
        /// </summary>
        public byte[] GetOnlineXpaContainer(byte[] body)
        {
            var response = new ResponseEventArgs();
            GetOnlineXpa?.Invoke(this, response);
            return response.Data ?? new byte[0];
        }

        public byte[] DoReadGobexValue(byte[] body)
        {
            ParameterData data = ProtoHelper.ToProtoBuffer<ParameterData>(body);
            BaseParameter parameter = Parameter(data);
            // as get reads it: the device's value with the patching's shift
            ParameterPatching.TryRemovePathValue(parameter);
            _gobexHandler.DoReadGobexValue(parameter, data.Timeout > 0 ? data.Timeout : 3200);
            ParameterPatching.TrySetPathValue(parameter);
            return Named(parameter);
        }

        /// <summary>
        /// Replies with the parameter's value (ParameterData) and the changes of the write, one a
        /// line, in LogText.
        /// </summary>
        public byte[] DoWriteGobexValue(byte[] body)
        {
            ParameterData data = ProtoHelper.ToProtoBuffer<ParameterData>(body);
            List<Tuple<BaseParameter, ParameterData>> changes = SetValues(new[] { data }, ActionType.paramChanged);
            foreach (Tuple<BaseParameter, ParameterData> changed in changes)
            {
                _gobexHandler.DoWriteGobexValue(changed.Item1, changed.Item2.LogText);
            }
            BaseParameter parameter = Parameter(data);
            return ProtoHelper.ToByteArray(ProtoHelper.ToParameterDataProto(parameter, parameter.ActualValue, 0, string.Join("\n", changes.Select(changed => changed.Item2.LogText))));
        }

        public byte[] DoReadGobexValueAsync(byte[] body)
        {
            BaseParameter parameter = Parameter(ProtoHelper.ToProtoBuffer<ParameterData>(body));
            ParameterPatching.TryRemovePathValue(parameter);
            _gobexHandler.DoReadGobexValueAsync(parameter).GetAwaiter().GetResult();
            ParameterPatching.TrySetPathValue(parameter);
            return Named(parameter);
        }

        /// <summary>
        /// Replies with the parameter's value (ParameterData) and the changes of the write, one a
        /// line, in LogText.
        /// </summary>
        public byte[] DoWriteGobexValueAsync(byte[] body)
        {
            ParameterData data = ProtoHelper.ToProtoBuffer<ParameterData>(body);
            List<Tuple<BaseParameter, ParameterData>> changes = SetValues(new[] { data }, ActionType.paramChanged);
            foreach (Tuple<BaseParameter, ParameterData> changed in changes)
            {
                _gobexHandler.DoWriteGobexValueAsync(changed.Item1, changed.Item2.LogText).GetAwaiter().GetResult();
            }
            BaseParameter parameter = Parameter(data);
            return ProtoHelper.ToByteArray(ProtoHelper.ToParameterDataProto(parameter, parameter.ActualValue, 0, string.Join("\n", changes.Select(changed => changed.Item2.LogText))));
        }

        /// <summary>
        /// Replies with the string (UTF-8) of the GUID in the body (ParameterData) with its closing
        /// zero; with no bytes when it was not read.
        /// </summary>
        public byte[] ReadGobexString(byte[] body)
        {
            return TextBytes(_gobexHandler.ReadGobexString(ProtoHelper.ToProtoBuffer<ParameterData>(body).Guid)) ?? new byte[0];
        }

        public byte[] ReadGobexStringAsync(byte[] body)
        {
            uint guid = ProtoHelper.ToProtoBuffer<ParameterData>(body).Guid;
            return TextBytes(_gobexHandler.ReadGobexStringAsync(guid).GetAwaiter().GetResult()) ?? new byte[0];
        }

        /// <summary>
        /// Replies with the strings of the GUIDs in the body (ParameterBulk), each in ValueString with
        /// its closing zero; a string that was not read has none.
        /// </summary>
        public byte[] ReadGobexStringsBulk(byte[] body)
        {
            var reply = new ParameterBulk();
            foreach (ParameterData data in ProtoHelper.ToProtoBuffer<ParameterBulk>(body).ParameterData)
            {
                reply.ParameterData.Add(new ParameterData { Guid = data.Guid, ValueString = TextBytes(_gobexHandler.ReadGobexString(data.Guid)) });
            }
            return ProtoHelper.ToByteArray(reply);
        }

        /// <summary>
        /// The text (UTF-8) with its closing zero; null for a text that was not read.
        /// </summary>
        private static byte[] TextBytes(string text)
        {
            return text == null ? null : Encoding.UTF8.GetBytes(text + "\0");
        }

        public byte[] DoReadGobexBulkValuesAsync(byte[] body, string correlationId)
        {
            List<BaseParameter> parameters = ProtoHelper.ToProtoBuffer<ParameterBulk>(body).ParameterData.Select(Parameter).ToList();
            Dictionary<uint, byte[]> values = _gobexHandler.DoReadGobexBulkValues(parameters, ProgressOf(correlationId));
            foreach (BaseParameter parameter in parameters.Where(parameter => values.ContainsKey(parameter.Guid)))
            {
                ParameterPatching.TryRemovePathValue(parameter);
                ModelRoot.SetGobexValue(parameter, values[parameter.Guid]);
                ParameterPatching.TrySetPathValue(parameter);
            }
            return Bulk(parameters);
        }

        /// <summary>
        /// Replies with the value (ParameterBulk) of each parameter the values changed, its change
        /// in LogText.
        /// </summary>
        public async Task<byte[]> DoWriteGobexBulkValuesAsync(byte[] body, string correlationId)
        {
            List<Tuple<BaseParameter, ParameterData>> changes = SetValues(ProtoHelper.ToProtoBuffer<ParameterBulk>(body).ParameterData, ActionType.bulkParamChanged);
            await _gobexHandler.DoWriteGobexBulkValuesAsync(changes.Select(changed => Tuple.Create(changed.Item1, changed.Item2.LogText)).ToList(), ProgressOf(correlationId));
            var reply = new ParameterBulk();
            reply.ParameterData.AddRange(changes.Select(changed => changed.Item2));
            return ProtoHelper.ToByteArray(reply);
        }

        public async Task<byte[]> WriteFileAsync(byte[] body, string correlationId)
        {
            FileData file = ProtoHelper.ToProtoBuffer<FileData>(body);
            return BitConverter.GetBytes(await _gobexHandler.WriteFileAsync(file.fileName, file.data ?? new byte[0], ProgressOf(correlationId), file.LogText));
        }

        /// <summary>
        /// Replies with the whole file (FileData) named in the body (FileData).
        /// </summary>
        public byte[] ReadFileAsync(byte[] body, string correlationId)
        {
            FileData request = ProtoHelper.ToProtoBuffer<FileData>(body);
            byte[] data = _gobexHandler.ReadFile(request.fileName, ProgressOf(correlationId), request.useCaching);
            return ProtoHelper.ToByteArray(new FileData { fileName = request.fileName, data = data, offset = 0, totalSize = data?.Length ?? 0 });
        }

        public async Task<byte[]> DeleteFileAsync(byte[] body)
        {
            FileData file = ProtoHelper.ToProtoBuffer<FileData>(body);
            return BitConverter.GetBytes(await _gobexHandler.DeleteFileAsync(file.fileName, file.LogText));
        }

        public async Task<byte[]> RemoveDirectory(byte[] body)
        {
            FileData directory = ProtoHelper.ToProtoBuffer<FileData>(body);
            return BitConverter.GetBytes(await _gobexHandler.RemoveDirectory(directory.fileName, directory.LogText));
        }

        public async Task<byte[]> IsDirectoryExisting(byte[] body)
        {
            return BitConverter.GetBytes(await _gobexHandler.IsDirectoryExisting(ProtoHelper.ToProtoBuffer<FileData>(body).fileName));
        }

        public async Task<byte[]> IsFileExisting(byte[] body)
        {
            return BitConverter.GetBytes(await _gobexHandler.IsFileExisting(ProtoHelper.ToProtoBuffer<FileData>(body).fileName));
        }

        public async Task<byte[]> MakeDirectory(byte[] body)
        {
            return BitConverter.GetBytes(await _gobexHandler.MakeDirectory(ProtoHelper.ToProtoBuffer<FileData>(body).fileName));
        }

        /// <summary>
        /// Takes one chunk (FileData) of a file the client sends; the last chunk writes the file to
        /// the system. Replies false for a chunk out of order or a file the system did not take.
        /// </summary>
        public async Task<byte[]> SendFileInChunks(byte[] body, string correlationId)
        {
            FileData chunk = ProtoHelper.ToProtoBuffer<FileData>(body);
            if (!_receivedFiles.Add(chunk, out byte[] file))
            {
                return BitConverter.GetBytes(false);
            }
            if (file == null)
            {
                return BitConverter.GetBytes(true);
            }
            return BitConverter.GetBytes(await _gobexHandler.WriteFileAsync(chunk.fileName, file, ProgressOf(correlationId), chunk.LogText));
        }

        /// <summary>
        /// Replies with the chunk (FileData, at most the file chunk size) of the file at the offset
        /// the body (FileData) asks for; offset 0 reads the file from the system.
        /// </summary>
        public byte[] ReceiveFileInChunks(byte[] body, string correlationId)
        {
            FileData request = ProtoHelper.ToProtoBuffer<FileData>(body);
            byte[] file;
            lock (_filesInTransfer)
            {
                if (request.offset == 0 || !_filesInTransfer.TryGetValue(request.fileName, out file))
                {
                    file = _gobexHandler.ReadFile(request.fileName, ProgressOf(correlationId), request.useCaching) ?? new byte[0];
                    _filesInTransfer[request.fileName] = file;
                }
                if (request.offset + _fileChunkSize >= file.Length)
                {
                    _filesInTransfer.Remove(request.fileName);
                }
            }
            byte[] data = file.Skip(request.offset).Take(_fileChunkSize).ToArray();
            return ProtoHelper.ToByteArray(new FileData { fileName = request.fileName, data = data, offset = request.offset, totalSize = file.Length });
        }

        public async Task<byte[]> DoWriteMioConfigAsync(byte[] body)
        {
            return BitConverter.GetBytes(await _gobexHandler.DoWriteMioConfigAsync(ProtoHelper.ToProtoBuffer<MappedIoConfig>(body), string.Empty));
        }

        public async Task<byte[]> DoWriteSeatConfigValueAsync(byte[] body)
        {
            return BitConverter.GetBytes(await _gobexHandler.DoWriteSeatConfigValueAsync(ProtoHelper.ToProtoBuffer<SeatConfig>(body), string.Empty));
        }

        public byte[] DoResetBatteryStatisticConfigAsync(byte[] body)
        {
            return BitConverter.GetBytes(_gobexHandler.DoResetBatteryStatisticConfig(ProtoHelper.ToProtoBuffer<BatteryStatisticData>(body), string.Empty));
        }

        public byte[] ReadByteArrayFromSystemAsync(byte[] body)
        {
            uint guid = ProtoHelper.ToProtoBuffer<ParameterBinaryData>(body).Guid;
            return ProtoHelper.ToByteArray(new ParameterBinaryData { Guid = guid, Data = _gobexHandler.ReadByteArrayFromSystemAsync(guid).GetAwaiter().GetResult() });
        }

        /// <summary>
        /// Replies with the bytes (ParameterBinaryData) of the GUID in the body (ParameterBinaryData).
        /// </summary>
        public byte[] ReadByteArrayFromSystem(byte[] body)
        {
            uint guid = ProtoHelper.ToProtoBuffer<ParameterBinaryData>(body).Guid;
            return ProtoHelper.ToByteArray(new ParameterBinaryData { Guid = guid, Data = _gobexHandler.ReadByteArrayFromSystem(guid) });
        }

        public byte[] ReadByteArrayFromSystemBulk(byte[] body)
        {
            var reply = new ParameterBinaryBulk();
            foreach (ParameterBinaryData data in ProtoHelper.ToProtoBuffer<ParameterBinaryBulk>(body).ParameterBinaryData)
            {
                reply.ParameterBinaryData.Add(new ParameterBinaryData { Guid = data.Guid, Data = _gobexHandler.ReadByteArrayFromSystem(data.Guid) });
            }
            return ProtoHelper.ToByteArray(reply);
        }

        public async Task<byte[]> WriteByteArrayToSystem(byte[] body)
        {
            ParameterBinaryData data = ProtoHelper.ToProtoBuffer<ParameterBinaryData>(body);
            return BitConverter.GetBytes(await _gobexHandler.WriteByteArrayToSystem(data.Guid, data.Data ?? new byte[0], data.LogText));
        }

        /// <summary>
        /// Replies with the values (MonitorDataBulk) of the monitor GUIDs in the body (MonitorDataBulk).
        /// </summary>
        public async Task<byte[]> GetMonitorValues(byte[] body)
        {
            List<KeyValueObject> monitors = ProtoHelper.ToProtoBuffer<MonitorDataBulk>(body).MonitorData
                .Select(monitor => new KeyValueObject { Key = monitor.Guid }).ToList();
            var reply = new MonitorDataBulk { Ok = await _gobexHandler.GetMonitorValues(monitors) };
            foreach (KeyValueObject monitor in monitors)
            {
                var data = new MonitorData { Guid = monitor.Key, Ok = monitor.Value != null };
                if (monitor.Value != null)
                {
                    data.Data = monitor.Value;
                    data.DataSize = monitor.Value.Length;
                }
                reply.MonitorData.Add(data);
            }
            return ProtoHelper.ToByteArray(reply);
        }

        /// <summary>
        /// Replies with the value (MonitorData) of the monitor in the body (MonitorData; DataSize bytes,
        /// else 8).
        /// </summary>
        public async Task<byte[]> GetMonitorValue(byte[] body)
        {
            MonitorData request = ProtoHelper.ToProtoBuffer<MonitorData>(body);
            var value = new byte[request.DataSizeSpecified ? request.DataSize : 8];
            bool ok = await _gobexHandler.GetMonitorValue(request.Guid, value);
            return ProtoHelper.ToByteArray(new MonitorData { Guid = request.Guid, Data = value, DataSize = value.Length, Ok = ok });
        }

        /// <summary>
        /// The model's parameter of the GUID, else the parameter the data describes.
        /// </summary>
        private BaseParameter Parameter(ParameterData data)
        {
            return _model?.GetParameterRef(data.Guid) as BaseParameter
                ?? ProtoHelper.ToBaseParameter(data, out _)
                ?? throw new ArgumentException($"No parameter 0x{data.Guid:X8}");
        }

        /// <summary>
        /// Gives the parameter of the data the data's value, which must be of the parameter's type, by
        /// the rules of set (ParameterChangeHandler: access level, range, step, the dependent
        /// parameters); adds each parameter that changed, and is not in before yet, with its value
        /// before the change (the model's value, with the patching's shift).
        /// </summary>
        private void SetValue(ParameterData data, List<KeyValuePair<BaseParameter, object>> before)
        {
            BaseParameter parameter = Parameter(data);
            BaseParameter value = ProtoHelper.ToBaseParameter(data, out _);
            if (value == null || value.DataType != parameter.DataType)
            {
                throw new ArgumentException($"No {parameter.DataType} value for 0x{data.Guid:X8}");
            }
            // a text's base value holds its bytes
            object typed = value is StringParameter text ? text.ActualValue : value.ActualValue;
            Dictionary<BaseParameter, object> values = _model.ParameterReferences.Where(known => known != null).Distinct().ToDictionary(known => known, known => known.ActualValue);
            foreach (BaseParameter changed in ParameterChangeHandler.SetValue(parameter, typed, _model, out _))
            {
                if (before.All(known => known.Key != changed)) before.Add(new KeyValuePair<BaseParameter, object>(changed, values[changed]));
            }
        }

        /// <summary>
        /// Sets the values in turn (SetValue); returns each parameter that changed once: as the
        /// device takes it (without the patching's shift) and its value (ParameterData) with its
        /// change as the client's change log shows it (its name, the value before and the value
        /// set) in LogText.
        /// </summary>
        private List<Tuple<BaseParameter, ParameterData>> SetValues(IEnumerable<ParameterData> values, ActionType action)
        {
            var before = new List<KeyValuePair<BaseParameter, object>>();
            foreach (ParameterData data in values)
            {
                SetValue(data, before);
            }
            return before.Select(changed => Tuple.Create(ParameterPatching.GetUnpatchedParameter(changed.Key), ProtoHelper.ToParameterDataProto(changed.Key, changed.Key.ActualValue, 0,
                new Client.ParameterChangeLog(action, ProtoHelper.ToParameterDataProto(changed.Key, changed.Value, 0, Client.ChangeLogHelper.GetParameterName(changed.Key, null)),
                    ProtoHelper.ToParameterDataProto(changed.Key)).ToString()))).ToList();
        }

        /// <summary>
        /// The parameter's value (ParameterData) with its name, as the change log shows it, in LogText.
        /// </summary>
        private static byte[] Named(BaseParameter parameter)
        {
            return ProtoHelper.ToByteArray(ProtoHelper.ToParameterDataProto(parameter, parameter.ActualValue, 0,
                Client.ChangeLogHelper.GetParameterName(parameter, null)));
        }

        private static byte[] Bulk(IEnumerable<BaseParameter> parameters)
        {
            var bulk = new ParameterBulk();
            bulk.ParameterData.AddRange(parameters.Select(parameter => ProtoHelper.ToParameterDataProto(parameter)));
            return ProtoHelper.ToByteArray(bulk);
        }

        private ProgressChangedEventHandler ProgressOf(string correlationId)
        {
            return (sender, args) => Progress?.Invoke(this, new ProgressEventArgs(args.ProgressPercentage, correlationId));
        }
    }
}
