/*
 * Checks the brand rules of the process built by BrandingFactory, the Pride process, against the
 * generic Process. The tests use short device lists made by System, which gives each device only a
 * device type and a model number of "M" followed by the type. They cover validation by device
 * type, brand numbers, OEM id rewriting, branding-info support and the empty access level tables.
 */
using System.Collections.Generic;
using System.Linq;
using cyvaRel;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Branding;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Branding.Logic.Process;
using Jalvetia.Obvono.Core.DataModel;
using Xunit;

namespace Obvono.Tests.Branding
{
    /// <summary>
    /// Brand rules: the brand's process from BrandingFactory (Pride) and the generic process.
    /// </summary>
    public class BrandRuleTests
    {
        private const uint PridePowerBase = 0x80010001, PrideMaster = 0x80010002, GenericMaster = 0x80120002;

        /// <summary>
        /// Device order matters: the Pride checks below depend on which device comes second.
        /// </summary>
        private static List<X1TopoDevice> System(params uint[] deviceTypes)
        {
            return deviceTypes.Select(type => new X1TopoDevice { HwVersion = new X1HwVersionInfo { DeviceTypeGuid = type, ModelNumber = "M" + type } }).ToList();
        }

        /// <summary>
        /// A fresh process manager is built on each access, so the tests share no process state.
        /// </summary>
        private static IProcess Pride => BrandingFactory.CreateProcessManager().Process;

        [Fact]
        public void PrideAcceptsAPrideSystemJudgedByItsSecondDevice()
        {
            Assert.Equal(SystemValidationResponse.Success, Pride.IsSystemValid(System(GenericMaster, PrideMaster)));
            // A Pride power base with a generic master fails, so the first device alone does not
            // make the system Pride. A lone device and a null list fail as well.
            Assert.Equal(SystemValidationResponse.BrandNotValid, Pride.IsSystemValid(System(PridePowerBase, GenericMaster)));
            Assert.Equal(SystemValidationResponse.BrandNotValid, Pride.IsSystemValid(System(PrideMaster)));
            Assert.Equal(SystemValidationResponse.BrandNotValid, Pride.IsSystemValid(null));
        }

        [Fact]
        public void ADeviceWithoutModelNumberMakesTheSystemInvalid()
        {
            List<X1TopoDevice> system = System(PridePowerBase, PrideMaster);
            // Only the model number is cleared; with it set, the same device types pass elsewhere.
            system[0].HwVersion.ModelNumber = null;

            Assert.Equal(SystemValidationResponse.BrandNotValid, Pride.IsSystemValid(system));
        }

        [Fact]
        public void PrideAcceptsOnlyBrandNine()
        {
            // Pride refuses brand 3, which the generic Process accepts.
            Assert.True(Pride.IsBrandValid(9));
            Assert.False(Pride.IsBrandValid(3));
            Assert.True(new Process().IsBrandValid(3));
        }

        [Fact]
        public void PridePreProcessingRewritesOnlyMissingOrPlaceholderOemIds()
        {
            // 0xEFEF and 0 are both replaced with 9, as is an oemId never set; any other value,
            // such as 5, is kept.
            foreach (uint placeholder in new uint[] { 0xEFEF, 0 })
            {
                var branding = new DeviceBranding { oemId = placeholder };
                Pride.PreProcessBrandData(branding);
                Assert.Equal(9u, branding.oemId);
            }
            var unset = new DeviceBranding();
            Pride.PreProcessBrandData(unset);
            Assert.Equal(9u, unset.oemId);
            var own = new DeviceBranding { oemId = 5 };
            Pride.PreProcessBrandData(own);
            Assert.Equal(5u, own.oemId);
        }

        [Fact]
        public void BrandingInfoSupportIsInvertedForPride()
        {
            // The Pride answer is the opposite of its validity check: false for a Pride system,
            // and true when the second device is generic or missing. The generic process answers
            // true.
            Assert.False(Pride.DoesSystemSupportBrandingInfo(System(PridePowerBase, PrideMaster)));
            Assert.True(Pride.DoesSystemSupportBrandingInfo(System(PridePowerBase, GenericMaster)));
            Assert.True(Pride.DoesSystemSupportBrandingInfo(System(PrideMaster)));
            Assert.True(new Process().DoesSystemSupportBrandingInfo(System(PridePowerBase, GenericMaster)));
        }

        [Fact]
        public void GenericRejectsTheSipGenericDeviceAsHardware()
        {
            uint sip = (uint)Guids.PRIDE_SIP_GENERIC_16B;

            Assert.Equal(SystemValidationResponse.Success, new Process().IsSystemValid(System(PridePowerBase, GenericMaster)));
            // The SIP device is reported as failing hardware with a generic master, but as an
            // incompatible system with a Pride master.
            Assert.Equal(SystemValidationResponse.HwNotCompatible, new Process().IsSystemValid(System(sip, GenericMaster)));
            Assert.Equal(SystemValidationResponse.SystemNotCompatible, new Process().IsSystemValid(System(sip, PrideMaster)));
        }

        [Fact]
        public void AccessLevelModelStartsWithEmptyTables()
        {
            AccessLevelModel model = BrandingFactory.CreateAccessLevelModel();

            Assert.IsType<BrandingAccessLevelPride>(model.BrandedAccessLevel);
            // Both the access level table and its maximal counterpart start empty in the Pride
            // access level.
            Assert.Empty(model.BrandedAccessLevel.AccessLevel);
            Assert.Empty(model.BrandedAccessLevel.AccessLevelMaximal);
        }
    }
}
