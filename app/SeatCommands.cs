using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using belviVel;
using jalvetia.ex1.logicalMaster.errorHandling;
using jalvetia.systemfunctions;
using jalvetia_ex1_bbc_battery_statistic;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.ExceptionHandler;
using Jalvetia.Obvono.Core.Logic.MetaExport;
using Jalvetia.Obvono.Core.Logic.SystemFunctions;
using prineNia;
using ProtoBuf;
using Exception = jalvetia.ex1.logicalMaster.errorHandling.Exception;

namespace Obvono.App
{
    /// <summary>
    /// J14-J17, J26: the seat configuration and its restrictions, the exports, the guided system
    /// functions, the error history and the clock encoding, on the connected system's data.
    /// </summary>
    public static class SeatCommands
    {
        /// <summary>
        /// Preload information GUIDs of the logical master (BackgroundGobexWorker): the path of the
        /// error history file.
        /// </summary>
        public const uint ErrorDataPathGuid = 0x81E2000D;

        public static void Register(Shell shell)
        {
            const string seatUsage = "seat [set <n> <setting> <value>]";
            shell.Register("seat", seatUsage, "seat configuration; set changes restriction n: function, functionrestriction, actuator, actuatorrestriction, chairdrivelimit, drivelimit, indication, memoryrestriction, memoryfunction", args =>
            {
                SystemModel system = shell.RequireSystem();
                SeatConfig config = ReadSeatConfig(system, shell.RequireGobex());
                if (args.Length == 0)
                {
                    ShowSeat(shell.Output, config);
                    return;
                }
                if (args[0] != "set") throw new ArgumentException("Usage: " + seatUsage);
                int number = int.Parse(Shell.Arg(args, 1, seatUsage), CultureInfo.InvariantCulture);
                if (number < 1 || number > config.restrictions.Count) throw new ArgumentException(string.Format("No restriction {0}; the configuration has {1}.", number, config.restrictions.Count));
                Restriction restriction = config.restrictions[number - 1];
                Set(config, restriction, Shell.Arg(args, 2, seatUsage), Shell.Arg(args, 3, seatUsage));
                SeatExporter.SerializeSeatConfig(config, out MemoryStream stream);
                if (!shell.RequireGobex().WriteByteArrayToSystem((uint)Guids.GUID_PS_SEAT_CONFIGURATION, stream.ToArray()).Result)
                {
                    throw new IOException("The seat configuration could not be written to the system.");
                }
                Startup.Info("Seat configuration written ({0} bytes)", stream.Length);
                ShowRestriction(shell.Output, config, restriction, number);
            });

            const string exportUsage = "export <kind> [<guid>] <file>";
            shell.Register("export", exportUsage, "kind seat, mio, battery, ir: the system's seat configuration, MIO mapping, battery statistics, IR configuration; string <guid>: a string parameter", args =>
            {
                SystemModel system = shell.RequireSystem();
                string kind = Shell.Arg(args, 0, exportUsage);
                string file = Shell.Arg(args, kind == "string" ? 2 : 1, exportUsage);
                MemoryStream stream;
                switch (kind)
                {
                    case "seat":
                        SeatExporter.SerializeSeatConfig(ReadSeatConfig(system, shell.RequireGobex()), out stream);
                        break;
                    case "mio":
                        MioMappingExporter.SerializeMioMapping(Read<MappedIoConfig>(shell.RequireGobex(), Guids.GUID_PS_MIO_MAPPING), out stream);
                        break;
                    case "battery":
                        BatteryStatisticDataExporter.SerializeBatteryStatisticData(Read<BatteryStatisticData>(shell.RequireGobex(), Guids.GUID_PS_BATTERY_STATISTIC), out stream);
                        break;
                    case "ir":
                        InfraredExporter.SerializeIrMenuConfig(Read<IRConfiguration>(shell.RequireGobex(), Guids.GUID_PS_IR_CONFIGURATION), out stream);
                        break;
                    case "string":
                        uint guid = Numbers.ParseUInt(args[1]);
                        if (!(system.Root.GetParameterRef(guid) is StringParameter parameter)) throw new ArgumentException(string.Format("No string parameter 0x{0:X8}.", guid));
                        StringParameterExporter.SerializeStringParameter(parameter, out stream);
                        break;
                    default:
                        throw new ArgumentException("Usage: " + exportUsage);
                }
                if (stream == null) throw new InvalidDataException("The " + kind + " export failed (see the trace log).");
                File.WriteAllBytes(file, stream.ToArray());
                Startup.Info("Exported {0}: {1} bytes to {2}", kind, stream.Length, file);
            });

            const string functionUsage = "function <id> [1|2 ...]";
            shell.Register("function", functionUsage, "runs guided system function <id>, pressing the buttons given (else 1)", args =>
                RunFunction(shell, Numbers.ParseUInt(Shell.Arg(args, 0, functionUsage)), args.Skip(1).Select(int.Parse).ToList()));

            const string errorsUsage = "errors | errors save|load <file>";
            shell.Register("errors", errorsUsage, "the system's error history; save: as one history message; load: a system error file", args =>
            {
                var handler = new X1ExceptionHandlerIO();
                handler.OnReadError += (code, name) => shell.Output.WriteLine("Error file {0}: read error {1} ({2})", name, code, ReadErrorText(code));
                if (args.Length > 0 && args[0] == "load")
                {
                    PrintErrors(shell.Output, handler.ReadX1ExceptionFromFile(Shell.Arg(args, 1, errorsUsage)));
                    return;
                }
                SystemModel system = shell.RequireSystem();
                string path = shell.RequireGobex().ReadGobexString(ErrorDataPathGuid);
                List<Exception> exceptions = handler.GetExceptionData(shell.RequireGobex().ReadFileAsync(path, null, false).Result, path);
                if (args.Length == 0)
                {
                    PrintErrors(shell.Output, exceptions);
                }
                else if (args[0] == "save")
                {
                    string file = Shell.Arg(args, 1, errorsUsage);
                    if (File.Exists(file)) throw new IOException(string.Format("{0} exists; the history is only written to a new file.", file));
                    var history = new ExceptionHistory();
                    history.exception.AddRange(exceptions);
                    handler.WriteX1ExceptionToFile(file, history);
                    Startup.Info("Saved {0} errors to {1}", exceptions.Count, file);
                }
                else throw new ArgumentException("Usage: " + errorsUsage);
            });

            const string clockUsage = "clock <yyyy-mm-dd> [hh:mm:ss]";
            shell.Register("clock", clockUsage, "clock encoding: days since 1984-01-01, ms of the day", args =>
            {
                DateTime date = DateTime.ParseExact(Shell.Arg(args, 0, clockUsage), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                TimeSpan time = args.Length > 1 ? TimeSpan.Parse(args[1], CultureInfo.InvariantCulture) : TimeSpan.Zero;
                if (time < TimeSpan.Zero || time.TotalDays >= 1) throw new ArgumentException("Not a time of the day (00:00:00 .. 23:59:59): " + args[1]);
                int days = DayTimeInfoProvider.NoOfDays(date);
                int milliseconds = DayTimeInfoProvider.GetTimeTotalMilliSeconds(time);
                shell.Output.WriteLine("date {0} = {1} days, time {2} = {3} ms; back: {4:yyyy-MM-dd} {5}", date.ToString("yyyy-MM-dd"), days, time, milliseconds,
                    DayTimeInfoProvider.NoOfDaysToDayTime(days), DayTimeInfoProvider.TotalMillisecondsToTimeSpan(milliseconds));
            });
        }

        /// <summary>
        /// The system's seat configuration with the parameter types of its meta store; the
        /// configuration reads the system's model as the current container.
        /// </summary>
        public static SeatConfig ReadSeatConfig(SystemModel system, IGobexHandler gobex)
        {
            SeatConfig config = Read<SeatConfig>(gobex, Guids.GUID_PS_SEAT_CONFIGURATION);
            XpaDataContainerBase.SetCurrent(new XpaDataContainerBase { Modelroot = system.Root, MetaStore = system.MetaStore, TextContainer = system.Texts });
            MetaTypeFactory.Instance.Reset();
            config.InitializeDataModel(system.MetaStore, system.Texts);
            return config;
        }

        private static T Read<T>(IGobexHandler gobex, Guids guid)
        {
            byte[] data = gobex.ReadByteArrayFromSystem((uint)guid);
            if (data == null) throw new InvalidDataException(string.Format("The system has no {0}.", guid));
            return Serializer.Deserialize<T>(new MemoryStream(data));
        }

        private static void ShowSeat(TextWriter output, SeatConfig config)
        {
            foreach (Actuator actuator in config.actuators)
            {
                var data = new ActuatorData(actuator, config);
                output.WriteLine("Actuator {0} {1}: cut-out current {2}, resistance {3}, inverted {4}, analog feedback {5}, no end switch {6}",
                    actuator.logicalActuatorId, data.ActuatorTypeId, data.CutOutCurrent.ActualValue, data.Resistance.ActualValue, data.Inverted, data.AnalogFeedback, data.NoEndSwitch);
            }
            foreach (BasicSeatFunction function in config.basicFunctions)
            {
                var data = new BasicFunctionsData { BasicFunctionModel = function };
                output.WriteLine("Function {0} on {1}: acceleration {2}, deceleration {3}, max speed {4}, timeout {5}",
                    data.Type, data.ActuatorName, data.Acceleration.ActualValue, data.Deceleration.ActualValue, data.MaxSpeed.ActualValue, data.Timeout.ActualValue);
            }
            for (int i = 0; i < config.restrictions.Count; i++)
            {
                ShowRestriction(output, config, config.restrictions[i], i + 1);
            }
        }

        private static void ShowRestriction(TextWriter output, SeatConfig config, Restriction restriction, int number)
        {
            output.WriteLine("Restriction {0} when {1}", number, string.Join(" and ", restriction.conditions.Select(condition => Describe(config, condition))));
            if (restriction.seatFunctionRestriction != null)
            {
                var data = new SeatFunctionRestrictionData(restriction.seatFunctionRestriction, config, false);
                output.WriteLine("  seat function {0}: restriction {1}", data.AvailableSeatFunctionIds.Values.ElementAtOrDefault((int)data.FunctionId), Named(data.RestrictionType));
            }
            if (restriction.actuatorRestriction != null)
            {
                var data = new ActuatorRestrictionData(restriction.actuatorRestriction, false);
                output.WriteLine("  actuator {0}: restriction {1}", Named(data.ActuatorId), Named(data.Restriction));
            }
            if (restriction.driveRestriction != null)
            {
                var data = new DriveRestrictionData(restriction.driveRestriction, config, false);
                output.WriteLine("  drive: chair drive limit {0}, {1}drive limit {2}, indication {3}", Named(data.ChairDriveLimit),
                    restriction.driveRestriction.DriveLimitIsLegacy ? "legacy " : string.Empty, data.DriveLimit.ActualValue, Named(data.DisplayIndication));
            }
            if (restriction.memorySeatingRestriction != null)
            {
                var data = new MemorySeatingRestrictionData(restriction.memorySeatingRestriction, false);
                output.WriteLine("  memory seating: restriction {0}, memory function {1}", Named(data.RestrictionType), Named(data.MemoryFunctionId));
            }
            if (restriction.polarityDefinitionRestriction != null)
            {
                output.WriteLine("  polarity definition");
            }
        }

        /// <summary>
        /// An enum value with its name, when its type gives one.
        /// </summary>
        private static string Named(X1SeatTypeEnum value)
        {
            return value.EnumParamTypeRef == null ? value.ActualValue.ToString() : string.Format("{0} ({1})", value.ActualSelection, value.ActualValue);
        }

        private static string Describe(SeatConfig config, Condition condition)
        {
            if (condition.actuatorAngle != null)
            {
                return string.Format("actuator {0} angle {1} (condition {2})", ActuatorName(config, condition.actuatorAngle.actuatorId), condition.actuatorAngle.angle, condition.actuatorAngle.tresholdCondition);
            }
            if (condition.actuatorPosition != null)
            {
                return string.Format("actuator {0} position {1} (condition {2})", ActuatorName(config, condition.actuatorPosition.actuatorId), condition.actuatorPosition.position, condition.actuatorPosition.tresholdCondition);
            }
            if (condition.inclinationSensorAngle != null)
            {
                Dependencies.InclinationSensorIds.TryGetValue(condition.inclinationSensorAngle.assignedlogicalInclinationSensorId, out string sensor);
                return string.Format("inclination sensor {0} angle {1} (condition {2})", sensor, condition.inclinationSensorAngle.angle, condition.inclinationSensorAngle.tresholdCondition);
            }
            if (condition.endSwitch != null)
            {
                SeatConfig.GetEndSwitchIds().TryGetValue(condition.endSwitch.assignedlogicalEndSwitchId, out string endSwitch);
                return "end switch " + endSwitch;
            }
            return "always";
        }

        private static string ActuatorName(SeatConfig config, uint actuatorId)
        {
            config.AvailableActuatorsIds.TryGetValue(actuatorId, out string name);
            return name ?? actuatorId.ToString();
        }

        /// <summary>
        /// Changes one setting of the restriction through its restriction data class.
        /// </summary>
        private static void Set(SeatConfig config, Restriction restriction, string setting, string value)
        {
            switch (setting)
            {
                case "function":
                    var function = new SeatFunctionRestrictionData(Need(restriction.seatFunctionRestriction, setting), config, false);
                    int index = function.AvailableSeatFunctionIds.Values.ToList().IndexOf(value);
                    function.FunctionId = index >= 0 ? (uint)index : Numbers.ParseUInt(value);
                    break;
                case "functionrestriction":
                    SetEnum(new SeatFunctionRestrictionData(Need(restriction.seatFunctionRestriction, setting), config, false).RestrictionType, value);
                    break;
                case "actuator":
                    SetEnum(new ActuatorRestrictionData(Need(restriction.actuatorRestriction, setting), false).ActuatorId, value);
                    break;
                case "actuatorrestriction":
                    SetEnum(new ActuatorRestrictionData(Need(restriction.actuatorRestriction, setting), false).Restriction, value);
                    break;
                case "chairdrivelimit":
                    SetEnum(new DriveRestrictionData(Need(restriction.driveRestriction, setting), config, false).ChairDriveLimit, value);
                    break;
                case "drivelimit":
                    new DriveRestrictionData(Need(restriction.driveRestriction, setting), config, false).DriveLimit.ActualValue = int.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "indication":
                    SetEnum(new DriveRestrictionData(Need(restriction.driveRestriction, setting), config, false).DisplayIndication, value);
                    break;
                case "memoryrestriction":
                    SetEnum(new MemorySeatingRestrictionData(Need(restriction.memorySeatingRestriction, setting), false).RestrictionType, value);
                    break;
                case "memoryfunction":
                    SetEnum(new MemorySeatingRestrictionData(Need(restriction.memorySeatingRestriction, setting), false).MemoryFunctionId, value);
                    break;
                default:
                    throw new ArgumentException("Unknown setting " + setting);
            }
        }

        private static T Need<T>(T part, string setting) where T : class
        {
            return part ?? throw new ArgumentException(string.Format("The restriction has no {0}.", setting));
        }

        /// <summary>
        /// A number sets the value; a name selects the entry of the type's list with that name.
        /// </summary>
        private static void SetEnum(X1SeatTypeEnum target, string value)
        {
            if (uint.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out uint number)) target.ActualValue = number;
            else target.ActualSelection = value;
        }

