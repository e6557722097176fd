/*
 * Copies a seat type's ActualValue into the restriction's memoryFunctionGEN field and marks it
 * specified. A null model, or any value that is not an X1SeatTypeEnum, is ignored. MemoryFunction
 * reads the field back without checking the flag and needs a non-null model.
 */
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using prineNia;
using System.Diagnostics.CodeAnalysis;

namespace Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride
{
    [ExcludeFromCodeCoverage]
    internal class MemorySeatingRestrictionDataAbstractionGeneric : IMemorySeatingRestrictionDataBranding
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

            memorySeatingRestrictionModel.memoryFunctionGEN = seatTypeEnum.ActualValue;
            memorySeatingRestrictionModel.memoryFunctionGENSpecified = true;            
        }

        public uint MemoryFunction(MemorySeatingRestriction memorySeatingRestrictionModel)
            => memorySeatingRestrictionModel.memoryFunctionGEN;
    }
}
