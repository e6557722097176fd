/*
 * Validation and brand rules for the Pride brand. A system passes on the identifier check alone.
 * Device branding data that lacks a usable OEM id is filled with the Pride brand id, and only that
 * id counts as a valid brand.
 */
using Jalvetia.Obvono.Branding.Models;
using Jalvetia.Obvono.Core.DataModel;
using cyvaRel;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Branding.Logic.Process
{
    public class ProcessPride : BrandingModelBase, IProcess
    {
        /// <summary>
        /// PreProcessBrandData writes this brand id, and it is the only value IsBrandValid accepts.
        /// </summary>
        private UInt32 _prideBrandId = 9;
        
        private static uint _prideDeviceIdentifier = 0x00010000;

        public SystemValidationResponse IsSystemValid(List<X1TopoDevice> connectedSystem)
        {
            bool isSystemValid = CheckSystemValidation(connectedSystem, _prideDeviceIdentifier);

            // Hardware is always reported valid, so the result is only ever Success or
            // BrandNotValid.
            return EvaluateResponse(isSystemValid, true);
        }

        public string WebUpdateUri()
        {
            return @"https://updates.example/Download_2/";
        }

        public bool IsSeatPresetUpdateEnabled()
        {
            return true;
        }

        public bool IsGeneric()
        {
            return false;
        }

        public void PreProcessBrandData(DeviceBranding deviceBranding)
        {
            if (deviceBranding != null)
            {
                // Example: an oemId of 0, or an unspecified id, becomes 9 and then passes
                // IsBrandValid; an oemId of 5 is kept and fails it.
                if (deviceBranding.oemId == 0xefef || deviceBranding.oemId == 0 || deviceBranding.oemIdSpecified == false)
                {
                    deviceBranding.oemId = _prideBrandId;
                }
            }
        }

        public bool IsBrandValid(uint deviceBrandId)
        {
            return deviceBrandId == _prideBrandId;
        }

        public bool DoesSystemSupportBrandingInfo(List<X1TopoDevice> connectedSystem)
        {
            // The result is inverted: fewer than two devices, or a second device not recognized as
            // Pride, means branding info is supported.
            return !IsPrideSystem(connectedSystem);
        }

        private bool IsPrideSystem(List<X1TopoDevice> connectedSystem)
        {
            bool isPrideSystem = false;
            if (connectedSystem?.Count >= 2)
            {
                isPrideSystem = UidUtil.UidIsDeviceTypePride(connectedSystem.ElementAt(1).HwVersion.DeviceTypeGuid);
            }
            return isPrideSystem;
        }
    }
}
