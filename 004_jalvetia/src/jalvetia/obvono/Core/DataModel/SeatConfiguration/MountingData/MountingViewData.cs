using Jalvetia.Obvono.Core.Extensions;
using prineNia;
using System.Collections.Generic;
using System.Linq;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.MountingData
{
    /// <summary>
    /// View model for one inclination sensor's mounting: which sensor it is and how the sensor is
    /// oriented on its module.
    /// </summary>
    public class MountingViewData : BindingData
    {
        /// <summary>
        /// Creates an instance of MountingViewData
        /// </summary>
        /// <param name="mounting">Mounting data</param>
        /// <param name="modules">Uused modules</param>
        public MountingViewData(Mounting mounting, List<string> modules)
        {
            Mounting = mounting;
            Modules = modules;
        }

        /// <summary>
        /// Creates an instance of MountingViewData
        /// </summary>
        /// <param name="mounting">Mounting data</param>
        /// <param name="moduleType">Module type</param>
        /// <param name="modules">Used modules</param>
        public MountingViewData(Mounting mounting, uint moduleType, List<string> modules)
        {
            Mounting = mounting;
            ModuleType = moduleType;
            Modules = modules;
        }

        /// <summary>
        /// Selected inclination sensor
        /// </summary>
        public string InclinationSensor
        {
            // Indexer lookup, so a sensor id that is not in InclinationSensorIds throws.
            get => Dependencies.InclinationSensorIds[Mounting.assignedLogicalInclinationSensorId];
            set
            {
                Mounting.assignedLogicalInclinationSensorId = Dependencies.InclinationSensorIds.FirstOrDefault(x => x.Value == value).Key;
                OnPropertyChanged("InclinationSensor");
            }
        }

        /// <summary>
        /// Indicates if the mounting information is legacy
        /// </summary>
        private bool IsLegacy
        {
            // Legacy when the definition and direction parameters use different enum types; then
            // their own display names are shown.
            get => Mounting.DefinitionType != Mounting.DirectionType;
        }

        /// <summary>
        /// Definition text of the concerned inclination sensor
        /// </summary>
        public string DefinitionText
        {
            get => IsLegacy ? Mounting.DefinitionParameter.ActLangDisplayName : "Connectors facing direction";
        }

        /// <summary>
        /// Direction text of the concerned inclination sensor
        /// </summary>
        public string DirectionText
        {
            get => IsLegacy ? Mounting.DirectionParameter.ActLangDisplayName : "Base plate facing direction";
        }

        /// <summary>
        /// X axe orientation text of the concerned inclination sensor
        /// </summary>
        public string XAxeOrientationText
        {
            get => Mounting.XAxeOrientationParameter?.ActLangDisplayName;
        }

        /// <summary>
        /// Y axe orientation text of the concerned inclination sensor
        /// </summary>
        public string YAxeOrientationText
        {
            get => Mounting.YAxeOrientationParameter?.ActLangDisplayName;
        }

        /// <summary>
        /// Z axe orientation text of the concerned inclination sensor
        /// </summary>
        public string ZAxeOrientationText
        {
            get => Mounting.ZAxeOrientationParameter?.ActLangDisplayName;
        }

        /// <summary>
        /// Inclination sensor ids the target module
        /// </summary>
        public string[] InclinationSensors
        {
            get => Dependencies.InclinationSensorIds.Values.ToArray();
        }

        /// <summary>
        /// Definition values of Mounting's EnumParameterType
        /// </summary>
        public List<string> TiltAngleDefinitions
        {
            get => new List<string>(GetDisplayNames(Mounting.DefinitionType));
        }

        /// <summary>
        /// Direction values of Mounting's EnumParameterType
        /// </summary>
        public List<string> TiltAngleDirections
        {
            get => new List<string>(GetDisplayNames(Mounting.DirectionType));
        }

        /// <summary>
        /// Mounting data
        /// </summary>
        public Mounting Mounting { get; }

        private string[] GetDisplayNames(EnumParameterType ept)
        {
            // Changes the shared DisplayNames array in place, so every user of that enum type sees
            // the change.
            var displayParameters = ept.EnumDispTypeRef.DisplayNames;
            for (int i = 0; i < displayParameters.Length; ++i)
            {
                // These entries are shown as blanks in the choice lists.
                if (displayParameters[i] == "00000000")
                {
                    displayParameters[i] = string.Empty;
                }
            }
            return displayParameters;
        }
    }
}
