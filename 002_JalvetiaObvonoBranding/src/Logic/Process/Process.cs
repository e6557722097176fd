/*
 * Validation and brand rules for the generic brand. IsSystemValid combines the base-class
 * identifier check with a scan for an unsupported device type and maps both results through
 * EvaluateResponse. Brand checks always pass, and brand data is left unchanged.
 */
using Jalvetia.Obvono.Branding.Models;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;
using cyvaRel;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Branding.Logic.Process
{
    public class Process : BrandingModelBase, IProcess
    {
        /// <summary>
        /// CheckSystemValidation compares this value with bits 16–23 of the second device's type
        /// GUID.
        /// </summary>
        private static uint _genericDeviceIdentifier = 0x00120000;

        public SystemValidationResponse IsSystemValid(List<X1TopoDevice> connectedSystem)
        {
            bool isSystemValid = CheckSystemValidation(connectedSystem, _genericDeviceIdentifier);

            bool isHwSystemValid = true;

            // A null list scans nothing, so hardware stays valid; CheckSystemValidation has
            // already failed, giving BrandNotValid.
            foreach (var device in connectedSystem ?? Enumerable.Empty<X1TopoDevice>())
            {
                // The loop does not stop at the first match, so each unsupported device logs its
                // own error; unchecked lets the enum constant convert to uint by wrapping if it
                // lies outside uint's range.
                if (device.HwVersion.DeviceTypeGuid == unchecked((uint)Edes.Output.Guids.PRIDE_SIP_GENERIC_16B))
                {
                    ObvonoLogger.Log.Error($"Device type {Enum.GetName(typeof(Edes.Output.Guids), Edes.Output.Guids.PRIDE_SIP_GENERIC_16B)} is not supported");
                    isHwSystemValid = false;
                }
            }            

            return EvaluateResponse(isSystemValid, isHwSystemValid);
        }

        public bool IsSeatPresetUpdateEnabled()
        {
            return false;
        }

        public bool IsGeneric()
        {
            return true;
        }

        public void PreProcessBrandData(DeviceBranding deviceBranding)
        {

        }

        public string WebUpdateUri()
        {
            return @"https://updates.example/Download_Generic/";
        }

        public bool IsBrandValid(uint deviceBrandId)
        {
            //always valid for custom brand
            return true;
        }

        public bool DoesSystemSupportBrandingInfo(List<X1TopoDevice> connectedSystem)
        {
            return IsGenericSystem(connectedSystem);
        }

        private bool IsGenericSystem(List<X1TopoDevice> connectedSystem)
        {
            bool isPrideSystem = false;
            // Needs at least two devices and reads the second one; a null list or a single device
            // gives false.
            if (connectedSystem?.Count >= 2)
            {
                isPrideSystem = UidUtil.UidIsDeviceTypeGeneric(connectedSystem.ElementAt(1).HwVersion.DeviceTypeGuid);
            }
            return isPrideSystem;
        }
    }
}