        /// <summary>
        /// Runs the function's steps from the first one: each step is entered through the executor
        /// (values read, step marker written, system state set); a button press writes the step's
        /// adjusted parameters and leads to the next step, until a step without next steps.
        /// </summary>
        private static void RunFunction(Shell shell, uint id, List<int> buttons)
        {
            SystemModel system = shell.RequireSystem();
            if (!FilePreloadContentProvider.DoDeserializeSystemFunctionsToDataModel(out SystemFunctionData functions) || functions == null)
            {
                throw new InvalidDataException("The system functions file could not be read.");
            }
            functions.ResolveReferences(system.Root, system.Monitors);
            SystemFunctionStep step = functions.steps.FirstOrDefault(item => item.Guid == id) ?? throw new ArgumentException(string.Format("No system function step 0x{0:X8}.", id));
            using (var executor = new ObvonoFunctionExecutor())
            {
                var access = new SystemAccess(shell.RequireGobex(), shell.RequireCan().Sdo.LogicalMaster.Session);
                executor.SetCommInterface(access);
                executor.CurrentStep = step;
                executor.TriggerStepChange(step, null, 0).Wait();
                ShowStep(shell.Output, access, step);
                while (step.NextStep1GuidRef != 0 || step.NextStep2GuidRef != 0)
                {
                    int button = buttons.Count > 0 ? buttons[0] : 1;
                    if (buttons.Count > 0) buttons.RemoveAt(0);
                    uint nextGuid = button == 2 ? step.NextStep2GuidRef : step.NextStep1GuidRef;
                    SystemFunctionStep next = functions.steps.FirstOrDefault(item => item.Guid == nextGuid) ?? throw new InvalidDataException(string.Format("Button {0} of step 0x{1:X8} leads to no step.", button, step.Guid));
                    var change = new TaskCompletionSource<Task>();
                    SystemFunctionStep old = step;
                    EventHandler<int> triggered = (sender, pressed) => change.SetResult(executor.TriggerStepChange(next, old, pressed));
                    step.Triggered += triggered;
                    if (button == 2) executor.TriggerStep2();
                    else executor.TriggerStep1();
                    change.Task.Result.Wait();
                    step.Triggered -= triggered;
                    shell.Output.WriteLine("Button {0}", button);
                    executor.CurrentStep = step = next;
                    ShowStep(shell.Output, access, step);
                }
            }
            Startup.Info("System function 0x{0:X8} done", id);
        }

