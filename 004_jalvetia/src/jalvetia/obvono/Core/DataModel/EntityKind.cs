using System;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Abstract memory model structural entity kind.
    /// </summary>
    public enum EntityKind
    {
        /// <summary>
        /// Undefined entity.
        /// </summary>
        Undefined,

        /// <summary>
        /// Building block subcomponent.
        /// </summary>
        BuildingBlockSubCmp,

        /// <summary>
        /// Building block.
        /// </summary>
        BuildingBlock,

        /// <summary>
        /// Functional block type.
        /// </summary>
        FunctionalBlockType,

        /// <summary>
        /// Functional block array.
        /// </summary>
        FunctionalBlockArray,

        /// <summary>
        /// Concrete functional block.
        /// </summary>
        ConcreteFunctionalBlock,

        /// <summary>
        /// Functional block load flag.
        /// </summary>
        FunctionalBlockLoadFlag,

        /// <summary>
        /// Abstract parameter.
        /// </summary>
        AbstractParameter,

        /// <summary>
        /// Concrete parameter.
        /// </summary>
        ConcreteParameter,

        /// <summary>
        /// Enum definition.
        /// </summary>
        EnumDefinition,
    }
}
