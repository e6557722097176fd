using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Represents the FunctionalBlockType definition of a meta model.
    /// </summary>
    /// <seealso cref="EntityBase" />
    public class FunctionalBlockType : EntityBase
    {
        /// <summary>
        /// Gets or sets the parameter types by GUID.
        /// For each parameter type a dictionary is created and get stored under the parameter type guid.
        /// </summary>
        /// <value>
        /// The parameter types by GUID.
        /// </value>
        public Dictionary<uint,BaseParameterType> ParamTypesByGuid { get; set; }

        /// <summary>
        /// Disposes every parameter type it holds, so these types must not be used by anything that
        /// lives longer than this object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (ParamTypesByGuid != null)
                {
                    foreach (var type in ParamTypesByGuid.Values)
                    {
                        type.Dispose();
                    }
                    ParamTypesByGuid.Clear();
                }  
            }
        }
    }
}
