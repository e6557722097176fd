/*
 * Brand-specific rules for validating a connected system, checking brand identifiers, adjusting
 * device branding data and reporting update options; BrandingFactory selects the implementation
 * through ProcessManager.
 */
using cyvaRel;
using Jalvetia.Obvono.Core.DataModel;
using System;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Branding.Logic.Process
{
    public interface IProcess
    {
        bool IsBrandValid(UInt32 deviceBrandId);

        SystemValidationResponse IsSystemValid(List<X1TopoDevice> connectedSystem);

        string WebUpdateUri();

        bool IsSeatPresetUpdateEnabled();

        bool IsGeneric();

        void PreProcessBrandData(DeviceBranding deviceBranding);

        bool DoesSystemSupportBrandingInfo(List<X1TopoDevice> connectedSystem);
    }
}
