/*
 * Drives the shell's Bluetooth commands end to end against the simulated system. Each test checks
 * the outcome in two ways: through the text the command prints, and through the model or device
 * state it leaves behind. Each test builds a TestHost, or a CloudHost that wraps one and is logged
 * in, and runs connect bt before any bt command. Values written with bt set, bt bulk or bt clone
 * are read back from the device. Connect and bt sync pull device values into
 * host.Shell.System.Root. The sample system has eight parameters, which is the count several
 * replies report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Obvono.SampleSystemBuilder;
using Obvono.Tests.Cloud;
using Xunit;

namespace Obvono.Tests.Bluetooth
{
    /// <summary>
    /// Bluetooth through the program's commands: connect bt and the parameter and file jobs of the
    /// Bluetooth workers, over the stand-in link to the simulated system.
    /// </summary>
    public class BluetoothCommandTests
    {
        [Fact]
        public void ConnectReadsTheDeviceFilesTheModelAndItsValues()
        {
            using (var host = new TestHost())
            {
                // The connect reply counts the parameters read from the device, and the asserts
                // below show their values are already in the model without a separate sync.
                Assert.Contains("Connected over Bluetooth to logical master: 8 parameters", host.Run("connect bt"));

                ModelRoot root = host.Shell.System.Root;
                Assert.Equal(60, ((Int32Parameter)root.GetParameterRef(SampleSystem.MaxSpeed)).ActualValue);
                Assert.Equal(3f, ((Float32Parameter)root.GetParameterRef(SampleSystem.Acceleration)).ActualValue);
                Assert.Equal(1u, ((EnumParameter)root.GetParameterRef(SampleSystem.DriveMode)).ActualValue);
                Assert.Equal("Anna", ((StringParameter)root.GetParameterRef(SampleSystem.OwnerName)).ActualValue);
                // bt get prints the string value in quotes, unlike the numeric values in the other
                // tests.
                Assert.Contains("Owner name = \"Anna\"", host.Run("bt get 0x80600006"));
                Assert.NotEmpty(host.Shell.System.Menu);
            }
        }

        [Fact]
        public void ParameterWritesAreReadBackFromTheDevice()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                // Logs in before connecting; the bulk, sync and file tests connect on a plain
                // TestHost without a login.
                host.Run("login anna.berg dealer-pass");
                host.Run("connect bt");

                host.Run("bt set 0x80600001 65");
                host.Run("bt set 0x80600004 3.5");

                // Each get reads the value back from the device, so the 3.5 shows the float
                // parameter kept its fraction through the write.
                Assert.Contains("0x80600001 Max speed = 65", host.Run("bt get 0x80600001"));
                Assert.Contains("0x80600004 Acceleration = 3.5", host.Run("bt get 0x80600004"));
            }
        }

        [Fact]
        public void BulkWritesAreReadBackInBulk()
        {
            using (var host = new TestHost())
            {
                host.Run("connect bt");

                // A bulk command with key=value pairs writes; the same command with bare keys, as
                // on the next line, reads.
                Assert.Contains("Wrote 2 values", host.Run("bt bulk 0x80600001=70 0x80600002=90"));

                string read = host.Run("bt bulk 0x80600001 0x80600002");
                Assert.Contains("0x80600001 Max speed = 70", read);
                Assert.Contains("0x80600002 Speed limit = 90", read);
            }
        }

        [Fact]
        public void SyncTakesTheDeviceValuesIntoTheModel()
        {
            using (var host = new TestHost())
            {
                host.Run("connect bt");
                // The values change on the device only, so the model keeps the old ones until the
                // sync.
                host.Run("bt bulk 0x80600003=20 0x80600008=35");

                // Sync reads all eight parameters, not just the two changed ones.
                Assert.Contains("Read the values of 8 parameters", host.Run("bt sync"));

                ModelRoot root = host.Shell.System.Root;
                Assert.Equal(20, ((Int32Parameter)root.GetParameterRef(SampleSystem.MinSpeed)).ActualValue);
                Assert.Equal(35, ((Int32Parameter)root.GetParameterRef(SampleSystem.ProfileSpeed)).ActualValue);
            }
        }

        [Fact]
        public void CloneWritesTheModelValuesToTheDevice()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect bt");
                ModelRoot root = host.Shell.System.Root;
                ((Int32Parameter)root.GetParameterRef(SampleSystem.MaxSpeed)).SetValue(75);
                ((Float32Parameter)root.GetParameterRef(SampleSystem.Acceleration)).SetValue(4f);

                Assert.Contains("Wrote the values of 8 parameters", host.Run("bt clone"));

                ((Int32Parameter)root.GetParameterRef(SampleSystem.MaxSpeed)).SetValue(40);
                string read = host.Run("bt bulk 0x80600001 0x80600004");
                Assert.Contains("0x80600001 Max speed = 75", read);
                Assert.Contains("0x80600004 Acceleration = 4", read);
            }
        }

        [Fact]
        public void TheBackAngleIsShownPatchedAndWrittenAsTheDeviceHoldsIt()
        {
            using (var host = new TestHost())
            {
                host.Run("connect bt");
                // The shown value is the stored one plus 90. The bulk write of 0xFFFFFFF0, which
                // is -16 as a 32-bit int, reads back as 74 (90 - 16). Likewise, 95 here means the
                // device holds 5.
                Assert.Contains("0x80600007 Back angle = 95", host.Run("bt get 0x80600007"));
                host.Run("bt bulk 0x80600007=0xFFFFFFF0");
                Assert.Contains("0x80600007 Back angle = 74", host.Run("bt bulk 0x80600007"));

                host.Run("bt set 0x80600007 100");
                host.Run("bt clone");

                // After bt set 100 and the clone, the raw value on the device is 10 (100 - 90),
                // and the sync below turns it back into 100 in the model.
                Assert.Equal(10, BitConverter.ToInt32(host.Shell.Bluetooth.Communication.GetGobexValues(new List<uint> { SampleSystem.BackAngle }, null)[SampleSystem.BackAngle], 0));
                host.Run("bt sync");
                Assert.Equal(100, ((Int32Parameter)host.Shell.System.Root.GetParameterRef(SampleSystem.BackAngle)).ActualValue);
            }
        }

        [Fact]
        public void DeviceFilesAreWrittenReadAndDeleted()
        {
            using (var host = new TestHost())
            {
                host.Run("connect bt");
                string store = Path.Combine(host.Folder, "system", "02-master", "files", "system");
                var content = new byte[700];
                // A byte pattern that is not constant (i * 7, truncated to a byte), so the
                // comparisons check the order of the bytes as well as their count.
                for (int i = 0; i < content.Length; i++) content[i] = (byte)(i * 7);
                File.WriteAllBytes(host.PathOf("local.bin"), content);

                host.Run("bt files put system/copy.bin " + host.PathOf("local.bin"));
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(store, "copy.bin")));

                Assert.Contains("(700 bytes)", host.Run("bt files get system/copy.bin " + host.PathOf("back.bin")));
                Assert.Equal(content, File.ReadAllBytes(host.PathOf("back.bin")));

                Assert.Contains("Deleted system/copy.bin", host.Run("bt files rm system/copy.bin"));
                Assert.False(File.Exists(Path.Combine(store, "copy.bin")));
                // A second delete of the same file, and a get of a file that is gone, both come
                // back as error replies rather than exceptions.
                Assert.StartsWith("Error: The system could not delete", host.Run("bt files rm system/copy.bin"));
                Assert.StartsWith("Error: The system could not read", host.Run("bt files get system/copy.bin " + host.PathOf("none.bin")));
            }
        }

        [Fact]
        public void TheParameterCommandsGoOverBluetooth()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect bt");

                // 77 is off the parameter's step of 5 within 10 .. 80, so the reply shows 75, and
                // the bt get below confirms 75 on the device.
                Assert.Contains("Max speed = 75 [10 .. 80, step 5]", host.Run("set Drive/Speeds/Max speed 77"));
                host.Run("set Owner name Bob");

                Assert.Contains("0x80600001 Max speed = 75", host.Run("bt get 0x80600001"));
                // The owner name write is checked through the shell's Gobex reader instead of
                // through bt get.
                Assert.Equal("Bob", host.Shell.Gobex.ReadGobexString(SampleSystem.OwnerName));
                Assert.Contains("Battery voltage = 24", host.Run("monitor"));
            }
        }

        [Fact]
        public void DisconnectClosesTheBluetoothConnection()
        {
            using (var host = new TestHost())
            {
                host.Run("connect bt");

                // Disconnect raises the DISCONNECTED event, and afterwards bt commands report that
                // no Bluetooth connection is open.
                Assert.Contains("Event: DISCONNECTED", host.Run("disconnect"));
                Assert.StartsWith("Error: Not connected over Bluetooth", host.Run("bt sync"));
            }
        }
    }
}
