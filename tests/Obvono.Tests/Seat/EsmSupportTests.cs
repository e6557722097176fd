using System.Collections.Generic;
using System.Linq;
using belviVel;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Mio;
using Xunit;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The ESM switch editor: functions offered, buttons in switch order, a selected button cleared.
    /// </summary>
    public class EsmSupportTests
    {
        [Fact]
        public void EsmEditorMapsAFunctionToTheButtonsSwitchAndSelectingTheButtonClearsIt()
        {
            const uint esmModule = 2147549215U;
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
            Assert.Equal(new[] { enabled }, context.EsmFunctionData);

            context.SelectedPage = 1;
            context.FunctionPos1a = enabled;
            MappedIo mapped = context.MioMappingData.Single(io => io.functionId == enabled.Guid);
            Assert.Equal(MioTools.SwitchPosition.Single(position => position.Value == 13).Key, mapped.inputId);
            Assert.Equal(esmModule, mapped.deciveId);

            context.SelectedSwitch = 13;
            Assert.Equal(0U, mapped.functionId);
            Assert.Equal(-1, context.SelectedSwitch);
        }
    }
}
