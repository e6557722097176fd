/*
 * Exercises the parameter model directly, without a device. A helper loads the sample model and
 * fills in raw 4-byte values as a connect would. The tests then set values through the parameter
 * extensions and check the range limits set by reference parameters, step snapping, float scaling,
 * enum and string handling, dependency narrowing, angle patching and its undo, and the bytes
 * queued for the system. ParamHelper's snapping and resolve-list building are also called on their
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalvetia.Edes.Output;
using Jalvetia.obvono.Core.Utilities;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities;
using Xunit;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Model
{
    /// <summary>
    /// Reading and setting parameter values through the parameter extensions, with the range,
    /// step, reference-parameter, dependency and patch rules, and the bytes written to the system.
    /// </summary>
    public class ParameterRuleTests
    {
        /// <summary>
        /// Builds a fresh sample model on each call, so one test's changes do not reach another.
        /// </summary>
        private static SampleModel Connected()
        {
            var sample = new SampleModel();
            // values as read from the system, 4 bytes each by GUID
            sample.Root.SetSimpleValueForGuid(BitConverter.GetBytes(60), SampleSystem.SpeedLimit);
            sample.Root.SetSimpleValueForGuid(BitConverter.GetBytes(10), SampleSystem.MinSpeed);
            sample.Root.SetSimpleValueForGuid(BitConverter.GetBytes(50), SampleSystem.MaxSpeed);
            sample.Root.SetSimpleValueForGuid(BitConverter.GetBytes(0.25f), SampleSystem.Acceleration);
            sample.Root.SetSimpleValueForGuid(BitConverter.GetBytes(1u), SampleSystem.DriveMode);
            // -5 is the device's raw back angle, before any patching.
            sample.Root.SetSimpleValueForGuid(BitConverter.GetBytes(-5), SampleSystem.BackAngle);
            return sample;
        }

        [Fact]
        public void SetsAValueWithinTheRangeItsReferenceParametersLeave()
        {
            var sample = Connected();
            var maxSpeed = sample.Param<Int32Parameter>(SampleSystem.MaxSpeed);
            // GetValue returns the integer as unsigned.
            Assert.Equal(50u, maxSpeed.GetValue());

            // 55 lies within 10 .. 60 and on the step grid, so it is taken and the parameter is
            // marked modified.
            maxSpeed.SetValue(55);
            Assert.True(maxSpeed.WasModified);
            Assert.Equal(BitConverter.GetBytes(55), maxSpeed.GetValueBytes());
            // The pending write holds the same 55, as unsigned.
            Assert.Equal(55u, maxSpeed.PendingWriteValueAsUInt());

            // Speed limit (60) caps it, Min speed (10) floors it
            Assert.Throws<ArgumentOutOfRangeException>(() => maxSpeed.SetValue(65));
            Assert.Throws<ArgumentOutOfRangeException>(() => maxSpeed.SetValue(5));
            // Raising the limit to 70 widens the range, so 65 is now accepted.
            sample.Param<Int32Parameter>(SampleSystem.SpeedLimit).SetValue(70);
            maxSpeed.SetValue(65);
            Assert.Equal(65, maxSpeed.ActualValue);
        }
        [Fact]
        public void SnapsValuesToTheStepGrid()
        {
            // integers snap down (17 with step 5 gives 15), floats round half away from zero
            Assert.Equal(15, ParamHelper.ComputeStepSizedValue(17, 5, 0, 100));
            // Snapping rounds on a grid that starts at the minimum: (0.375 - 0) / 0.25 = 1.5
            // steps, rounded to 2, gives 0.5.
            Assert.Equal(0.5f, ParamHelper.ComputeStepSizedValue(0.375f, 0.25f, 0f, 10f, Float32Kind.TwoDecimals));
            // With minimum -10 the offset is 9.625, which is 38.5 steps; rounded to 39, that gives
            // -10 + 39 * 0.25 = -0.25.
            Assert.Equal(-0.25f, ParamHelper.ComputeStepSizedValue(-0.375f, 0.25f, -10f, 10f, Float32Kind.TwoDecimals));

            var sample = Connected();
            var maxSpeed = sample.Param<Int32Parameter>(SampleSystem.MaxSpeed);
            // 57 is in range but off the grid, so SetValue stores it; the parameter then counts as
            // corrupt and the whole root as inconsistent.
            maxSpeed.SetValue(57);
            Assert.True(maxSpeed.IsParamCorrupt());
            Assert.False(sample.Root.IsConsistent());
            // the grid starts at the minimum that Min speed (10) sets: 57 becomes 55
            maxSpeed.Resolve();
            // (57 - 10) / 5 = 9.4 steps, floored to 9, gives 10 + 45 = 55.
            Assert.Equal(55, maxSpeed.ActualValue);
            Assert.True(sample.Root.IsConsistent());
        }

        [Fact]
        public void ScalesFloatsByTheirTargetScale()
        {
            var sample = Connected();
            var acceleration = sample.Param<Float32Parameter>(SampleSystem.Acceleration);
            // the system sends 0.25, the type's target scale 10 shows 2.5
            Assert.Equal(2.5f, acceleration.ActualValue);

            acceleration.SetValue(12f);
            // 12 is held to 10, and the write value is 10 divided by the scale 10, the float 1.0.
            Assert.Equal(10f, acceleration.ActualValue);
            Assert.Equal(BitConverter.ToUInt32(BitConverter.GetBytes(1f), 0), acceleration.PendingWriteValue);
            Assert.Equal(BitConverter.GetBytes(1f), acceleration.GetValueBytes());

            // a scale of 0 leaves the value as sent
            var unscaled = new Float32Parameter { Float32ParamTypeRef = new Float32ParameterType { TargetScale = 0f } };
            // SetGobexValue takes the raw bytes just as the system sends them.
            ModelRoot.SetGobexValue(unscaled, BitConverter.GetBytes(0.25f));
            Assert.Equal(0.25f, unscaled.ActualValue);
        }

        [Fact]
        public void EnumsTakeOnlyTheirEnumeratorsAndStringsCompareWithTheirDefault()
        {
            var sample = Connected();
            var mode = sample.Param<EnumParameter>(SampleSystem.DriveMode);
            Assert.Equal("Outdoor", mode.EnumParamTypeRef.EnumDispTypeRef.FindDisplayNameByEnumType(mode.ActualValue));
            // 3 is not an enumerator of the drive mode type, while 2 is.
            Assert.Throws<ArgumentOutOfRangeException>(() => mode.SetValue(3u));
            mode.SetValue(2u);
            Assert.Equal(BitConverter.GetBytes(2u), mode.GetValueBytes());

            var owner = sample.Param<StringParameter>(SampleSystem.OwnerName);
            owner.ActualValue = "Ann";
            // Here the text bytes are the UTF-8 characters alone, without the closing zero that
            // the set command writes.
            Assert.Equal(Encoding.UTF8.GetBytes("Ann"), owner.GetValueBytes());
            Assert.False(owner.IsActualEqualToDefaultValue());
            // The reset brings back the default "none".
            owner.ResetSetToDefaultValue();
            Assert.Equal("none", owner.ActualValue);
            Assert.True(owner.IsActualEqualToDefaultValue());
        }

        [Fact]
        public void DependenciesNarrowTheTypeAndPatchingShiftsAnglesOnce()
        {
            var sample = Connected();
            var maxSpeed = sample.Param<Int32Parameter>(SampleSystem.MaxSpeed);
            // RestrictParameterRange copies the current reference values into the type: Speed
            // limit's 60 as maximum and Min speed's 10 as minimum.
            ParameterDependenciesHandler.RestrictParameterRange(maxSpeed, sample.Root);
            Assert.Equal(60, maxSpeed.Int32ParamTypeRef.AbsoluteMaximum);
            Assert.Equal(10, maxSpeed.Int32ParamTypeRef.AbsoluteMinimum);

            var backAngle = sample.Param<Int32Parameter>(SampleSystem.BackAngle);
            ParameterPatching.PathModelRoot(sample.Root);
            // Patching twice adds the shift only once: -5 + 90 = 85, and the maximum becomes 135.
            ParameterPatching.PathModelRoot(sample.Root);
            Assert.Equal(85, backAngle.ActualValue);
            Assert.Equal(135, backAngle.Int32ParamTypeRef.AbsoluteMaximum);
            // Removing the patch restores the raw -5, both in the value and in the pending write.
            ParameterPatching.RemovePathModelRoot(sample.Root);
            Assert.Equal(-5, backAngle.ActualValue);
            Assert.Equal(-5, backAngle.PendingWriteValue);
        }

        [Fact]
        public void ResolveListCloneTakesNestedReferencesAndEndsOnMutualOnes()
        {
            var sample = new SampleModel();
            var maxSpeed = sample.Param<Int32Parameter>(SampleSystem.MaxSpeed);
            // max speed -> speed limit -> profile speed, and min and max speed limit each other
            sample.Param<Int32Parameter>(SampleSystem.SpeedLimit).MaxParRefReal_1 = sample.Param<Int32Parameter>(SampleSystem.ProfileSpeed);
            sample.Param<Int32Parameter>(SampleSystem.MinSpeed).MaxParRefReal_1 = maxSpeed;
            var list = new List<BaseParameter>();
            // FillResolveListClone collects clones of the parameter and of every parameter it
            // refers to, following nested references.
            ParamHelper.FillResolveListClone(maxSpeed, list);

            // Each of the four parameters appears once, even though Min speed and Max speed refer
            // to each other.
            Assert.Equal(new[] { SampleSystem.MinSpeed, SampleSystem.ProfileSpeed, SampleSystem.SpeedLimit, SampleSystem.MaxSpeed }.OrderBy(g => g), list.Select(p => p.Guid).OrderBy(g => g));
            Assert.Equal(SampleSystem.MaxSpeed, list.Last().Guid);
            // The clone of Max speed refers to the clone of Speed limit in the list, not to the
            // model's own parameter.
            Assert.Same(list.Single(p => p.Guid == SampleSystem.SpeedLimit), list.Last().MaxParRefReal_1);
            // A referenced parameter comes before the parameter that refers to it.
            Assert.True(list.FindIndex(p => p.Guid == SampleSystem.ProfileSpeed) < list.FindIndex(p => p.Guid == SampleSystem.SpeedLimit));
        }

        [Fact]
        public void PatchingAScaledFloatAngleIsUndoneExactly()
        {
            var type = new Float32ParameterType { Guid = ParameterPatching.TiltTresholdHeadControlType, TargetScale = 10f, AbsoluteMinimum = -45f, AbsoluteMaximum = 45f };
            var angle = new Float32Parameter { DataType = ParameterDataType.Float, Float32ParamTypeRef = type, ActualValue = 5f, ConnectValue = 5f };
            // Patching and then undoing must restore the value and both limits exactly, despite
            // the scale of 10.
            ParameterPatching.TrySetPathValue(angle);
            ParameterPatching.TryRemovePathValue(angle);
            Assert.Equal(5f, angle.ActualValue);
            Assert.Equal(-45f, type.AbsoluteMinimum);
            Assert.Equal(45f, type.AbsoluteMaximum);
            // The write value is 5 divided by the scale 10, the float 0.5.
            Assert.Equal(BitConverter.ToUInt32(BitConverter.GetBytes(0.5f), 0), angle.PendingWriteValue);
        }

        [Fact]
        public void AccessGroupsComeFromTheNibblesOfTheMetaByte()
        {
            var maxSpeed = new SampleModel().Param<Int32Parameter>(SampleSystem.MaxSpeed);
            // The meta byte gives Max speed write level Dealer and read level Service.
            Assert.Equal(EAccessLevel.EE_AL_DEALER, maxSpeed.GetWriteAccessLevel());
            Assert.Equal(EAccessLevel.EE_AL_SERVICE, maxSpeed.GetReadAccessLevel());
        }
    }
}
