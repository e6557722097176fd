// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the builder of the sample
// system's device files (stubs/sample-system), in the formats the program reads from a real system.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using belviVel;
using jalvetia.ex1.logicalMaster.errorHandling;
using jalvetia.systemfunctions;
using jalvetia.x1meta;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Mio;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00;
using prineNia;
using ProtoBuf;
using Exception = jalvetia.ex1.logicalMaster.errorHandling.Exception;

namespace Obvono.SampleSystemBuilder
{
    /// <summary>
    /// The sample system's seat data (next to SampleSystem): the seat enum types of its meta file,
    /// the byte arrays the logical master holds by GUID (seat configuration, MIO mapping, battery
    /// statistics, IR configuration), its error history file and its system functions file, and the
    /// Gobex values they need. For the simulated system the builder writes the byte arrays to the
    /// master's gobex/ folder and Files() to its files/ store; the paths and step markers stand in
    /// its node.ini.
    /// </summary>
    public static class SampleSeatSystem
    {
        public const string ErrorFilePath = "system/exceptions.bin";
        public const string SystemFunctionsPath = "system/sysfnct.pb";
        public const string SeatPresetsPath = "system/seatpresets.pb";

        // actuators (values of the BBC actuator type)
        public const uint Tilt = 1, Recline = 2, Elevate = 3;

        // seat functions (Dependencies.BasicSeatFunctionIds) and sensors, end switches
        public const uint SeatTilt = 2213609473, SeatRecline = 2213609476, SeatElevate = 2213609491, SeatBack = 2213609488;

        // the device type of the ESM module of the MIO switches and their mappings
        public const uint EsmModule = 2147549215;
        public const uint ReclineSensor = 2161246214, ElevateDownSwitch = 2226126850;

        // system function steps: a calibration in three steps
        public const uint Step1 = 0x80900001, Step2 = 0x80900002, Step3 = 0x80900003;

        /// <summary>
        /// The programmer access object of the logical master (0x2101 sub 1 command, sub 2 status).
        /// </summary>
        public static readonly string[] ProgrammerAccess = { "0x2101.1 = u32:0", "0x2101.2 = u32:6" };

        public static readonly Dictionary<uint, string> Texts = new Dictionary<uint, string>
        {
            { 0x83000100, "Chair drive limit" }, { 0x83000101, "Normal" }, { 0x83000102, "I-level 4 speeds" }, { 0x83000103, "4 levels" }, { 0x83000104, "5 levels" },
            { 0x83000110, "Actuator" }, { 0x83000111, "Tilt" }, { 0x83000112, "Recline" }, { 0x83000113, "Elevate" },
            { 0x83000120, "Memory function" }, { 0x83000121, "None" }, { 0x83000122, "Memory 1" }, { 0x83000123, "Memory 2" },
            { 0x83000130, "Indication" }, { 0x83000131, "No indication" }, { 0x83000132, "Slow drive" }, { 0x83000133, "Drive inhibit" }
        };

        /// <summary>
        /// Adds the enum types the seat configuration looks up by feature (Pride GUIDs, which the
        /// generic brand finds as its backup GUIDs).
        /// </summary>
        public static void AddMetaTypes(X1MetaStore store)
        {
            AddEnum(store, Guids.Var_ChairDriveLimit, 0x80500100, 0x83000100, new uint[] { 0, 1, 2, 3 }, 0);
            AddEnum(store, Guids.Par_BrushlessActuators_Configuration, 0x80500101, 0x83000110, new uint[] { Tilt, Recline, Elevate }, Tilt);
            AddEnum(store, Guids.Defs_Rest_MemoryFunction, 0x80500102, 0x83000120, new uint[] { 0, 1, 2 }, 0);
            AddEnum(store, Guids.Par_IndicationMessage, 0x80500103, 0x83000130, new uint[] { 0, 1, 2 }, 0);
            AddMioDefinitions(store);
        }

