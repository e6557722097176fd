using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using belviVel;

namespace Jalvetia.Obvono.Core.DataModel.Mio
{
    /// <summary>
    /// Data of the MIO editors: the meta file's switch, function and combined function definitions
    /// (as ModelRoot holds them), the devices of the system and the mapped inputs. A change of
    /// MioFunctionData is reported through Changed, where subclasses react to it.
    /// </summary>
    public class MioSupportDataContext : INotifyPropertyChanged
    {
        private List<FunctionDefinition> _mioFunctionData;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every mapping known to the editors; an editor adds the mappings it creates.
        /// </summary>
        public List<MappedIo> MioMappingData { get; set; }

        /// <summary>
        /// The mappings of the configuration by slot, as written to the system.
        /// </summary>
        public List<MappedIo> MioMappedIoConfig { get; set; }

        public List<X1TopoDevice> DeviceDataList { get; set; }

        public List<SwitchDefinition> MioSwitchData { get; set; }

        public List<FunctionDefinition> MioFunctionData
        {
            get { return _mioFunctionData; }
            set
            {
                _mioFunctionData = value;
                Changed("MioFunctionData");
            }
        }

        public List<CombinedFunctionDefinition> MioCombinedFunctionData { get; set; }

        /// <summary>
        /// Links the mappings read from the system to their switch, device and function
        /// definitions, as the editors show them; a function the definitions do not know keeps
        /// only its GUID.
        /// </summary>
        public void ResolveMappings()
        {
            foreach (MappedIo mapped in MioMappingData)
            {
                mapped.SwitchReference = MioSwitchData.FirstOrDefault(item => item.Guid == mapped.inputId);
                mapped.DeviceReference = DeviceDataList.FirstOrDefault(device => device.HwVersion?.DeviceTypeGuid == mapped.deciveId);
                FunctionDefinition function = MioFunctionData.FirstOrDefault(item => item.Guid == mapped.functionId);
                if (function != null) mapped.FunctionReference = function;
            }
        }

        protected virtual void Changed(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
