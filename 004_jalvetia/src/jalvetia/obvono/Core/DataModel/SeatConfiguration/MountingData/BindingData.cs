/*
 * Base for the mounting binding view models: it holds the selected module name and the list of
 * modules offered, and raises property change notifications. ModuleType converts between a module
 * name and its numeric type through the shared SeatConfig.ModuleNames map, in both directions.
 */
using Jalvetia.Obvono.Core.Extensions;
using prineNia;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.MountingData
{
    public class BindingData : INotifyPropertyChanged
    {
        private string _module;
        private List<string> _modules;

        /// <summary>
        /// Occurs when a property value changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Selected module
        /// </summary>
        public virtual string Module
        {
            get => _module;
            set
            {
                // The event is raised only on a real change, so assigning the same name again is
                // silent.
                if (_module != value)
                {
                    _module = value;
                    OnPropertyChanged("Module");
                }
            }
        }

        /// <summary>
        /// Unused modules in the seat configuration
        /// </summary>
        public List<string> Modules
        {
            get => _modules;
            set
            {
                _modules = value;
                OnPropertyChanged("Modules");
            }
        }

        /// <summary>
        /// Module type of the module
        /// </summary>
        public uint ModuleType
        {
            get
            {
                // No selected module maps to type 0, and a name missing from the map also yields 0
                // because TryGetValue leaves the out value at its default.
                if (string.IsNullOrEmpty(Module))
                {
                    return 0;
                }

                SeatConfig.ModuleNames.TryGetValue(Module, out var moduleType);
                return moduleType;
            }

            set
            {
                // Reverse lookup: the first name whose type equals the value is selected, and with
                // no match the default pair's null key clears Module. If the map is null the
                // setter does nothing.
                if (SeatConfig.ModuleNames != null)
                {
                    lock (SeatConfig.ModuleNames)
                    {
                        Module = SeatConfig.ModuleNames.FirstOrDefault(x => x.Value == value).Key;
                    }
                }
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling member's name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
