/*
 * Follows the same flow as the generic data abstraction, but on memoryFunctionQX1. A seat type's
 * ActualValue is copied there and memoryFunctionQX1Specified is set, while null models and other
 * value types are ignored. MemoryFunction returns the field regardless of the flag and needs a
 * non-null model.
 */
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using prineNia;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride
{
    [ExcludeFromCodeCoverage]
    internal class MemorySeatingRestrictionDataAbstractionPride : IMemorySeatingRestrictionDataBranding
    {
        public void MemoryFunctionIdOnPropertyChanged(MemorySeatingRestriction memorySeatingRestrictionModel,
            object type)
        {
            if (memorySeatingRestrictionModel == null)
            {
                return;
            }

            if (!(type is X1SeatTypeEnum seatTypeEnum))
            {
                return;
            }

            memorySeatingRestrictionModel.memoryFunctionQX1 = seatTypeEnum.ActualValue;                        
            memorySeatingRestrictionModel.memoryFunctionQX1Specified = true;
        }

        public uint MemoryFunction(MemorySeatingRestriction memorySeatingRestrictionModel)
            => memorySeatingRestrictionModel.memoryFunctionQX1;
    }
}
