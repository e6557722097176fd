using Jalvetia.Edes.Output;

// ReSharper disable once CheckNamespace
namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Shared metadata of a parameter type. The copy constructor copies access mode, parent
    /// references and access groups.
    /// </summary>
    public abstract class BaseParameterType : EntityBase
    {
        protected BaseParameterType(BaseParameterType oldType) : base(oldType)
        {
            if (oldType != null)
            {
                AccessMode = oldType.AccessMode;
                BaseParentRef = oldType.BaseParentRef;
                FbtRef = oldType.FbtRef;
                ReadAccessGroup = oldType.ReadAccessGroup;
                WriteAccessGroup = oldType.WriteAccessGroup;
            }
        }

        protected BaseParameterType()
        {
        }

        /// <summary>
        /// IE AM_RO
        /// </summary>
        public EAccessMode AccessMode { get; set; }

        /// <summary>
        /// Backlink to parent FBType
        /// </summary>
        internal FunctionalBlockType BaseParentRef { get; set; }

        /// <summary>
        /// The parent FBType, to get the object reference
        /// </summary>
        public FunctionalBlockType FbtRef { get; set; }

        /// <summary>
        /// Axs Group to read. If message param access level is not contained, device is allowed to read
        /// </summary>
        public uint ReadAccessGroup { get; set; }

        /// <summary>
        /// Axs Group with write access level. If message param access level is not contained, device is allowed to write
        /// </summary>
        public uint WriteAccessGroup { get; set; }
    }
}
