/*
 * Event data carrying a module id and whether its checkbox is now selected, both set through the
 * constructor.
 */
using System;

namespace galvitix.obvono.Core.Utilities.EventArgs
{
    public class CheckboxModuleSelectedEventArg : System.EventArgs
    {

        public uint ModuleId { get; set; }
        public bool IsSelected { get; set; }
        public CheckboxModuleSelectedEventArg(uint moduleId, bool isSelected)
        {
            ModuleId = moduleId;
            IsSelected = isSelected;
         }
    }
}
