using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// represent's your Float32MonitorType
    /// </summary>
    /// <seealso cref="BaseMonitorType" />
    public class Float32MonitorType : BaseMonitorType
    {
        /// <summary>
        /// Gets or sets the absolute maximum.
        /// </summary>
        /// <value>The absolute maximum.</value>
        public float AbsoluteMaximum { get; set; }

        /// <summary>
        /// Gets or sets the absolute minimum.
        /// </summary>
        /// <value>The absolute minimum.</value>
        public float AbsoluteMinimum { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public float DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the kind of the F32.
        /// </summary>
        /// <value>The kind of the F32.</value>
        public Float32Kind Float32Kind { get; set; }

        /// <summary>
        /// Gets or sets the soft maximum.
        /// </summary>
        /// <value>The soft maximum.</value>
        public float SoftMaximum { get; set; }

        /// <summary>
        /// Gets or sets the soft minimum.
        /// </summary>
        /// <value>The soft minimum.</value>
        public float SoftMinimum { get; set; }

        /// <summary>
        /// Gets or sets the size of the step.
        /// </summary>
        /// <value>The size of the step.</value>
        public float StepSize { get; set; }

        /// <summary>
        /// Gets or sets the target scale.
        /// </summary>
        /// <value>The target scale.</value>
        public float TargetScale { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public uint Unit { get; set; }

        /// <summary>
        /// All limits, step size and scale start at 0 until ImportFromMetaModel or the copy
        /// constructor sets them.
        /// </summary>
        public Float32MonitorType()
        {
        }

        /// <summary>
        /// Copies every value, Unit included. A null source gives an instance that only the base
        /// constructor sets up.
        /// </summary>
        public Float32MonitorType(Float32MonitorType oldType) : base(oldType) 
        {
            if (oldType != null)
            {
                AbsoluteMaximum = oldType.AbsoluteMaximum;
                AbsoluteMinimum = oldType.AbsoluteMinimum;
                DefaultValue = oldType.DefaultValue;
                Float32Kind = oldType.Float32Kind;
                SoftMaximum = oldType.SoftMaximum;
                SoftMinimum = oldType.SoftMinimum;
                StepSize = oldType.StepSize;
                TargetScale = oldType.TargetScale;
                Unit = oldType.Unit;
            }
        }

        /// <summary>
        /// Imports the content from a meta model definition.
        /// </summary>
        /// <param name="typeF32">The meta representation of a variable type for F32 datatype.</param>
        public void ImportFromMetaModel(X1MetaParamTypeF32 typeF32)
        {
            if (typeF32 != null)
            {
                AbsoluteMaximum = typeF32.abs_maximum;
                AbsoluteMinimum = typeF32.abs_minimum;
                DefaultValue = typeF32.default_val;
                // Direct cast from the meta kind number, so the two enums must use the same
                // numbers.
                Float32Kind = (Float32Kind) typeF32.f32_kind;                
                SoftMaximum = typeF32.soft_maximum;
                SoftMinimum = typeF32.soft_minimum;
                StepSize = typeF32.step_size;
                TargetScale = typeF32.target_scale;
              }
        }

        /// <summary>
        /// Formats the float.
        /// </summary>
        /// <param name="val">The value.</param>
        /// <param name="kind">The kind.</param>
        /// <returns></returns>
        public static string FormatFloat(float val, Float32Kind kind)
        {
            string result = null;
            switch (kind)
            {
                case Float32Kind.NoDecimals:
                    result = val.ToString("F0"); // no decimal digits
                    break;
                case Float32Kind.OneDecimal:
                    result = val.ToString("F1");
                    break;
                case Float32Kind.TwoDecimals:
                    result = val.ToString("F2");
                    break;
                case Float32Kind.ThreeDecimals:
                    result = val.ToString("F3");
                    break;
                case Float32Kind.FourDecimals:
                    result = val.ToString("F4");
                    break;
                // Any other kind uses the default float text, with no fixed number of digits.
                default:
                    result = val.ToString();
                    break;
            }

            return result;
        }
    }
}