        /// <summary>
        /// The MIO definitions: the sixteen ESM switch inputs (two pages of the ESM editor) of an
        /// ESM module, the seat functions an ESM button can take (not the back) and the tilt with
        /// recline pair as a combined function.
        /// </summary>
        private static void AddMioDefinitions(X1MetaStore store)
        {
            foreach (uint input in MioTools.SwitchPosition.Keys)
            {
                store.MioSwitches.Add(new SwitchDefinition { Guid = input, DeviceGuids = { EsmModule } });
            }
            foreach (uint function in new[] { SeatTilt, SeatRecline, SeatElevate })
            {
                store.MioFunctions.Add(new FunctionDefinition { Guid = function, EsmEnabled = 1 });
            }
            store.MioFunctions.Add(new FunctionDefinition { Guid = SeatBack, EsmEnabled = 0 });
            store.CombinedMioFunctions.Add(new CombinedFunctionDefinition { GuidFunctionOne = SeatTilt, GuidFunctionTwo = SeatRecline });
        }

        private static void AddEnum(X1MetaStore store, Guids type, uint enumGuid, uint nameGuid, uint[] values, uint defaultValue)
        {
            var common = new X1MetaParamTypeCommon { type_guid = (uint)type, name_txt_guid = nameGuid, access_mode = X1DM_ACC_MODE.X1ACCMD_CONFIGURABLE };
            store.par_types_enum.Add(new X1MetaParamTypeEnum { pt_common = common, enumeration_guid = enumGuid, default_val = defaultValue });
            var define = new X1MetaEnumerationDefine { enum_guid = enumGuid, enum_style = X1DM_ENUMDEF_STYLE.X1ENUDS_DESCRETE };
            define.etor_values.AddRange(values);
            for (uint i = 1; i <= values.Length; i++)
            {
                define.etor_txt_guids.Add(nameGuid + i);
            }
            store.enum_defines.Add(define);
        }

        /// <summary>
        /// Three actuators and their seat functions on an AM3; restriction 1 limits tilt and driving
        /// (legacy drive limit 24) while the elevate actuator is up, restriction 2 the recline
        /// actuator and memory seating on a recline inclination, restriction 3 driving (I-level) at
        /// the elevate-down end switch, with a polarity definition.
        /// </summary>
        public static SeatConfig SeatConfig()
        {
            var config = new SeatConfig();
            foreach (uint id in new[] { Tilt, Recline, Elevate })
            {
                config.actuators.Add(new Actuator { logicalActuatorId = id, cutoutCurrent = 10 + id, resistance = 0, polarityInverted = id == Recline });
            }
            config.basicFunctions.Add(Function(SeatTilt, Tilt));
            config.basicFunctions.Add(Function(SeatRecline, Recline));
            config.basicFunctions.Add(Function(SeatElevate, Elevate));

            var elevated = new Restriction();
            elevated.conditions.Add(new Condition { actuatorPosition = new ActuatorPosition { actuatorId = Elevate, position = 20f, tresholdCondition = 1 } });
            elevated.seatFunctionRestriction = new SeatFunctionRestriction { functionId = SeatTilt, restrictionType = 1 };
            elevated.driveRestriction = new DriveRestriction { driveLimit_Legacy = 24, displayIndication = 1 };
            config.restrictions.Add(elevated);

            var reclined = new Restriction();
            reclined.conditions.Add(new Condition { inclinationSensorAngle = new InclinationSensorAngle { assignedlogicalInclinationSensorId = ReclineSensor, angle = 30 } });
            reclined.actuatorRestriction = new ActuatorRestriction { actuatorId = Recline, restriction = 1 };
            reclined.memorySeatingRestriction = new MemorySeatingRestriction { restrictionType = 1, memoryFunctionGEN = 1, memoryFunctionQX1 = 2 };
            config.restrictions.Add(reclined);

            var down = new Restriction();
            down.conditions.Add(new Condition { endSwitch = new Switch { assignedlogicalEndSwitchId = ElevateDownSwitch } });
            down.driveRestriction = new DriveRestriction { chairDriveLimit = 1, displayIndication = 2 };
            down.polarityDefinitionRestriction = new PolarityDefinitionRestriction();
            config.restrictions.Add(down);

            var module = new RequiredModule { assignedDeviceTypeId = 2147549232 };
            module.actuatorBindings.Add(new ActuatorBinding { logicalActuatorId = Tilt, assignedBbcId = 2147942423 });
            module.endSwitchBindings.Add(new EndswitchBinding { logicalEndswitchId = ElevateDownSwitch, physicalEndswitchId = 2161311836 });
            module.mounting = new Mounting { assignedLogicalInclinationSensorId = ReclineSensor };
            config.hardwareAssignment = new HardwareAssignment();
            config.hardwareAssignment.requiredModules.Add(module);
            return config;
        }

