/*
 * Base for entries of a monitoring tree, holding identifiers, display order, refresh and
 * visibility-related fields; CompareByOrder lets entry lists be sorted by Order.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using System;

namespace Jalvetia.Obvono.Core.DataModel
{
    public abstract class MonitorModelEntry
    {
        public uint Guid { get; set; }
        public uint TextGuid { get; set; }
        public uint IconGuid { get; set; }
        public String Name { get; set; }
        public int Order { get; set; }

        public uint HideIfNotPresentGuid { get; set; }

        public bool Refresh { get; set; }

        public uint VisibleReference { get; set; }
        public bool EqualCondition { get; set; }
        public int VisibleValue { get; set; }

        /// <summary>
        /// Returns x.Order minus y.Order, e.g. 3 and 5 give -2, so lower Order sorts first.
        /// </summary>
        public static int CompareByOrder(MonitorModelEntry x, MonitorModelEntry y)
        {
            return x.Order - y.Order;
        }
    }
}
