/*
 * Registers the shell commands that work on the connected system's data: seat, export, battery,
 * function, errors and clock, after MioCommands' own. The seat configuration is read from the
 * system on every seat command, changed in memory through its data classes and written back whole
 * by WriteSeatConfig. Configurations are fetched by Read<T>, which either runs a CAN access job
 * and blocks in Completed until its callback fires, or reads the byte array under the GUID, then
 * deserializes the bytes as protobuf. RunFunction walks a guided system function step by step: it
 * presses the given buttons through the executor and waits on each step's Triggered event before
 * entering the next step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using belviVel;
using jalvetia.ex1.logicalMaster.errorHandling;
using jalvetia.systemfunctions;
using jalvetia_ex1_bbc_battery_statistic;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Branding;
using Jalvetia.Obvono.Core.Comm;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration.MountingData;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.ExceptionHandler;
using Jalvetia.Obvono.Core.Logic.MetaExport;
using Jalvetia.Obvono.Core.Logic.SystemFunctions;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;
using prineNia;
using ProtoBuf;
using Exception = jalvetia.ex1.logicalMaster.errorHandling.Exception;

namespace Obvono.App
{
    /// <summary>
    /// The seat configuration and its restrictions, the exports, the guided system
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
            MioCommands.Register(shell);
            const string seatUsage = "seat [set <n> <setting> <value>] | seat mounting [actuator|endswitch|sensor <name> <module> [<output|input>]]";
            shell.Register("seat", seatUsage, "seat configuration; set changes restriction n: function, functionrestriction, actuator, actuatorrestriction, chairdrivelimit, drivelimit, indication, memoryrestriction, memoryfunction; mounting shows the module bindings and changes one", args =>
            {
                SystemModel system = shell.RequireSystem();
                // Read afresh on every call, so a change works on the system's current
                // configuration, and a write that fails leaves only this local copy changed.
                SeatConfig config = ReadSeatConfig(system, shell.RequireGobex());
                if (args.Length == 0)
                {
                    ShowSeat(shell.Output, config);
                    return;
                }
                if (args[0] == "mounting")
                {
                    Mounting(shell, config, args.Skip(1).ToArray());
                    return;
                }
                if (args[0] != "set") throw new ArgumentException("Usage: " + seatUsage);
                string restrictionNumber = Shell.Arg(args, 1, seatUsage);
                // Restrictions are numbered from 1 in their configuration order: with 3
                // restrictions, "seat set 3 ..." takes index 2, while 0, 4 or "-1" (parsed because
                // of AllowLeadingSign) are refused.
                if (!int.TryParse(restrictionNumber, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int number) || number < 1 || number > config.restrictions.Count)
                {
                    throw new ArgumentException(string.Format("No restriction {0}; the configuration has {1}.", restrictionNumber, config.restrictions.Count));
                }
                Restriction restriction = config.restrictions[number - 1];
                // Set only changes the in-memory configuration; the write that follows sends the
                // whole configuration, and the restriction is shown again afterwards with its new
                // values.
                Set(config, restriction, Shell.Arg(args, 2, seatUsage), Shell.Arg(args, 3, seatUsage));
                WriteSeatConfig(shell.RequireGobex(), config);
                ShowRestriction(shell.Output, config, new InclinationConditionRestrictionData(restriction, config, false), number);
            });

            const string exportUsage = "export <kind> [<guid>] <file>";
            shell.Register("export", exportUsage, "kind seat, mio, battery, ir: the system's seat configuration, MIO mapping, battery statistics, IR configuration; string <guid>: a string parameter", args =>
            {
                SystemModel system = shell.RequireSystem();
                string kind = Shell.Arg(args, 0, exportUsage);
                // The string kind takes a GUID as its second argument, which moves the file to the
                // third.
                string file = Shell.Arg(args, kind == "string" ? 2 : 1, exportUsage);
                MemoryStream stream;
                switch (kind)
                {
                    case "seat":
                        SeatExporter.SerializeSeatConfig(ReadSeatConfig(system, shell.RequireGobex()), out stream);
                        break;
                    case "mio":
                        MioMappingExporter.SerializeMioMapping(ReadMioMapping(shell.RequireGobex()), out stream);
                        break;
                    case "battery":
                        // Battery statistics come over CAN when the gobex handler offers CAN
                        // access, otherwise as the byte array under their GUID.
                        BatteryStatisticDataExporter.SerializeBatteryStatisticData(Read<BatteryStatisticData>(shell.RequireGobex(), Guids.GUID_PS_BATTERY_STATISTIC, (can, completed) => can.BatteryStatisticsRead(completed, null)), out stream);
                        break;
                    case "ir":
                        // No CAN reader is given for the IR configuration, so it is always read as
                        // the byte array under its GUID.
                        InfraredExporter.SerializeIrMenuConfig(Read<IRConfiguration>(shell.RequireGobex(), Guids.GUID_PS_IR_CONFIGURATION), out stream);
                        break;
                    case "string":
                        uint guid = Numbers.ParseUInt(args[1]);
                        if (!(system.Root.GetParameterRef(guid) is StringParameter parameter)) throw new ArgumentException(string.Format("No string parameter 0x{0:X8}.", guid));
                        // The parameter gets the system's current string before export; a null
                        // read ends the command with an IOException.
                        parameter.ActualValue = shell.RequireGobex().ReadGobexString(guid) ?? throw new IOException(string.Format("Couldn't read 0x{0:X8}", guid));
                        StringParameterExporter.SerializeStringParameter(parameter, out stream);
                        break;
                    default:
                        throw new ArgumentException("Usage: " + exportUsage);
                }
                // A null stream is taken as the exporter's failure, and then no file is written.
                if (stream == null) throw new InvalidDataException("The " + kind + " export failed (see the trace log).");
                File.WriteAllBytes(file, stream.ToArray());
                Startup.Info("Exported {0}: {1} bytes to {2}", kind, stream.Length, file);
            });

            const string batteryUsage = "battery reset";
            shell.Register("battery", batteryUsage, "resets the system's battery statistics", args =>
            {
                if (Shell.Arg(args, 0, batteryUsage) != "reset") throw new ArgumentException("Usage: " + batteryUsage);
                // The reset writes a new, empty BatteryStatisticData and blocks until the system
                // answers; any answer but Successful is an error.
                SystemWritingResponse response = shell.RequireGobex().DoResetBatteryStatisticConfigAsync(new BatteryStatisticData()).GetAwaiter().GetResult();
                if (response != SystemWritingResponse.Successful) throw new IOException("The battery statistics could not be reset: " + response);
                Startup.Info("Battery statistics reset");
            });

            const string functionUsage = "function <id> [1|2 ...]";
            shell.Register("function", functionUsage, "runs guided system function <id>, pressing the buttons given (else 1)", args =>
                RunFunction(shell, Numbers.ParseUInt(Shell.Arg(args, 0, functionUsage)), args.Skip(1).Select(button => button == "1" || button == "2" ? int.Parse(button) : throw new ArgumentException("Usage: " + functionUsage)).ToList()));

            const string errorsUsage = "errors | errors save|load <file>";
            shell.Register("errors", errorsUsage, "the system's error history; save: as one history message; load: a system error file", args =>
            {
                X1ExceptionHandlerIO handler = ErrorHandler(shell);
                // Loading a file only parses a local error file, so it needs neither the system
                // model nor the connection.
                if (args.Length > 0 && args[0] == "load")
                {
                    PrintErrors(shell.Output, handler.ReadX1ExceptionFromFile(Shell.Arg(args, 1, errorsUsage)));
                    return;
                }
                SystemModel system = shell.RequireSystem();
                // The history is read from the system before the subcommand is checked, so even an
                // unknown subcommand reads it first.
                List<Exception> exceptions = ReadErrors(shell.RequireGobex(), handler);
                if (args.Length == 0)
                {
                    PrintErrors(shell.Output, exceptions);
                }
                else if (args[0] == "save")
                {
                    string file = Shell.Arg(args, 1, errorsUsage);
                    // An existing file is refused. After writing, the file's existence is the only
                    // success check, because the write call returns nothing here.
                    if (File.Exists(file)) throw new IOException(string.Format("{0} exists; the history is only written to a new file.", file));
                    var history = new ExceptionHistory();
                    history.exception.AddRange(exceptions);
                    handler.WriteX1ExceptionToFile(file, history);
                    if (!File.Exists(file)) throw new IOException(string.Format("The history could not be written to {0} (see the trace log).", file));
                    Startup.Info("Saved {0} errors to {1}", exceptions.Count, file);
                }
                else throw new ArgumentException("Usage: " + errorsUsage);
            });

            const string clockUsage = "clock <yyyy-mm-dd> [hh:mm:ss]";
            shell.Register("clock", clockUsage, "clock encoding: days since 1984-01-01, ms of the day", args =>
            {
                DateTime date = DateTime.ParseExact(Shell.Arg(args, 0, clockUsage), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // The time is optional and defaults to midnight; "1.02:00:00" parses as more than
                // a day and is refused by the range check.
                TimeSpan time = args.Length > 1 ? TimeSpan.Parse(args[1], CultureInfo.InvariantCulture) : TimeSpan.Zero;
                if (time < TimeSpan.Zero || time.TotalDays >= 1) throw new ArgumentException("Not a time of the day (00:00:00 .. 23:59:59): " + args[1]);
                // The day count and milliseconds are converted back as well, so the output shows
                // that the encoding round-trips.
                int days = DayTimeInfoProvider.NoOfDays(date);
                int milliseconds = DayTimeInfoProvider.GetTimeTotalMilliSeconds(time);
                shell.Output.WriteLine("date {0} = {1} days, time {2} = {3} ms; back: {4:yyyy-MM-dd} {5}", date.ToString("yyyy-MM-dd"), days, time, milliseconds,
                    DayTimeInfoProvider.NoOfDaysToDayTime(days), DayTimeInfoProvider.TotalMillisecondsToTimeSpan(milliseconds));
            });
        }

        /// <summary>
        /// The system's error history: the file whose path the logical master gives, read by the
        /// handler; a path to no file is refused with the reason.
        /// </summary>
        public static List<Exception> ReadErrors(IGobexHandler gobex, X1ExceptionHandlerIO handler)
        {
            // The path comes from the logical master under ErrorDataPathGuid. The existence check
            // and the read both block on their tasks, and the file's bytes go to the handler
            // together with that path.
            string path = gobex.ReadGobexString(ErrorDataPathGuid);
            if (!gobex.IsFileExisting(path).Result) throw new FileNotFoundException(string.Format("The system's error history file {0} does not exist.", path));
            return handler.GetExceptionData(gobex.ReadFileAsync(path, null, false).Result, path);
        }

        /// <summary>
        /// The system's seat configuration with the parameter types of its meta store; the
        /// configuration reads the system's model as the current container.
        /// </summary>
        public static SeatConfig ReadSeatConfig(SystemModel system, IGobexHandler gobex)
        {
            // The configuration is fetched over CAN when possible, else under its GUID, and fails
            // with InvalidDataException when the system gives none.
            SeatConfig config = Read<SeatConfig>(gobex, Guids.GUID_PS_SEAT_CONFIGURATION, (can, completed) => can.DoReadSeatConfiguraition(completed, null));
            // The container and type factory are set up before InitializeDataModel, so the data
            // model is initialised with this system's root, meta store and texts.
            XpaDataContainerBase.SetCurrent(new XpaDataContainerBase { Modelroot = system.Root, MetaStore = system.MetaStore, TextContainer = system.Texts });
            MetaTypeFactory.Instance.Reset();
            config.InitializeDataModel(system.MetaStore, system.Texts);
            if (ObvonoInfrastructureProvider.SeatRestrictionAbstraction.IsMemorySeatingRestrictionSupported())
            {
                // Only memory seating restrictions that have neither memory function field set get
                // defaults, seeded with the type's default value or 0 when it has no type.
                foreach (MemorySeatingRestriction memory in config.restrictions.Select(item => item.memorySeatingRestriction)
                             .Where(item => item != null && !item.memoryFunctionGENSpecified && !item.memoryFunctionQX1Specified))
                {
                    ObvonoInfrastructureProvider.MemorySeatingAbstraction.SetDefaults(memory, memory.MemoryFunctionIdType?.DefaultValue ?? 0);
                }
            }
            return config;
        }

        /// <summary>
        /// Writes the whole seat configuration back (IGobexHandler.DoWriteSeatConfigValueAsync).
        /// </summary>
        public static void WriteSeatConfig(IGobexHandler gobex, SeatConfig config)
        {
            // Blocks until the system answers; any answer but Successful throws, and the
            // serialization afterwards only measures the size for the log.
            SystemWritingResponse response = gobex.DoWriteSeatConfigValueAsync(config).GetAwaiter().GetResult();
            if (response != SystemWritingResponse.Successful) throw new IOException("The seat configuration could not be written to the system: " + response);
            SeatExporter.SerializeSeatConfig(config, out MemoryStream stream);
            Startup.Info("Seat configuration written ({0} bytes)", stream.Length);
        }

        public static MappedIoConfig ReadMioMapping(IGobexHandler gobex)
        {
            return Read<MappedIoConfig>(gobex, Guids.GUID_PS_MIO_MAPPING, (can, completed) => can.MioMappingRead(completed, null));
        }

        /// <summary>
        /// A configuration of the logical master: over CAN through the CAN access member that reads
        /// it (canRead), else as the byte array under its GUID.
        /// </summary>
        private static T Read<T>(IGobexHandler gobex, Guids guid, Action<ICanAccess, RunWorkerCompletedEventHandler> canRead = null)
        {
            // The CAN path is taken only when the handler implements ICanAccess and a reader is
            // given; a cancelled job yields null and so ends in the exception below.
            byte[] data = gobex is ICanAccess can && canRead != null ? (byte[])Completed(completed => canRead(can, completed)) : gobex.ReadByteArrayFromSystem((uint)guid);
            if (data == null) throw new InvalidDataException(string.Format("The system has no {0}.", guid));
            return Serializer.Deserialize<T>(new MemoryStream(data));
        }

        /// <summary>
        /// The module bindings of the actuators, end switches and inclination sensors of the
        /// configuration (HardwareAssignmentData, completed by Update); a change sets one binding's
        /// module (and output or input) and writes the configuration back.
        /// </summary>
        private static void Mounting(Shell shell, SeatConfig config, string[] args)
        {
            const string usage = "seat mounting [actuator|endswitch|sensor <name> <module> [<output|input>]]";
            // A configuration without an assignment is edited on a new, empty HardwareAssignment,
            // and Update fills the binding lists from the configuration.
            var hardware = new HardwareAssignmentData(config, config.hardwareAssignment ?? new HardwareAssignment());
            hardware.Update(config);
            if (args.Length > 0)
            {
                // Any change needs the binding name and module; the refusal lists the module names
                // that are not empty.
                string name = Shell.Arg(args, 1, usage), module = Shell.Arg(args, 2, usage);
                if (!SeatConfig.ModuleNames.ContainsKey(module)) throw new ArgumentException(string.Format("No module {0} [{1}].", module, string.Join(", ", SeatConfig.ModuleNames.Keys.Where(key => key.Length > 0))));
                switch (args[0])
                {
                    case "actuator":
                        ActuatorBindingData actuator = Binding(hardware.ActuatorBindings, binding => binding.ActuatorId, name);
                        actuator.Module = module;
                        // The output is optional and must be one of the actuator's BbcIds; the end
                        // switch's input below is checked the same way against its physical end
                        // switches.
                        if (args.Length > 3) actuator.BbcId = Choice(actuator.BbcIds, args[3], "output");
                        break;
                    case "endswitch":
                        EndSwitchBindingData endSwitch = Binding(hardware.EndSwitchBindings, binding => binding.LogicalEndSwitch, name);
                        endSwitch.Module = module;
                        if (args.Length > 3) endSwitch.PhysicalEndSwitch = Choice(endSwitch.PhysicalEndSwitches, args[3], "input");
                        break;
                    case "sensor":
                        Binding(hardware.MountingBindings, binding => binding.InclinationSensor, name).Module = module;
                        break;
                    default:
                        throw new ArgumentException("Usage: " + usage);
                }
                // UpdateModules is called after the binding is changed, and its model is then
                // assigned back into the configuration so that the write carries it, also when the
                // configuration had no assignment before.
                hardware.UpdateModules();
                config.hardwareAssignment = hardware.HwAssignmentModel;
                WriteSeatConfig(shell.RequireGobex(), config);
            }
            // The listing runs after any change, so it shows the bindings as written.
            foreach (ActuatorBindingData binding in hardware.ActuatorBindings)
            {
                shell.Output.WriteLine("Actuator {0}: module {1}, output {2}", binding.ActuatorId, Text(binding.Module), Text(binding.BbcId));
            }
            foreach (EndSwitchBindingData binding in hardware.EndSwitchBindings)
            {
                shell.Output.WriteLine("End switch {0}: module {1}, input {2}", binding.LogicalEndSwitch, Text(binding.Module), Text(binding.PhysicalEndSwitch));
            }
            foreach (MountingViewData binding in hardware.MountingBindings)
            {
                shell.Output.WriteLine("Inclination sensor {0}: module {1}", binding.InclinationSensor, Text(binding.Module));
            }
        }

        /// <summary>
        /// Matches names exactly, case included, and takes the first match; the refusal lists the
        /// names of all bindings.
        /// </summary>
        private static T Binding<T>(IEnumerable<T> bindings, Func<T, string> name, string wanted)
        {
            return bindings.FirstOrDefault(binding => name(binding) == wanted)
                ?? throw new ArgumentException(string.Format("No binding {0} [{1}].", wanted, string.Join(", ", bindings.Select(name))));
        }

        private static string Choice(List<string> choices, string value, string kind)
        {
            // The value must equal one choice exactly; the refusal lists the choices trimmed,
            // leaving out those that are blank.
            return choices.Contains(value) ? value : throw new ArgumentException(string.Format("No {0} {1} on this module [{2}].", kind, value, string.Join(", ", choices.Select(choice => choice.Trim()).Where(choice => choice.Length > 0))));
        }

        private static string Text(string value) => string.IsNullOrWhiteSpace(value) ? "-" : value;

        /// <summary>
        /// Starts a CAN access job and waits for its result; null when it was cancelled.
        /// </summary>
        private static object Completed(Action<RunWorkerCompletedEventHandler> start)
        {
            // The job's callback completes the task: an error is rethrown to the caller by
            // GetResult, a cancelled job gives null and otherwise its result is returned. The
            // caller blocks until the callback runs.
            var done = new TaskCompletionSource<object>();
            start((sender, args) =>
            {
                if (args.Error != null) done.SetException(args.Error);
                else done.SetResult(args.Cancelled ? null : args.Result);
            });
            return done.Task.GetAwaiter().GetResult();
        }

        private static void ShowSeat(TextWriter output, SeatConfig config)
        {
            ISeatRestrictionBranding brand = ObvonoInfrastructureProvider.SeatRestrictionAbstraction;
            output.WriteLine("Brand supports: memory seating {0}, drive condition {1}, unreliable angle {2}, polarity definition {3}", YesNo(brand.IsMemorySeatingRestrictionSupported()),
                YesNo(brand.IsDriveConditionSupported()), YesNo(brand.IsUnreliableAngleSupported()), YesNo(brand.IsPolarityDefinitionRestrictionSupported()));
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
            // in the dealer view's order: by the actuator or seat function restricted
            foreach (InclinationConditionRestrictionData data in config.restrictions.Select(restriction => new InclinationConditionRestrictionData(restriction, config, false))
                         .OrderBy(data => data, Comparer<IInclinationConditionRestrictionData>.Create(DealerViewTools.OrderActuatorMovementTable)))
            {
                ShowRestriction(output, config, data, config.restrictions.IndexOf(data.RestrictionModel) + 1);
            }
            bool updateEnabled = BrandingFactory.CreateProcessManager().Process.IsSeatPresetUpdateEnabled();
            // Presets count as none when there is no preload content or its deserialization fails.
            if (FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.SEAT_PRESET_KEY)?.Content == null
                || !FilePreloadContentProvider.DoDeserializeSeatPresetsToDataModel(out SeatPresetStore presets, out uint updateNo))
            {
                output.WriteLine("Seat presets: none (preset update {0})", updateEnabled ? "enabled" : "not enabled");
                return;
            }
            output.WriteLine("Seat presets: {0} ({1}, update {2}; preset update {3})", presets.Presets.Count, presets.magic, updateNo, updateEnabled ? "enabled" : "not enabled");
            for (int i = 0; i < presets.Presets.Count; i++)
            {
                output.WriteLine("  preset {0}: {1} bytes", i + 1, presets.Presets[i].Length);
            }
        }

        private static void ShowRestriction(TextWriter output, SeatConfig config, InclinationConditionRestrictionData data, int number)
        {
            Restriction restriction = data.RestrictionModel;
            // Conditions are joined with "and"; a restriction without conditions prints nothing
            // after "when".
            output.WriteLine("Restriction {0}{1} when {2}", number, LimitationText(config, restriction), string.Join(" and ", restriction.conditions.Select(condition => Describe(config, condition))));
            if (data.FunctionRestriction != null)
            {
                // FunctionId is a position in AvailableSeatFunctionIds' values, the same one Set
                // writes for "function"; a position out of range prints empty.
                output.WriteLine("  seat function {0}: restriction {1}", data.FunctionRestriction.AvailableSeatFunctionIds.Values.ElementAtOrDefault((int)data.FunctionRestriction.FunctionId), Named(data.FunctionRestriction.RestrictionType));
            }
            if (data.ActuatorRestriction != null)
            {
                output.WriteLine("  actuator {0}: restriction {1}", Named(data.ActuatorRestriction.ActuatorId), Named(data.ActuatorRestriction.Restriction));
            }
            if (data.DriveRestriction != null)
            {
                output.WriteLine("  drive: chair drive limit {0}, {1}drive limit {2}, indication {3}", Named(data.DriveRestriction.ChairDriveLimit),
                    restriction.driveRestriction.DriveLimitIsLegacy ? "legacy " : string.Empty, data.DriveRestriction.DriveLimit.ActualValue, Named(data.DriveRestriction.DisplayIndication));
            }
            // Memory seating and polarity definition are shown only when the brand supports them,
            // even if the restriction has them.
            if (restriction.memorySeatingRestriction != null && ObvonoInfrastructureProvider.SeatRestrictionAbstraction.IsMemorySeatingRestrictionSupported())
            {
                var memory = new MemorySeatingRestrictionData(restriction.memorySeatingRestriction, false);
                output.WriteLine("  memory seating: restriction {0}, memory function {1}", Named(memory.RestrictionType), Named(memory.MemoryFunctionId));
            }
            if (restriction.polarityDefinitionRestriction != null && ObvonoInfrastructureProvider.SeatRestrictionAbstraction.IsPolarityDefinitionRestrictionSupported())
            {
                var polarity = new PolarityDefinitionRestrictionData(restriction.polarityDefinitionRestriction, false);
                output.WriteLine("  polarity definition{0}", polarity.IsFallback ? " (fallback)" : string.Empty);
            }
        }

        /// <summary>
        /// The dealer view's condition limitation text of the restriction (actuator, threshold,
        /// "when elevated"), from the condition data of its first angle, inclination and position
        /// conditions; empty when it has none.
        /// </summary>
        private static string LimitationText(SeatConfig config, Restriction restriction)
        {
            List<uint> actuators = config.AvailableActuatorsIds.Keys.ToList();
            // Only the first condition of each kind feeds the text; the others are left out of it.
            ActuatorAngle angle = restriction.conditions.Select(condition => condition.actuatorAngle).FirstOrDefault(item => item != null);
            InclinationSensorAngle inclination = restriction.conditions.Select(condition => condition.inclinationSensorAngle).FirstOrDefault(item => item != null);
            ActuatorPosition position = restriction.conditions.Select(condition => condition.actuatorPosition).FirstOrDefault(item => item != null);
            string text = DealerViewTools.CreateConditionLimitationText(angle == null ? null : new ActuatorAngleConditionData(angle, actuators),
                inclination == null ? null : new InclinationSensorConditionData(inclination, false), position == null ? null : new ActuatorPositionData(position, actuators), restriction.conditions);
            // Runs of spaces are collapsed and edges trimmed, e.g. "  above   40 " gives "above
            // 40"; empty text gives no parentheses.
            text = string.Join(" ", text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            return text.Length == 0 ? string.Empty : " (" + text + ")";
        }

        /// <summary>
        /// An enum value with its name, when its type gives one.
        /// </summary>
        private static string Named(X1SeatTypeEnum value)
        {
            return value.EnumParamTypeRef == null ? value.ActualValue.ToString() : string.Format("{0} ({1})", value.ActualSelection, value.ActualValue);
        }

        /// <summary>
        /// One condition with its values, read through its condition data class.
        /// </summary>
        private static string Describe(SeatConfig config, Condition condition)
        {
            // A condition is described by its first part present in the order angle, position,
            // inclination sensor, end switch; one with none of them reads "always".
            List<uint> actuators = config.AvailableActuatorsIds.Keys.ToList();
            if (condition.actuatorAngle != null)
            {
                var data = new ActuatorAngleConditionData(condition.actuatorAngle, actuators);
                return string.Format("actuator {0} angle {1} ({2})", ActuatorName(config, data.ActuatorAngleDataModel.actuatorId), data.ActuatorAngleDataModel.angle,
                    Threshold(data.TresholdConditionTexts, data.TresholdConditionId, data.ActuatorAngleDataModel.tresholdCondition));
            }
            if (condition.actuatorPosition != null)
            {
                var data = new ActuatorPositionData(condition.actuatorPosition, actuators);
                return string.Format("actuator {0} position {1} ({2})", ActuatorName(config, data.ActuatorPositionModel.actuatorId), data.ActuatorPositionType.ActualValue,
                    Threshold(data.TresholdConditionTexts, data.TresholdConditionId, data.ActuatorPositionModel.tresholdCondition));
            }
            if (condition.inclinationSensorAngle != null)
            {
                var data = new InclinationSensorConditionData(condition.inclinationSensorAngle, false);
                // The sensor id is taken as a position in the values of InclinationSensorIds; one
                // out of range prints empty.
                return string.Format("inclination sensor {0} angle {1} ({2})", Dependencies.InclinationSensorIds.Values.ElementAtOrDefault((int)data.InclinationSensorId),
                    data.InclinationSensorDataModel.angle, Threshold(data.TresholdConditionTexts, data.TresholdConditionId, data.InclinationSensorDataModel.tresholdCondition));
            }
            if (condition.endSwitch != null)
            {
                // An unknown end switch id leaves the name empty, giving just "end switch ".
                SeatConfig.GetEndSwitchIds().TryGetValue(condition.endSwitch.assignedlogicalEndSwitchId, out string endSwitch);
                return "end switch " + endSwitch;
            }
            return "always";
        }

        /// <summary>
        /// The threshold condition's text, or its number where its type gives no texts.
        /// </summary>
        private static string Threshold(string[] texts, uint index, uint value)
        {
            // An index past the texts falls back to the raw value: with two texts and index 2 it
            // gives "threshold <value>".
            return texts != null && index < texts.Length ? texts[index] : "threshold " + value;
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
                    // The value is a seat function name or its position: with names A, B, C, "B"
                    // gives 1 and "2" gives 2, while "5", "-1" or an unknown name is refused with
                    // the list.
                    int position = function.AvailableSeatFunctionIds.Values.ToList().IndexOf(value);
                    if (position < 0 && !int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out position)) position = -1;
                    if (position < 0 || position >= function.AvailableSeatFunctionIds.Count) throw new ArgumentException(string.Format("No seat function {0} [{1}].", value, string.Join(", ", function.AvailableSeatFunctionIds.Values)));
                    function.FunctionId = (uint)position;
                    break;
                case "functionrestriction":
                    SetEnum(setting, new SeatFunctionRestrictionData(Need(restriction.seatFunctionRestriction, setting), config, false).RestrictionType, value);
                    break;
                case "actuator":
                    SetEnum(setting, new ActuatorRestrictionData(Need(restriction.actuatorRestriction, setting), false).ActuatorId, value);
                    break;
                case "actuatorrestriction":
                    SetEnum(setting, new ActuatorRestrictionData(Need(restriction.actuatorRestriction, setting), false).Restriction, value);
                    break;
                case "chairdrivelimit":
                    SetEnum(setting, new DriveRestrictionData(Need(restriction.driveRestriction, setting), config, false).ChairDriveLimit, value);
                    break;
                case "drivelimit":
                    // the restriction keeps the limit unsigned, the type (if any) may limit it further
                    X1SeatTypeInt32 limit = new DriveRestrictionData(Need(restriction.driveRestriction, setting), config, false).DriveLimit;
                    // The lower bound never goes below 0, e.g. a type minimum of -10 still allows
                    // only 0 and up, up to the type's maximum.
                    int lowest = Math.Max(0, limit.Minimum);
                    if (!int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int number) || number < lowest || number > limit.Maximum) throw Refused(setting, lowest, limit.Maximum, value);
                    limit.ActualValue = number;
                    break;
                case "indication":
                    SetEnum(setting, new DriveRestrictionData(Need(restriction.driveRestriction, setting), config, false).DisplayIndication, value);
                    break;
                case "memoryrestriction":
                    SetEnum(setting, new MemorySeatingRestrictionData(NeedMemorySeating(restriction, setting), false).RestrictionType, value);
                    break;
                case "memoryfunction":
                    SetEnum(setting, new MemorySeatingRestrictionData(NeedMemorySeating(restriction, setting), false).MemoryFunctionId, value);
                    break;
                default:
                    throw new ArgumentException("Unknown setting " + setting);
            }
        }

        private static T Need<T>(T part, string setting) where T : class
        {
            return part ?? throw new ArgumentException(string.Format("The restriction has no {0}.", setting));
        }

        private static MemorySeatingRestriction NeedMemorySeating(Restriction restriction, string setting)
        {
            // The brand is checked before the restriction, so an unsupported brand is refused even
            // when the restriction has memory seating data.
            if (!ObvonoInfrastructureProvider.SeatRestrictionAbstraction.IsMemorySeatingRestrictionSupported()) throw new ArgumentException("The brand does not support memory seating.");
            return Need(restriction.memorySeatingRestriction, setting);
        }

        private static string YesNo(bool supported) => supported ? "yes" : "no";

        /// <summary>
        /// A number sets the value, when the type holds it; a name selects the entry of the type's
        /// list with that name. Without a type the setting takes any number of its field.
        /// </summary>
        private static void SetEnum(string setting, X1SeatTypeEnum target, string value)
        {
            // NumberStyles.None accepts only plain digits. A typed setting takes a number only if
            // its type has that value, or takes a name through SelectEntry; an untyped one takes
            // any uint but no name.
            bool isNumber = uint.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out uint number);
            if (!isNumber && target.EnumParamTypeRef == null) throw Refused(setting, 0, uint.MaxValue, value);
            if (!isNumber) SelectEntry(setting, target, value);
            else if (target.EnumParamTypeRef != null && !target.EnumParamTypeRef.EnumDispTypeRef.HasEnumType(number)) throw new ArgumentException(string.Format("{0}: the type holds no value {1} [{2}].", setting, number, string.Join(", ", target.EnumParamTypeRef.EnumDispTypeRef.DisplayNames)));
            else target.ActualValue = number;
        }

        private static void SelectEntry(string setting, X1SeatTypeEnum target, string value)
        {
            try
            {
                // The selection's own refusal is passed on with the setting's name in front.
                target.ActualSelection = value;
            }
            catch (ArgumentException refused)
            {
                throw new ArgumentException(setting + ": " + refused.Message);
            }
        }

        /// <summary>
        /// The refusal of a value that is no number of the setting's range (a setting without a
        /// type has no entry names).
        /// </summary>
        private static ArgumentException Refused(string setting, long lowest, long highest, string value)
        {
            return new ArgumentException(string.Format("{0} takes a number {1} .. {2}; {3} is none.", setting, lowest, highest, value));
        }

        /// <summary>
        /// Runs the function's steps from the first one: each step is entered through the executor
        /// (values read, step marker written, system state set); a button press writes the step's
        /// adjusted parameters and leads to the next step, until a step without next steps.
        /// </summary>
        private static void RunFunction(Shell shell, uint id, List<int> buttons)
        {
            SystemModel system = shell.RequireSystem();
            // The steps come from the preload's system functions file and are bound to the
            // system's parameters and monitors before any step is looked up.
            if (!FilePreloadContentProvider.DoDeserializeSystemFunctionsToDataModel(out SystemFunctionData functions) || functions == null)
            {
                throw new InvalidDataException("The system functions file could not be read.");
            }
            functions.ResolveReferences(system.Root, system.Monitors);
            SystemFunctionStep step = functions.steps.FirstOrDefault(item => item.Guid == id) ?? throw new ArgumentException(string.Format("No system function step 0x{0:X8}.", id));
            // Only a first step may be started: an id that some step leads to is refused with the
            // step it comes from.
            SystemFunctionStep before = functions.steps.FirstOrDefault(item => item.NextStep1GuidRef == id || item.NextStep2GuidRef == id);
            if (before != null) throw new ArgumentException(string.Format("0x{0:X8} is no system function: it is a step reached from step 0x{1:X8}.", id, before.Guid));
            using (var executor = new ObvonoFunctionExecutor())
            {
                // The executor gets the system's current state and the communication interface
                // before the first step is entered, with no previous step and no button.
                var access = new SystemAccess(shell.RequireGobex(), shell.RequireCan().Access);
                executor.InitialProgrammerState = access.ReadSystemState().Result;
                executor.SetCommInterface(access);
                executor.CurrentStep = step;
                executor.TriggerStepChange(step, null, 0).Wait();
                ShowStep(shell.Output, access, step);
                while (step.NextStep1GuidRef != 0 || step.NextStep2GuidRef != 0)
                {
                    // Buttons are used in the order given and 1 is pressed once they run out, e.g.
                    // given [2] the first press is 2 and all later ones are 1.
                    int button = buttons.Count > 0 ? buttons[0] : 1;
                    if (buttons.Count > 0) buttons.RemoveAt(0);
                    uint nextGuid = button == 2 ? step.NextStep2GuidRef : step.NextStep1GuidRef;
                    SystemFunctionStep next = functions.steps.FirstOrDefault(item => item.Guid == nextGuid) ?? throw new InvalidDataException(string.Format("Button {0} of step 0x{1:X8} leads to no step.", button, step.Guid));
                    // The step's Triggered handler starts the change to the next step and hands
                    // its task out. The loop waits first for the handler and then for that task,
                    // and unhooks it so the next press does not fire it again.
                    var change = new TaskCompletionSource<Task>();
                    SystemFunctionStep old = step;
                    EventHandler<int> triggered = (sender, pressed) => change.SetResult(executor.TriggerStepChange(next, old, pressed));
                    step.Triggered += triggered;
                    if (button == 2) executor.TriggerStep2();
                    else executor.TriggerStep1();
                    change.Task.Result.Wait();
                    step.Triggered -= triggered;
                    shell.Output.WriteLine("Button {0}", button);
                    // The loop ends on the first step that has neither next step.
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
            // The step's monitors are read before printing, so the listing shows current monitor
            // values.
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
                output.WriteLine("  monitor 0x{0:X8} {1} = {2}", monitor.Guid, monitor.ActLangDisplayName, ParameterCommands.MonitorText(monitor));
            }
        }

        /// <summary>
        /// The error file reader; a record it cannot read is told on the shell's output and ends the reading.
        /// </summary>
        public static X1ExceptionHandlerIO ErrorHandler(Shell shell)
        {
            var handler = new X1ExceptionHandlerIO();
            // Each read error is printed with its code's text from ReadErrorText.
            handler.OnReadError += (code, name) => shell.Output.WriteLine("Error file {0}: read error {1} ({2})", name, code, ReadErrorText(code));
            return handler;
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
                // Codes other than these three are printed as "unknown".
                case X1ErrorMessageHandler.ERROR_DESERIALIZE: return "entry not readable";
                case X1ErrorMessageHandler.ERROR_FILEMAGIC: return "not a record of an error file";
                case X1ErrorMessageHandler.ERROR_MAGIC_NUMBER: return "entry without the magic number";
                default: return "unknown";
            }
        }
    }
}
