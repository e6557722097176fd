/*
 * Holds a polarity restriction model with a flag saying whether it is a fallback. Both are plain
 * settable properties, and Dispose does nothing.
 */
using System;
using prineNia;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    public class PolarityDefinitionRestrictionData : IDisposable
    {
        public PolarityDefinitionRestriction PolarityRestrictionModel { get; set; }

        public PolarityDefinitionRestrictionData() { }

        public PolarityDefinitionRestrictionData(PolarityDefinitionRestriction model, bool isFallback) : this()
        {
            IsFallback = isFallback;
            PolarityRestrictionModel = model;
        }

        public bool IsFallback { get; set; }

        public void Dispose()
        {
        }
    }
}
