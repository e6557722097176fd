/*
 * Wraps one MemorySeatingRestriction model in two editable wrappers, one for the restriction type
 * and one for the memory function id. Restriction type changes are written back here and mark the
 * value as specified. The memory function id is read and written through the infrastructure
 * manager's memory seating abstraction when one exists. Without a model, both wrapper properties
 * return null.
 */
using prineNia;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;
using System;
using System.ComponentModel;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    ///     evaluates the Data Model of the Memory Seating Restriction
    /// </summary>
    public class MemorySeatingRestrictionData : IDisposable
    {
        #region private fields

        private readonly X1SeatTypeEnum _restrictionType = new X1SeatTypeEnum();
        private readonly X1SeatTypeEnum _memoryFunctionIdType = new X1SeatTypeEnum();

        #endregion private fields

        #region public properties

        public MemorySeatingRestriction MemorySeatingRestrictionModel { get; set; }
        public bool IsFallback { get; set; }

        public X1SeatTypeEnum RestrictionType
        {
            get => MemorySeatingRestrictionModel == null ? null : _restrictionType;
            set
            {
                if (MemorySeatingRestrictionModel != null)
                {
                    MemorySeatingRestrictionModel.restrictionType = value.ActualValue;
                    _restrictionType.ActualValue = value.ActualValue;
                    MemorySeatingRestrictionModel.restrictionTypeSpecified = true;
                }
            }
        }

        public X1SeatTypeEnum MemoryFunctionId => MemorySeatingRestrictionModel == null ? null : _memoryFunctionIdType;

        #endregion public properties

        #region constructor and destructor

        /// <summary>
        /// Leaves both wrappers unattached, so their properties return null and the RestrictionType
        /// setter does nothing.
        /// </summary>
        public MemorySeatingRestrictionData()
        {
        }

        public MemorySeatingRestrictionData(MemorySeatingRestriction model, bool isFallback)
        {
            IsFallback = isFallback;
            MemorySeatingRestrictionModel = model;

            // Unlike DriveRestrictionData, each handler is attached before the initial value is
            // assigned. If the wrapper raises PropertyChanged on that assignment, loading already
            // sets restrictionTypeSpecified and passes the loaded memory function to the
            // abstraction.
            _restrictionType.EnumParamTypeRef = MemorySeatingRestrictionModel.RestrictionType;
            _restrictionType.PropertyChanged += RestrictionTypeOnPropertyChanged;
            _restrictionType.ActualValue = MemorySeatingRestrictionModel.restrictionType;

            _memoryFunctionIdType.EnumParamTypeRef = MemorySeatingRestrictionModel.MemoryFunctionIdType;
            _memoryFunctionIdType.PropertyChanged += MemoryFunctionIdOnPropertyChanged;
            // When the infrastructure manager or its abstraction is null, the memory function id
            // starts at 0.
            _memoryFunctionIdType.ActualValue = ObvonoInfrastructureProvider.InfrastructureManager?.MemorySeatingRestrictionDataAbstraction?.MemoryFunction(MemorySeatingRestrictionModel) ?? 0u;
        }

        public void Dispose()
        {
            _restrictionType?.Dispose();
            _memoryFunctionIdType?.Dispose();
        }

        #endregion constructor and destructor

        #region Property changed methods

        /// <summary>
        /// For any property change of the sender, writes its value to memoryFunctionGEN and sets
        /// memoryFunctionGENSpecified.
        /// </summary>
        private void MemoryFunctionIdOnPropertyChangedGen(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (MemorySeatingRestrictionModel != null)
            {
                if (sender is X1SeatTypeEnum propertySender)
                {
                    MemorySeatingRestrictionModel.memoryFunctionGEN = propertySender.ActualValue;
                    MemorySeatingRestrictionModel.memoryFunctionGENSpecified = true;
                }
            }
        }

        // Executed when memory function is changed
        private void MemoryFunctionIdOnPropertyChanged(object sender, PropertyChangedEventArgs e) =>
            ObvonoInfrastructureProvider.InfrastructureManager?.MemorySeatingRestrictionDataAbstraction?.MemoryFunctionIdOnPropertyChanged(MemorySeatingRestrictionModel, sender);

        /// <summary>
        /// Copies the wrapper value into restrictionType for any property name and marks it as
        /// specified, as the RestrictionType setter does.
        /// </summary>
        private void RestrictionTypeOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (MemorySeatingRestrictionModel != null)
            {
                if (sender is X1SeatTypeEnum propertySender)
                {
                    MemorySeatingRestrictionModel.restrictionType = propertySender.ActualValue;
                    MemorySeatingRestrictionModel.restrictionTypeSpecified = true;
                }
            }
        }
        #endregion Property changed methods
    }
}
