using System;
using JetBrains.Annotations;
using jalvetia.x1meta;


namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// represent's your DataModel Float32ParameterType
    /// </summary>
    /// <seealso cref="BaseParameterType" />
    /// <seealso cref="ICloneable" />
    public class Float32ParameterType : BaseParameterType, ICloneable
    {
        private float _absoluteMaximum;
        private float _absoluteMinimum;

        /// <summary>
        /// Initializes a new instance of the <see cref="Float32ParameterType"/> class.
        /// <param name="oldType"> The old float 32 parameter type. </param>
        /// </summary> 
        public Float32ParameterType(Float32ParameterType oldType)
            : base(oldType) 
        {
            // Copies every value, Unit included. A null source keeps the base defaults, not the
            // wide limits of the default constructor.
            if (oldType != null)
            {
                AbsoluteMaximum = oldType.AbsoluteMaximum;
                AbsoluteMinimum = oldType.AbsoluteMinimum;
                DefaultValue = oldType.DefaultValue;
                Float32Kind = oldType.Float32Kind;
                StepSize = oldType.StepSize;
                TargetScale = oldType.TargetScale;
                Unit = oldType.Unit;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Float32ParameterType"/> class.
        /// </summary>
        public Float32ParameterType()
        {
            // The widest limits and a step of 1, so a new type accepts any value until values are
            // imported.
            AbsoluteMaximum = float.MaxValue;
            AbsoluteMinimum = float.MinValue;
            StepSize = 1.0f;
        }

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
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public uint Unit { get; set; }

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
        /// Imports content from a given meta model.
        /// </summary>
        /// <param name="typeF32">The meta datamodel for F32 datatype.</param>
        public void ImportFromMetaModel(X1MetaParamTypeF32 typeF32)
        {
            if (typeF32 != null)
            {
                AbsoluteMaximum = typeF32.abs_maximum;
                AbsoluteMinimum = typeF32.abs_minimum;
                DefaultValue = typeF32.default_val;
                // Direct cast from the meta kind number, so the two enums must use the same
                // numbers.
                Float32Kind = (Float32Kind)typeF32.f32_kind;
                StepSize = typeF32.step_size;
                TargetScale = typeF32.target_scale;
            }
        }

        /// <summary>
        /// gets or sets the absolute maximum value possible for this Float32 variable type
        /// </summary>
        public float AbsoluteMaximum
        {
            [UsedImplicitly]
            get { return _absoluteMaximum; }
            // Raises a change event, which makes a Float32Parameter that uses this type work out
            // its limits again.
            set
            {
                _absoluteMaximum = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// gets or sets the absolute minimum value possible for this Float32 variable type
        /// </summary>
        public float AbsoluteMinimum
        {
            [UsedImplicitly]
            get { return _absoluteMinimum; }
            set
            {
                _absoluteMinimum = value;
                OnPropertyChanged();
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
            string result;
            switch (kind)
            {
                case Float32Kind.NoDecimals:
                    // no decimal digits
                    result = val.ToString("F0"); 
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
                default:
                    result = val.ToString();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            return new Float32ParameterType(this);
        }
    }
}
