/*
 * Event data carrying a selection as a plain integer, set through the constructor.
 */
using System;
namespace galvitix.obvono.Core.Utilities.EventArgs
{
    public class SelectionEventArg : System.EventArgs
    {
        public int Selected { get; set; }
        public SelectionEventArg(int selected)
        {
            Selected = selected;
        }
    }
}
