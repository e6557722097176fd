/*
 * Event data carrying any selected object as an untyped reference, which handlers must cast.
 */
using System;
namespace galvitix.obvono.Core.Utilities.EventArgs
{
    public class ObjectSelectedEventArg : System.EventArgs
    {
        public object Selected { get; set; }
        public ObjectSelectedEventArg(object selected)
        {
            Selected = selected;
        }
    }
}