        /// <summary>
        /// The step with the values read on entering it and its monitors read once.
        /// </summary>
        private static void ShowStep(TextWriter output, ISystemAccess access, SystemFunctionStep step)
        {
            access.GetMonitorValues(step.MonitorsReferencesList).Wait();
            output.WriteLine("Step 0x{0:X8} (state {1}, access mode {2}){3}", step.Guid, step.StepState, step.AccessMode, step.IsLastStep ? ", last" : string.Empty);
            foreach (BaseParameter parameter in step.ParameterAdjustRefList)
            {
                output.WriteLine("  adjust 0x{0:X8} {1} = {2}", parameter.Guid, parameter.ActLangDisplayName, parameter.ActualValue);
            }
            foreach (BaseParameter parameter in step.ParameterValueRefList)
            {
                output.WriteLine("  value 0x{0:X8} {1} = {2}", parameter.Guid, parameter.ActLangDisplayName, parameter.ActualValue);
            }
            foreach (BaseMonitorValue monitor in step.MonitorsReferencesList)
            {
                output.WriteLine("  monitor 0x{0:X8} {1} = {2}", monitor.Guid, monitor.ActLangDisplayName, monitor.ActualValue);
            }
        }

        private static void PrintErrors(TextWriter output, List<Exception> exceptions)
        {
            output.Write(X1FormatException.PrintTitle());
            foreach (Exception exception in exceptions)
            {
                output.WriteLine(X1FormatException.PrintException(exception));
            }
        }

        private static string ReadErrorText(int code)
        {
            switch (code)
            {
                case X1ErrorMessageHandler.ERROR_DESERIALIZE: return "entry not readable";
                case X1ErrorMessageHandler.ERROR_FILEMAGIC: return "not a record of an error file";
                case X1ErrorMessageHandler.ERROR_MAGIC_NUMBER: return "entry without the magic number";
                default: return "unknown";
            }
        }
    }
}