        private static BasicSeatFunction Function(uint functionId, uint actuator)
        {
            return new BasicSeatFunction
            {
                common = new SeatFunctionCommon { functionId = functionId, timeout = 30 },
                referencedActuatorId = actuator, acceleration = 5, deceleration = 6, maxSpeed = 80
            };
        }

        /// <summary>
        /// ESM page 0: tilt, recline and elevate on buttons 0-2 and recline on button 4, which with
        /// the tilt above it is the combined function.
        /// </summary>
        public static MappedIoConfig MioMapping()
        {
            var config = new MappedIoConfig();
            config.mappedIo.Add(new MappedIo { deciveId = EsmModule, inputId = 0x8A000001, functionId = SeatTilt });
            config.mappedIo.Add(new MappedIo { deciveId = EsmModule, inputId = 0x8A000002, functionId = SeatRecline });
            config.mappedIo.Add(new MappedIo { deciveId = EsmModule, inputId = 0x8A000003, functionId = SeatElevate });
            config.mappedIo.Add(new MappedIo { deciveId = EsmModule, inputId = 0x8A000005, functionId = SeatRecline });
            return config;
        }

        /// <summary>
        /// Battery statistics as the battery electronics encode them (fields 1-3: charge cycles, deep
        /// discharges, operating hours); the program keeps them as they are.
        /// </summary>
        public static byte[] BatteryStatistics() => new byte[] { 0x08, 0x98, 0x01, 0x10, 0x03, 0x18, 0xE7, 0x24 };

        public static IRConfiguration IrConfiguration()
        {
            var menu = new IRSubMenu();
            menu.menuEntry.Add(new IRMenuEntry { index = 1, text = "TV" });
            var config = new IRConfiguration { irMenu = menu };
            config.irScreens.Add(new IRScreen { irScreenId = 1, irCodeSetId = 0x8FA00001 });
            return config;
        }

        public static List<Exception> Errors()
        {
            return new List<Exception>
            {
                Error(0x82010005, 2021, 6, 1, 8, 15, 3, 112, 0x8A000001, 0x8A000002),
                Error(0x02020011, 2021, 6, 2, 17, 4, 9, 2311),
                Error(0x02000003, 2022, 1, 20, 23, 59, 58, 45, 7)
            };
        }

        private static Exception Error(uint id, uint year, uint month, uint day, uint hours, uint minutes, uint seconds, uint line, params uint[] info)
        {
            var exception = new Exception
            {
                magicNumber = 0x74657673, id = id, lineNumber = line, deviceSerialNumber = 210417, deviceType = 0x80010010,
                timestamp = new Timestamp { date = new Date { year = year, month = month, day = day }, time = new Time { hours = hours, minutes = minutes, seconds = seconds } }
            };
            exception.additionalInfo.AddRange(info);
            return exception;
        }

        /// <summary>
        /// The error history file: per entry a 4-byte header (0xEC, version 1, u16 size) and the
        /// encoded entry, oldest first.
        /// </summary>
        public static byte[] ErrorFile(IEnumerable<Exception> exceptions)
        {
            var file = new MemoryStream();
            foreach (Exception exception in exceptions)
            {
                byte[] entry = Encode(exception);
                file.Write(new byte[] { 0xEC, 1 }, 0, 2);
                file.Write(BitConverter.GetBytes((ushort)entry.Length), 0, 2);
                file.Write(entry, 0, entry.Length);
            }
            return file.ToArray();
        }

