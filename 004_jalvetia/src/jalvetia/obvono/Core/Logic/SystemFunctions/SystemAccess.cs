using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using System.IO;
using Core.Logic.ProgrammerAccess;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.Comm.Monitors;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Logging;

namespace Jalvetia.Obvono.Core.Logic.SystemFunctions
{
    /// <summary>
    /// The connected system as the guided system functions use it: values and monitors by GUID
    /// through the device side's IGobexHandler, system states through the programmer access
    /// commands of the CAN side (ICanAccess). Monitors are read while they are switched on; a
    /// cancelled read leaves its parameter as it is; once disposed, it waits for what it started
    /// and starts nothing more.
    /// </summary>
    public class SystemAccess : ISystemAccess
    {
        private readonly IGobexHandler _gobexHandler;
        private readonly ICanAccess _canAccess;
        private readonly HashSet<(uint, uint)> _activeMonitors = new HashSet<(uint, uint)>();
        private readonly Dictionary<uint, int> _cancelCounts = new Dictionary<uint, int>();
        private readonly List<Task> _running = new List<Task>();
        private bool _disposed;

        public SystemAccess(IGobexHandler gobexHandler, ICanAccess canAccess)
        {
            _gobexHandler = gobexHandler;
            _canAccess = canAccess;
        }

        /// <summary>
        /// A patched parameter is written as the device holds it (without the patching's shift).
        /// </summary>
        public Task WriteGobexAsync(BaseParameter theParam)
        {
            BaseParameter written = theParam.IsPatched ? ParameterPatching.GetUnpatchedParameter(theParam) : theParam;
            return Track(() => _gobexHandler.DoWriteGobexValueAsync(written));
        }

        /// <summary>
        /// Reads the value into a copy and takes it over unless the read was cancelled meanwhile;
        /// a patched parameter takes the device's value with the patching's shift.
        /// </summary>
        public Task ReadGobexValue(BaseParameter parameter)
        {
            uint guid = parameter.Guid;
            int cancelCount = CancelCount(guid);
            BaseParameter copy = parameter.Clone();
            ParameterPatching.TryRemovePathValue(copy);
            return Track(async () =>
            {
                BaseParameter read = await _gobexHandler.DoReadGobexValueAsync(copy);
                if (parameter.IsPatched) ParameterPatching.TrySetPathValue(read);
                lock (_running)
                {
                    if (!_disposed && CancelCount(guid) == cancelCount)
                    {
                        parameter.ActualValue = read.ActualValue;
                        parameter.ConnectValue = read.ConnectValue;
                        parameter.ConnectValid = read.ConnectValid;
                    }
                }
            });
        }

        /// <summary>
        /// Reads the switched-on monitors of the list by their GUIDs and decodes each value that
        /// came back into it.
        /// </summary>
        public Task GetMonitorValues(List<BaseMonitorValue> monitorParameter)
        {
            List<BaseMonitorValue> active;
            lock (_running)
            {
                active = monitorParameter.Where(monitor => _activeMonitors.Contains((monitor.deviceId, monitor.Guid))).ToList();
            }
            return Track(async () =>
            {
                List<KeyValueObject> values = active.Select(monitor => new KeyValueObject { Key = monitor.Guid }).ToList();
                if (await _gobexHandler.GetMonitorValues(values))
                {
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (values[i].Value != null)
                        {
                            MonitorRoot.SetMonitorValue(active[i], values[i].Value);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Switches the reading of one monitor on or off.
        /// </summary>
        public Task ActivateMonitor(bool activate, uint monitorValueDeviceId, uint monitorValueGuid)
        {
            lock (_running)
            {
                if (activate && !_disposed) _activeMonitors.Add((monitorValueDeviceId, monitorValueGuid));
                else _activeMonitors.Remove((monitorValueDeviceId, monitorValueGuid));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asks the logical master for the state of the access mode: normal for "always", else the
        /// inhibited, configurable or power-cycle state; a refused command ends the task with an error.
        /// </summary>
        public Task TriggerSystemState(uint accessMode)
        {
            EProgrammerAccessCommand command = ProgrammerCommand((EAccessMode)accessMode);
            return Track(() => RunWorker(completed => _canAccess.DoSendProgrammerAccessSmCommand(completed, (uint)command), args => command,
                string.Format("The system refused the programmer access command {0} for access mode {1}.", command, (EAccessMode)accessMode)));
        }

        /// <summary>
        /// The programmer access state of the system (its status numbers 0 to 6 are those of State).
        /// </summary>
        public Task<State> ReadSystemState()
        {
            return RunWorker(_canAccess.DoGetProgrammerAccessSmStatus, args => (State)(uint)args.Result, "The system's programmer access state could not be read.");
        }

        /// <summary>
        /// The reads of the GUID that are running leave their parameters as they are.
        /// </summary>
        public void CancelReadGobexValue(uint guid)
        {
            lock (_running)
            {
                _cancelCounts[guid] = CancelCount(guid) + 1;
            }
        }

        /// <summary>
        /// Switches the monitors off and waits for the writes and reads that are running; what is
        /// asked afterwards does nothing. The connection itself belongs to the program.
        /// </summary>
        public void Dispose()
        {
            Task[] running;
            lock (_running)
            {
                _disposed = true;
                _activeMonitors.Clear();
                running = _running.ToArray();
            }
            try
            {
                Task.WaitAll(running);
            }
            catch (AggregateException exception)
            {
                ObvonoLogger.Log.Error(exception);
            }
        }

        private int CancelCount(uint guid)
        {
            lock (_running)
            {
                return _cancelCounts.TryGetValue(guid, out int count) ? count : 0;
            }
        }

        /// <summary>
        /// Starts an operation unless disposed and keeps it among the running ones until its end.
        /// </summary>
        private Task Track(Func<Task> operation)
        {
            lock (_running)
            {
                if (_disposed) return Task.CompletedTask;
                Task task = operation();
                _running.Add(task);
                task.ContinueWith(done =>
                {
                    lock (_running) _running.Remove(done);
                });
                return task;
            }
        }

        /// <summary>
        /// Runs a programmer access worker of the CAN side; the result of a worker that failed is
        /// the error given.
        /// </summary>
        private static Task<T> RunWorker<T>(Action<RunWorkerCompletedEventHandler> start, Func<RunWorkerCompletedEventArgs, T> result, string failure)
        {
            var done = new TaskCompletionSource<T>();
            start((sender, args) =>
            {
                if (args.Cancelled || args.Error != null) done.SetException(new IOException(failure, args.Error));
                else done.SetResult(result(args));
            });
            return done.Task;
        }

        private static EProgrammerAccessCommand ProgrammerCommand(EAccessMode accessMode)
        {
            switch (accessMode)
            {
                case EAccessMode.EE_ACCESS_MODE_ALWAYS:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_NORMAL;
                case EAccessMode.EE_ACCESS_MODE_DRIVE_INHIBIT:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_DRIVE_INHIBIT;
                case EAccessMode.EE_ACCESS_MODE_OUTPUT_INHIBIT:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_OUTPUT_INHIBIT;
                case EAccessMode.EE_ACCESS_MODE_CONFIGURABLE:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE;
                case EAccessMode.EE_ACCESS_MODE_POWER_CYCLE_REQ:
                    return EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_POWER_OFF_CYCLE_REQUIRED;
                default:
                    throw new ArgumentOutOfRangeException(nameof(accessMode), accessMode, "No system state for this access mode");
            }
        }
    }
}
