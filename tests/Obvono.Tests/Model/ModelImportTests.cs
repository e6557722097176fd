/*
 * Imports the sample system through SampleModel and checks the resulting parameters, their types
 * and references, and the menu paths that reach them. A second test copies ModelRoot and disposes
 * the copy to show the source stays usable. The monitor test imports monitor meta and the monitor
 * tree, hands the model's texts to the monitors, and builds tree nodes whose leaves hold the
 * imported monitor values.
 */
using System;
using System.Collections.Generic;
using jalvetia.monitortree;
using jalvetia.x1meta;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Logic;
using Xunit;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Model
{
    /// <summary>
    /// The system's meta, text and menu files imported into ModelRoot and the menu model, and
    /// the monitor meta and tree into MonitorRoot.
    /// </summary>
    public class ModelImportTests
    {
        [Fact]
        public void ImportsTheSystemAndFindsAParameterByItsMenuPath()
        {
            var sample = new SampleModel();

            // FindByMenuPath walks top menu, submenus, then leaf by name, and throws if any level
            // is missing or ambiguous.
            var maxSpeed = (Int32Parameter)sample.FindByMenuPath("Drive/Speeds/Max speed");
            Assert.Equal(SampleSystem.MaxSpeed, maxSpeed.Guid);
            Assert.Equal(5, maxSpeed.Int32ParamTypeRef.StepSize);
            // Assert.Same requires the resolved reference to be the very parameter object held by
            // the root, not an equal copy.
            Assert.Same(sample.Param<BaseParameter>(SampleSystem.SpeedLimit), maxSpeed.MaxParRefReal_1);
            Assert.Same(sample.Param<BaseParameter>(SampleSystem.MinSpeed), maxSpeed.MinParRefReal_1);

            var mode = (EnumParameter)sample.FindByMenuPath("Drive/Comfort/Drive mode");
            Assert.Equal(new[] { "Indoor", "Outdoor", "Kerb" }, mode.EnumParamTypeRef.EnumDispTypeRef.DisplayNames);
            Assert.Equal("none", ((StringParameter)sample.FindByMenuPath("Seat/Owner/Owner name")).DefaultValue);
            Assert.Equal(0.25f, ((Float32Parameter)sample.FindByMenuPath("Drive/Comfort/Acceleration")).Float32ParamTypeRef.StepSize);
            // the parameter of the block inside the array is in the model too
            Assert.Equal(8, sample.Root.ParameterGuids.Count);
        }
        [Fact]
        public void DisposingACopyOfTheModelLeavesTheSourceWhole()
        {
            var sample = new SampleModel();
            // The copy is disposed at once; the checks below fail if that disposal reached into
            // the source's display types or function definitions.
            new ModelRoot(sample.Root).Dispose();

            var mode = (EnumParameter)sample.FindByMenuPath("Drive/Comfort/Drive mode");
            Assert.Equal(new[] { "Indoor", "Outdoor", "Kerb" }, mode.EnumParamTypeRef.EnumDispTypeRef.DisplayNames);
            Assert.NotNull(sample.Root.CombinedFunctionDefinitions[0].FunctionOne);
        }
        [Fact]
        public void ImportsTheMonitorsAndDecodesAMonitorValue()
        {
            var sample = new SampleModel();
            MonitorRoot monitors = FilePreloadContentProvider.DoDeserializeMonitorFileToDataModel(out X1MetaStore store);
            monitors.SetTextContainer(sample.Texts);
            Dictionary<uint, List<MonitorNode>> tree = FilePreloadContentProvider.DoDeserializeMonitorTree();
            MonitorValueTree.CreateParamDict(monitors);
            // CreateParamDict is given the imported monitors before the nodes of tree entry 0 are
            // built, and the leaves checked below carry those monitor values.
            List<MonitorModelNode> nodes = MonitorValueTree.BuildSubNodesList(tree[0]);

            var voltage = (Float32MonitorValue)nodes[0].Leafs[0].Param;
            Assert.Equal(SampleSystem.Voltage, voltage.Guid);
            Assert.Equal(0x1A00, voltage.index);
            Assert.Equal(ObjectType.OBJECT_TYPE_TPDO, voltage.CANtype);
            // raw Int16 250 with the factor 0.1
            MonitorRoot.SetMonitorValue(voltage, BitConverter.GetBytes((short)250));
            // 250 × 0.1 = 25, compared to three decimal places.
            Assert.Equal(25f, voltage.ActualValue, 3);
            Assert.Equal(new[] { "Standby", "Driving" }, ((EnumMonitorValue)nodes[0].Leafs[1].Param).EnumParamTypeRef.EnumDispTypeRef.DisplayNames);
        }
    }
}