        /// <summary>
        /// Step 1 (configurable) adjusts the speed limit and shows the max speed and the battery
        /// voltage; button 1 leads to step 2, which button 1 (write and go on) or 2 (go on) leads to
        /// the last step 3 (normal state).
        /// </summary>
        public static SystemFunctionData SystemFunctions()
        {
            var step1 = new SystemFunctionStep { Guid = Step1, Data = 1, AccessMode = (uint)EAccessMode.EE_ACCESS_MODE_CONFIGURABLE, NextStep1GuidRef = Step2, Button1Type = 1 };
            step1.ParameterAdjustRefs.Add(SampleSystem.SpeedLimit);
            step1.ParameterValueRefs.Add(SampleSystem.MaxSpeed);
            step1.MonitorRefs.Add(SampleSystem.Voltage);
            var step2 = new SystemFunctionStep { Guid = Step2, Data = 2, AccessMode = (uint)EAccessMode.EE_ACCESS_MODE_CONFIGURABLE, NextStep1GuidRef = Step3, NextStep2GuidRef = Step3, Button1Type = 3, Button2Type = 2 };
            step2.ParameterAdjustRefs.Add(SampleSystem.MinSpeed);
            var step3 = new SystemFunctionStep { Guid = Step3, Data = 3, AccessMode = (uint)EAccessMode.EE_ACCESS_MODE_ALWAYS, IsLastStep = true };
            var data = new SystemFunctionData();
            data.steps.AddRange(new[] { step1, step2, step3 });
            return data;
        }

        /// <summary>
        /// The seat presets file: two presets, each an encoded seat configuration (the sample's
        /// and the same without restrictions).
        /// </summary>
        public static byte[] SeatPresetsFile()
        {
            var store = new SeatPresetStore { magic = SeatPresetStoreMagic.CURRENT };
            SeatConfig withoutRestrictions = SeatConfig();
            withoutRestrictions.restrictions.Clear();
            store.Presets.Add(Encode(SeatConfig()));
            store.Presets.Add(Encode(withoutRestrictions));
            return NewGenFile.Write((uint)Magic.MetaMagic.MetaMagicV1, Magic.SeatPresetsMagic, store);
        }

        public static byte[] SystemFunctionsFile() => NewGenFile.Write(Magic.SystemFunctionsMagic, Magic.SystemFunctionInternalMagic, SystemFunctions());

        /// <summary>
        /// The logical master's Gobex values for this data: the byte arrays, the file paths, the step
        /// markers and the sample parameters the steps use.
        /// </summary>
        public static Dictionary<uint, byte[]> GobexValues()
        {
            return new Dictionary<uint, byte[]>
            {
                { (uint)Guids.GUID_PS_SEAT_CONFIGURATION, Encode(SeatConfig()) },
                { (uint)Guids.GUID_PS_MIO_MAPPING, Encode(MioMapping()) },
                { (uint)Guids.GUID_PS_BATTERY_STATISTIC, BatteryStatistics() },
                { (uint)Guids.GUID_PS_IR_CONFIGURATION, Encode(IrConfiguration()) },
                { 0x81E2000D, Encoding.UTF8.GetBytes(ErrorFilePath + "\0") },
                { 0x81E2000E, Encoding.UTF8.GetBytes(SystemFunctionsPath + "\0") },
                { Step1, BitConverter.GetBytes(0) }, { Step2, BitConverter.GetBytes(0) }, { Step3, BitConverter.GetBytes(0) },
                { SampleSystem.SpeedLimit, BitConverter.GetBytes(60) }, { SampleSystem.MinSpeed, BitConverter.GetBytes(10) },
                { SampleSystem.MaxSpeed, BitConverter.GetBytes(50) }, { SampleSystem.Voltage, BitConverter.GetBytes(245) }
            };
        }

        /// <summary>
        /// The logical master's files for this data, by path.
        /// </summary>
        public static Dictionary<string, byte[]> Files()
        {
            return new Dictionary<string, byte[]>
            {
                { ErrorFilePath, ErrorFile(Errors()) },
                { SystemFunctionsPath, SystemFunctionsFile() },
                { SeatPresetsPath, SeatPresetsFile() }
            };
        }

        public static byte[] Encode<T>(T message)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, message);
            return stream.ToArray();
        }
    }
}
