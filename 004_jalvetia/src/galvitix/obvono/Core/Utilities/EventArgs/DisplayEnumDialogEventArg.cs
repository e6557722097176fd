/*
 * Event data holding a list of EnumDescription entries for an enum selection dialog. Each entry
 * pairs a display name with a picture string; the list is stored by reference, not copied.
 */
using System;
using Jalvetia.Obvono.Core.Comm.Bluetooth;
using System.Collections.Generic;

namespace galvitix.obvono.Core.Utilities.EventArgs
{
    public class DisplayEnumDialogEventArg : System.EventArgs
    {

        public List<EnumDescription> EnumList { get; set; }
        public DisplayEnumDialogEventArg(List<EnumDescription> list)
        {
            EnumList = list;
        }

    }
    public class EnumDescription
    {
        public string Name { get; set; }
        public string Picture { get; set; }
    }
}
