/*
 * Declares a data context for ESM switch setup. It holds the switch configuration as MappedIo
 * entries, an observable collection of function definitions, a selected page, a selected switch
 * and eight function slots.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.DataModel.Mio
{
    public interface IEsmSupportDataContext
    {
        List<belviVel.MappedIo> EsmSwitchConfiguration { get; set; }

        ObservableCollection<FunctionDefinition> EsmFunctionData { get; }

        int SelectedPage { get; set; }

        /// <summary>
        /// Slots come in pairs for positions 0 to 3, a plain slot and an "a" slot each.
        /// </summary>
        FunctionDefinition FunctionPos0 { get; set; }

        FunctionDefinition FunctionPos0a { get; set; }

        FunctionDefinition FunctionPos1 { get; set; }

        FunctionDefinition FunctionPos1a { get; set; }

        FunctionDefinition FunctionPos2 { get; set; }

        FunctionDefinition FunctionPos2a { get; set; }

        FunctionDefinition FunctionPos3 { get; set; }

        FunctionDefinition FunctionPos3a { get; set; }

        /// <summary>
        /// SelectedSwitch is a plain int, independent of SelectedPage.
        /// </summary>
        int SelectedSwitch { get; set; }
    }
}
