/*
 * Shared base for branding objects, providing property-change notification and the system checks
 * used by the process classes. CheckSystemValidation rejects a null list or any device without a
 * model number. It then compares the second device's masked type GUID from GetRecognizer with a
 * brand identifier. EvaluateResponse turns that result and a hardware flag into a
 * SystemValidationResponse.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Jalvetia.Obvono.Branding.Logic.Process;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;
using cyvaRel;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Branding.Models
{
    public class BrandingModelBase : INotifyPropertyChanged
    {
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When called from a property setter without an argument, CallerMemberName fills in the
        /// property name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected uint GetRecognizer(List<X1TopoDevice> connectedSystem)
        {
            uint deviceTypeGuid = 0;

            if (connectedSystem?.Count >= 2)
            {
                // Keeps only bits 16–23, so a GUID of 0x00123456 gives 0x00120000.
                deviceTypeGuid = connectedSystem.ElementAt(1).HwVersion.DeviceTypeGuid & 0x00FF0000;
            }
            else
            {
                // Returns 0 here, which matches neither identifier used by the process classes.
                ObvonoLogger.Log.Error($"Recognizer X1TopoDevice list count is: {connectedSystem?.Count}");
            }

            return deviceTypeGuid;
        }

        protected bool CheckSystemValidation(List<X1TopoDevice> connectedSystem, uint identifier)
        {
            if (connectedSystem != null)
            {
                foreach (X1TopoDevice device in connectedSystem)
                {
                    if (device.HwVersion.ModelNumber == null)
                    {
                        ObvonoLogger.Log.Error($"X1TopoDevice HwVersion or ModelNumber is NULL!");
                        return false;
                    }
                }
            }
            else
            {
                ObvonoLogger.Log.Error($"Connected system X1TopoDevices list is empty!");
                return false;
            }

            // An empty but non-null list passes the loop, then fails here because GetRecognizer
            // returns 0.
            if (GetRecognizer(connectedSystem) != identifier)
            {
                ObvonoLogger.Log.Error("Connected system identifier is NOT valid!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Virtual so a subclass can change the mapping. Valid with valid hardware is Success,
        /// valid with bad hardware is HwNotCompatible, invalid with good hardware is BrandNotValid,
        /// and both failing is SystemNotCompatible.
        /// </summary>
        protected virtual SystemValidationResponse EvaluateResponse(bool isValid, bool isHwValid)
        {
            if (isValid && isHwValid)
            {
                return SystemValidationResponse.Success;
            }

            if (isValid && isHwValid == false)
            {
                return SystemValidationResponse.HwNotCompatible;
            }

            if (isValid == false && isHwValid)
            {
                return SystemValidationResponse.BrandNotValid;
            }

            if (isValid == false && isHwValid == false)
            {
                return SystemValidationResponse.SystemNotCompatible;
            }

            return SystemValidationResponse.Success;
        }
    }
}
