/*
 * Describes the limits, default and step of an integer parameter type. A fresh instance allows the
 * full int range with step 1, and values can be copied from another instance or imported from the
 * meta model.
 */
using System;

namespace Jalvetia.Obvono.Core.DataModel
{
    public class Int32ParameterType : BaseParameterType, ICloneable
    {       
        public int AbsoluteMaximum { get; set; }
        public int AbsoluteMinimum { get; set; }
        public int DefaultValue { get; set; }
        public int StepSize { get; set; }
        public uint Unit { get; set; }

        public Int32ParameterType()
        {
            AbsoluteMaximum = int.MaxValue;
            AbsoluteMinimum = int.MinValue;
            StepSize = 1;
        }

        /// <summary>
        /// This constructor does not run the default one, so with a null source the limits and
        /// StepSize stay at 0 rather than the full range with step 1.
        /// </summary>
        public Int32ParameterType(Int32ParameterType oldType) : base(oldType)
        {
            if (oldType != null)
            {
                AbsoluteMaximum = oldType.AbsoluteMaximum;
                AbsoluteMinimum = oldType.AbsoluteMinimum;
                DefaultValue = oldType.DefaultValue;
                StepSize = oldType.StepSize;
                Unit = oldType.Unit;
            }
        }

        /// <summary>
        ///     Updates this instance with the values from the given MetaModel.
        /// </summary>
        /// <param name="typeI32">The type i32.</param>
        public void ImportFromMetaModel(jalvetia.x1meta.X1MetaParamTypeInt32 typeI32)
        {
            // A null model leaves everything unchanged; Unit is never imported and keeps its
            // current value.
            if (typeI32 != null)
            {
                AbsoluteMaximum = typeI32.abs_maximum;
                AbsoluteMinimum = typeI32.abs_minimum;
                DefaultValue = typeI32.default_val;
                StepSize = typeI32.step_size;
            }
        }

        /// <summary>
        /// Returns the copy typed as object to satisfy ICloneable, so callers cast it back.
        /// </summary>
        public object Clone()
        {
            return new Int32ParameterType(this);
        }
    }
}
