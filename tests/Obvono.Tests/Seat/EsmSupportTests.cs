/*
 * Checks the ESM switch editor in two ways. First through the "mio" command on the seat host,
 * whose accepted changes are stored as one MappedIoConfig message in the simulated mapping value.
 * Then through EsmSupportDataContext alone, built from hand-made switch, device and function
 * lists. Written() deserializes the stored message again after each step, so assertions always see
 * the state after the last command.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using belviVel;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Mio;
using Obvono.SampleSystemBuilder;
using ProtoBuf;
using Xunit;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The ESM switch editor: functions offered, buttons in switch order, a selected button cleared.
    /// </summary>
    public class EsmSupportTests
    {
        [Fact]
        public void MioMapsAndClearsButtonsByTheEditorsRulesAndWritesTheMapping()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                MappedIoConfig Written() => Serializer.Deserialize<MappedIoConfig>(new MemoryStream(gobex.Values[(uint)Guids.GUID_PS_MIO_MAPPING]));
                Assert.Contains("button 0 (switch 0x8A000001): Tilt (combined)", host.Run("mio"));
                // A function outside the ESM list is refused before anything is written, as the
                // empty Written list shows.
                Assert.Contains("Back is no ESM function [Tilt, Recline, Elevate]", host.Run("mio set 0 6 Back"));
                Assert.Empty(gobex.Written);

                // Button 6 of page 0 is switch 0x8A000007, and the mapping stored for that input
                // carries SeatElevate.
                Assert.Contains("button 6 (switch 0x8A000007): Elevate", host.Run("mio set 0 6 Elevate"));
                Assert.Equal(SampleSeatSystem.SeatElevate, Written().mappedIo.Single(mapped => mapped.inputId == 0x8A000007).functionId);
                // the combined partner below button 0 goes with it
                host.Run("mio clear 0 0");
                Assert.DoesNotContain(Written().mappedIo, mapped => mapped.inputId == 0x8A000001 || mapped.inputId == 0x8A000005);
                // a page with fewer than three buttons is cleaned
                host.Run("mio set 1 0 Tilt 1 Recline");
                Assert.DoesNotContain(Written().mappedIo, mapped => mapped.inputId == 0x8A000009);
                Assert.Equal(3, Written().mappedIo.Count);

                host.Run("export mio " + host.PathOf("mio.pb"));
                // The export writes the stored mapping bytes unchanged.
                Assert.Equal(gobex.Values[(uint)Guids.GUID_PS_MIO_MAPPING], File.ReadAllBytes(host.PathOf("mio.pb")));
            }
        }

        [Fact]
        public void MioOverBluetoothMapsAButtonToTheConnectedSystemsEsmModule()
        {
            using (var host = new TestHost())
            {
                host.Run("connect bt");
                // Over Bluetooth, the command reports the connected system's ESM device together
                // with the input.
                Assert.Contains("input 0x8A000007 of device 0x8001001F: Elevate", host.Run("mio set 0 6 Elevate"));
            }
        }

        [Fact]
        public void EsmEditorMapsAFunctionToTheButtonsSwitchAndSelectingTheButtonClearsIt()
        {
            const uint esmModule = 2147549215U;
            // The switch list runs in reverse order of SwitchPosition, and every switch belongs to
            // the one ESM device. A correct input can therefore come only from the position
            // lookup, not from list order.
            var switches = MioTools.SwitchPosition.Keys.Reverse().Select(guid => new SwitchDefinition { Guid = guid, DeviceGuids = { esmModule } }).ToList();
            var enabled = new FunctionDefinition { Guid = 0x83F10001, EsmEnabled = 1 };
            var context = new EsmSupportDataContext
            {
                MioSwitchData = switches,
                DeviceDataList = new List<X1TopoDevice> { new X1TopoDevice { HwVersion = new X1HwVersionInfo { DeviceTypeGuid = esmModule } } },
                MioMappingData = new List<MappedIo>(),
                MioMappedIoConfig = new List<MappedIo>(),
                MioCombinedFunctionData = new List<CombinedFunctionDefinition>(),
                MioFunctionData = new List<FunctionDefinition> { enabled, new FunctionDefinition { Guid = 0x83F10004, EsmEnabled = 0 } }
            };
            // Only functions whose EsmEnabled is 1 are offered.
            Assert.Equal(new[] { enabled }, context.EsmFunctionData);

            context.SelectedPage = 1;
            // Assigning FunctionPos1a on page 1 adds one MappedIo whose input is the switch at
            // position 13 and whose device is the ESM module.
            context.FunctionPos1a = enabled;
            MappedIo mapped = context.MioMappingData.Single(io => io.functionId == enabled.Guid);
            Assert.Equal(MioTools.SwitchPosition.Single(position => position.Value == 13).Key, mapped.inputId);
            Assert.Equal(esmModule, mapped.deciveId);

            context.SelectedSwitch = 13;
            // Selecting the mapped switch clears the existing entry in place: its functionId drops
            // to 0 and the selection resets to -1.
            Assert.Equal(0U, mapped.functionId);
            Assert.Equal(-1, context.SelectedSwitch);
        }
    }
}
