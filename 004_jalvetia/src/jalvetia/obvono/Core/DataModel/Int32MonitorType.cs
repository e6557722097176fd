using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// represent's your Int32MonitorType
    /// </summary>
    /// <seealso cref="BaseMonitorType" />
    public class Int32MonitorType : BaseMonitorType
    {
        /// <summary>
        /// Gets or sets the absolute maximum.
        /// </summary>
        /// <value>The absolute maximum.</value>
        public int AbsoluteMaximum { get; set; }

        /// <summary>
        /// Gets or sets the absolute minimum.
        /// </summary>
        /// <value>The absolute minimum.</value>
        public int AbsoluteMinimum { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public int DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the soft maximum.
        /// </summary>
        /// <value>The soft maximum.</value>
        public int SoftMaximum { get; set; }

        /// <summary>
        /// Gets or sets the soft minimum.
        /// </summary>
        /// <value>The soft minimum.</value>
        public int SoftMinimum { get; set; }

        /// <summary>
        /// Gets or sets the size of the step.
        /// </summary>
        /// <value>The size of the step.</value>
        public int StepSize { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public uint Unit { get; set; }

        /// <summary>
        /// All values start at 0 until they are imported or copied.
        /// </summary>
        public Int32MonitorType()
        {
        }

        /// <summary>
        /// A null source gives an instance that only the base constructor sets up. Unit is copied.
        /// </summary>
        public Int32MonitorType(Int32MonitorType oldType) : base(oldType)
        {
            if (oldType != null)
            {
                AbsoluteMaximum = oldType.AbsoluteMaximum;
                AbsoluteMinimum = oldType.AbsoluteMinimum;
                DefaultValue = oldType.DefaultValue;
                SoftMaximum = oldType.SoftMaximum;
                SoftMinimum = oldType.SoftMinimum;
                StepSize = oldType.StepSize;
                Unit = oldType.Unit;
            }
        }

        /// <summary>
        /// Imports the content from a meta model definition.
        /// </summary>
        /// <param name="typeI32">The meta representation of a variable type for i32 datatype.</param>
        public void ImportFromMetaModel(X1MetaParamTypeInt32 typeI32)
        {
            if (typeI32 != null)
            {
                // Unit is not imported here. AllwaysRegistrable is imported, but the copy
                // constructor does not copy it here.
                AbsoluteMaximum = typeI32.abs_maximum;
                AbsoluteMinimum = typeI32.abs_minimum;
                DefaultValue = typeI32.default_val;
                SoftMaximum = typeI32.soft_maximum;
                SoftMinimum = typeI32.soft_minimum;
                StepSize = typeI32.step_size;
                // Throws if pt_common or mon_attr is null in the meta data.
                AllwaysRegistrable = typeI32.pt_common.mon_attr.allwaysregistrable;
            }
        }
    }
}
