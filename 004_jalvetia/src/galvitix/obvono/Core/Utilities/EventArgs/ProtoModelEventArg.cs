/*
 * Event data wrapping a ModelRoot instance, supplied through the constructor and exposed as a
 * settable property.
 */
using System;
using Jalvetia.Obvono.Core.DataModel;
namespace galvitix.obvono.Core.Utilities.EventArgs
{
    public class ProtoModelEventArg : System.EventArgs
    {
        public ModelRoot Model { get; set; }
        public ProtoModelEventArg(ModelRoot model)
        {
            Model = model;
        }
    }
}
