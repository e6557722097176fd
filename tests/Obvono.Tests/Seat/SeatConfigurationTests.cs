/*
 * The tests start a host with SeatHost and the sample seat system, run seat, seat set and seat
 * mounting, and check the printed text. To check a write, they deserialize the SeatConfig that
 * TestGobexHandler holds under GUID_PS_SEAT_CONFIGURATION. Other tests build the restriction data
 * classes directly to check how values map between fields. The brand behaviour comes from the
 * infrastructure set by ObvonoInfrastructureProvider.Initialize, which is process-wide. For that
 * reason, tests that switch to the generic manager set the Pride manager again in finally, and
 * some tests set Pride at their start.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration.MountingData;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Generic;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride;
using Obvono.SampleSystemBuilder;
using Obvono.Tests.Model;
using prineNia;
using ProtoBuf;
using Xunit;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The seat configuration shown and changed through its restriction classes, and the brand
    /// rules they rest on (drive limit mapping, memory function fields, feature types).
    /// </summary>
    public class SeatConfigurationTests
    {
        [Fact]
        public void SeatShowsTheRestrictionsAndSetWritesOneSettingBack()
        {
            // Start returns the host and hands out the handler that records every value written.
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                string shown = host.Run("seat");
                // Recline's actuator id is 2 in the sample.
                Assert.Contains("Actuator 2 Recline: cut-out current 12, resistance 0, inverted True", shown);
                Assert.Contains("Function Tilt on Tilt: acceleration 5, deceleration 6, max speed 80, timeout 30", shown);
                // Carriage returns are removed so the multi-line expectation matches on either
                // line ending. The chair drive limit "4 levels" (2) appears together with legacy
                // limit 24.
                Assert.Contains("Restriction 1 (Elevate When elevated) when actuator Elevate position 20 (threshold 1)\n  seat function Tilt: restriction 1\n"
                    + "  drive: chair drive limit 4 levels (2), legacy drive limit 24, indication Slow drive (1)", shown.Replace("\r", ""));
                Assert.Contains("Restriction 2 when inclination sensor Recline angle 30 (threshold 0)", shown);
                Assert.Contains("Restriction 3 (When elevated) when end switch Elevate down", shown);
                // The preset sizes are the byte lengths of the two preloaded presets.
                Assert.Contains("Seat presets: 2 (CURRENT, update 1; preset update enabled)\n  preset 1: 211 bytes\n  preset 2: 132 bytes", shown.Replace("\r", ""));

                // The entry name is quoted because it contains a space.
                string set = host.Run("seat set 1 chairdrivelimit \"5 levels\"");
                // Setting the chair drive limit to "5 levels" (3) also moves the legacy limit from
                // 24 to 25 under Pride.
                Assert.Contains("chair drive limit 5 levels (3), legacy drive limit 25", set);
                SeatConfig written = Serializer.Deserialize<SeatConfig>(new MemoryStream(gobex.Values[(uint)Guids.GUID_PS_SEAT_CONFIGURATION]));
                // Both fields of the written restriction are checked, not only the printout.
                Assert.Equal(3u, written.restrictions[0].driveRestriction.chairDriveLimit);
                Assert.Equal(25u, written.restrictions[0].driveRestriction.driveLimit_Legacy);
                // Restriction 2, which was not touched, is written back with its memory seating
                // type unchanged.
                Assert.Equal(1u, written.restrictions[1].memorySeatingRestriction.restrictionType);
                // Restriction 1 has no actuator restriction, so setting an actuator on it is
                // refused.
                Assert.Contains("The restriction has no actuator", host.Run("seat set 1 actuator 2"));
            }
        }

        [Fact]
        public void SeatShowsAndChangesOnlyWhatTheBrandSupports()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                string shown = host.Run("seat");
                // This expectation holds only while Pride is the infrastructure, which the other
                // tests leave in place.
                Assert.Contains("Brand supports: memory seating no, drive condition no, unreliable angle no, polarity definition yes", shown);
                Assert.DoesNotContain("memory seating:", shown);
                Assert.Contains("polarity definition\n", shown.Replace("\r", ""));
                Assert.Contains("The brand does not support memory seating", host.Run("seat set 2 memoryfunction 1"));
                // Generic is set only inside try, so that finally restores Pride even if an
                // assertion fails.
                try
                {
                    ObvonoInfrastructureProvider.Initialize(new InfrastructureManagerGeneric());
                    shown = host.Run("seat");
                    Assert.Contains("memory seating: restriction 1, memory function Memory 1 (1)", shown);
                    // Polarity definition is hidden once the brand does not support it.
                    Assert.DoesNotContain("polarity definition\n", shown.Replace("\r", ""));
                    host.Run("seat set 2 memoryfunction 2");
                    SeatConfig written = Serializer.Deserialize<SeatConfig>(new MemoryStream(gobex.Values[(uint)Guids.GUID_PS_SEAT_CONFIGURATION]));
                    // Under the generic brand the memory function is written to the GEN field.
                    Assert.Equal(2u, written.restrictions[1].memorySeatingRestriction.memoryFunctionGEN);
                }
                finally
                {
                    ObvonoInfrastructureProvider.Initialize(new InfrastructureManagerPride());
                }
            }
        }

        [Fact]
        public void SetWritesTheEntrysValueAndRefusesWhatTheTypeDoesNotHold()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                // The actuator is given by name, and Elevate resolves to id 3.
                host.Run("seat set 2 actuator Elevate");
                SeatConfig written = Serializer.Deserialize<SeatConfig>(new MemoryStream(gobex.Values[(uint)Guids.GUID_PS_SEAT_CONFIGURATION]));
                Assert.Equal(3u, written.restrictions[1].actuatorRestriction.actuatorId);
                // The write log is cleared so that the final assertion proves none of the refused
                // commands below wrote anything.
                gobex.Written.Clear();
                // Refusals are checked for each case: a name the enum lacks, a number the enum
                // lacks, text where a number is needed, and a missing function.
                Assert.Contains("'7 levels' is no entry of the type", host.Run("seat set 1 chairdrivelimit \"7 levels\""));
                Assert.Contains("indication: the type holds no value 9 [", host.Run("seat set 1 indication 9"));
                Assert.Contains("functionrestriction takes a number 0 .. 4294967295; Blocked is none.", host.Run("seat set 1 functionrestriction Blocked"));
                Assert.Contains("No seat function 7", host.Run("seat set 1 function 7"));
                Assert.Empty(gobex.Written);
            }
        }

        [Fact]
        public void SeatMountingShowsTheModuleBindingsAndWritesAChangedOne()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                // Recline has no module yet, so it prints dashes.
                string shown = host.Run("seat mounting");
                Assert.Contains("Actuator Tilt: module AM3, output Output A1", shown);
                Assert.Contains("Actuator Recline: module -, output -", shown);
                Assert.Contains("End switch Elevate down: module AM3, input Switch 1", shown);
                Assert.Contains("Inclination sensor Recline: module AM3", shown);
                // A refused binding writes nothing.
                Assert.Contains("No output Output A7 on this module", host.Run("seat mounting actuator Recline AM2 \"Output A7\""));
                Assert.Empty(gobex.Written);

                Assert.Contains("Actuator Recline: module AM2, output Output A2", host.Run("seat mounting actuator Recline AM2 \"Output A2\""));
                SeatConfig written = Serializer.Deserialize<SeatConfig>(new MemoryStream(gobex.Values[(uint)Guids.GUID_PS_SEAT_CONFIGURATION]));
                // The module is found by the device type id of AM2, and Single requires exactly
                // one module with exactly one binding.
                ActuatorBinding binding = written.hardwareAssignment.requiredModules.Single(module => module.assignedDeviceTypeId == SeatConfig.ModuleNames["AM2"]).actuatorBindings.Single();
                Assert.Equal(SampleSeatSystem.Recline, binding.logicalActuatorId);
                Assert.Equal(2147942424u, binding.assignedBbcId);
            }
        }

        [Fact]
        public void SeatAndMountingShowAnActuatorTheTypeLacks()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                SeatConfig config = SampleSeatSystem.SeatConfig();
                // An actuator id that the actuator type does not list, with a cut-out current.
                config.actuators.Add(new Actuator { logicalActuatorId = 9, cutoutCurrent = 5 });
                var stream = new MemoryStream();
                Serializer.Serialize(stream, config);
                // It is written back into the handler's values, so the next seat command reads
                // this configuration.
                gobex.Values[(uint)Guids.GUID_PS_SEAT_CONFIGURATION] = stream.ToArray();

                // The unknown actuator prints with an empty name after its id.
                Assert.Contains("Actuator 9 : cut-out current 5", host.Run("seat"));
                Assert.Contains("Actuator : module -, output -", host.Run("seat mounting"));
            }
        }

        [Fact]
        public void MountingsWithoutAModuleAreAllKeptInTheAssignment()
        {
            // Set explicitly so the result does not depend on which test ran before.
            ObvonoInfrastructureProvider.Initialize(new InfrastructureManagerPride());
            SeatConfig config = SampleSeatSystem.SeatConfig();
            var undefined = new Restriction();
            // A condition on inclination sensor 0, which is bound to no module.
            undefined.conditions.Add(new Condition { inclinationSensorAngle = new InclinationSensorAngle { assignedlogicalInclinationSensorId = 0, angle = 10 } });
            config.restrictions.Add(undefined);

            var hardware = new HardwareAssignmentData(config, new HardwareAssignment());
            // Both mountings are expected, the Recline sensor's and the one for sensor 0, so the
            // one without a module is not dropped.
            Assert.Equal(new uint[] { SampleSeatSystem.ReclineSensor, 0 },
                hardware.HwAssignmentModel.requiredModules.Where(module => module.mounting != null).Select(module => module.mounting.assignedLogicalInclinationSensorId));
        }

        [Fact]
        public void AnActuatorTypeWithoutEntriesKeepsTheConfiguredActuatorOfARestriction()
        {
            var restriction = new ActuatorRestriction { actuatorId = SampleSeatSystem.Elevate, restriction = 1 };
            // The actuator type has an empty enum definition, so no entry can match the configured
            // id.
            restriction.ActuatorIdType = new EnumParameterType { EnumDispTypeRef = new EnumTypeDefinition() };

            var data = new ActuatorRestrictionData(restriction, new List<uint> { 0x83000111 }, false);
            // The data still shows Elevate, and the model's field is left as it was.
            Assert.Equal(SampleSeatSystem.Elevate, data.ActuatorId.ActualValue);
            Assert.Equal(SampleSeatSystem.Elevate, restriction.actuatorId);
        }

        [Fact]
        public void APositionConditionWithoutAModelHasNoActuatorAndNoPosition()
        {
            // Without a model, the data exposes neither an actuator nor a position type.
            var data = new ActuatorPositionData(null, new List<uint> { SampleSeatSystem.Tilt });
            Assert.Null(data.ActuatorId);
            Assert.Null(data.ActuatorPositionType);
        }

        [Fact]
        public void PrideMapsTheLegacyDriveLimitAndKeepsTheMemoryFunctionInQx1()
        {
            ObvonoInfrastructureProvider.Initialize(new InfrastructureManagerPride());
            // Under Pride, a zero chairDriveLimit is read from the legacy field: 25 gives 5
            // levels, 24 gives 4 levels and 23 gives Normal.
            Assert.Equal((uint)EChairDriveLimit.P5Levels, new DriveRestriction { driveLimit_Legacy = 25 }.ChairDriveLimit);
            Assert.Equal((uint)EChairDriveLimit.P4Levels, new DriveRestriction { driveLimit_Legacy = 24 }.ChairDriveLimit);
            Assert.Equal((uint)EChairDriveLimit.Normal, new DriveRestriction { driveLimit_Legacy = 23 }.ChairDriveLimit);
            // The legacy I-level reduction flag turns legacy 25 into I4Speeds.
            Assert.Equal((uint)EChairDriveLimit.I4Speeds, new DriveRestriction { driveLimit_Legacy = 25, startILevelReduction_Legacy = true }.ChairDriveLimit);
            // A nonzero chairDriveLimit takes precedence over the legacy value.
            Assert.Equal(2u, new DriveRestriction { driveLimit_Legacy = 25, chairDriveLimit = 2 }.ChairDriveLimit);

            var restriction = new DriveRestriction { ignoreInIlevelProfile = true };
            // Setting I4Speeds under Pride sets the reduction flag, clears ignoreInIlevelProfile
            // and zeroes the legacy limit.
            restriction.ChairDriveLimit = (uint)EChairDriveLimit.I4Speeds;
            Assert.True(restriction.startILevelReduction_Legacy);
            Assert.False(restriction.ignoreInIlevelProfile);
            Assert.Equal(0u, restriction.driveLimit_Legacy);

            var memory = new MemorySeatingRestriction { memoryFunctionGEN = 1, memoryFunctionQX1 = 2 };
            var data = new MemorySeatingRestrictionData(memory, false);
            // Pride reads and writes the QX1 field and leaves GEN at 1.
            Assert.Equal(2u, data.MemoryFunctionId.ActualValue);
            data.MemoryFunctionId.ActualValue = 0;
            Assert.Equal(0u, memory.memoryFunctionQX1);
            Assert.Equal(1u, memory.memoryFunctionGEN);
            // SetDefaults with 5 puts 5 into the QX1 field.
            new MemorySeatingAbstractionPride().SetDefaults(memory, 5);
            Assert.Equal(5u, memory.memoryFunctionQX1);
        }

        [Fact]
        public void GenericKeepsTheChairDriveLimitAndMemoryFunctionInTheirOwnFieldsAndFindsTypesByBackupGuids()
        {
            try
            {
                ObvonoInfrastructureProvider.Initialize(new InfrastructureManagerGeneric());
                // Generic ignores the legacy field, so legacy 25 still reads as 0.
                Assert.Equal(0u, new DriveRestriction { driveLimit_Legacy = 25 }.ChairDriveLimit);
                var restriction = new DriveRestriction { driveLimit_Legacy = 24 };
                restriction.ChairDriveLimit = (uint)EChairDriveLimit.I4Speeds;
                // Generic writes I4Speeds as 1 into its own field and keeps legacy 24.
                Assert.Equal(1u, restriction.chairDriveLimit);
                Assert.Equal(24u, restriction.driveLimit_Legacy);
                Assert.False(restriction.DriveLimitIsLegacy);

                var memory = new MemorySeatingRestriction { memoryFunctionGEN = 1, memoryFunctionQX1 = 2 };
                var data = new MemorySeatingRestrictionData(memory, false);
                // Generic reads the GEN field, 1, where Pride read 2.
                Assert.Equal(1u, data.MemoryFunctionId.ActualValue);
                data.MemoryFunctionId.ActualValue = 2;
                Assert.Equal(2u, memory.memoryFunctionGEN);

                // the sample meta holds the chair drive limit type under the Pride GUID only, which is
                // the generic brand's backup GUID
                var sample = new SampleModel();
                // The factory is a shared instance, so it is reset before the lookup.
                MetaTypeFactory.Instance.Reset();
                Assert.Equal((uint)Guids.Var_ChairDriveLimit, MetaTypeFactory.Instance.GetEnumTypeFromMetaStore(EnumFeature.ChairDriveLimit, sample.MetaStore, sample.Texts).Guid);
            }
            finally
            {
                ObvonoInfrastructureProvider.Initialize(new InfrastructureManagerPride());
            }
        }
    }
}
