/*
 * Common base for menu tree entries: identifiers, visibility settings, display order and an empty
 * dispose hook that subclasses override to release their children.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using jalvetia.x1menutree.v00;

namespace Jalvetia.Obvono.Core.DataModel
{
    public abstract class MenuModelEntry : IDisposable
    {
        public uint Guid { get; set; }

        public uint TextGuid { get; set; }
        public uint IconGuid { get; set; }

        public bool IsVisible { get; set; } = true;

        public string Name { get; set; }
        public int Order { get; set; }

        public uint HideIfNotPresentGuid { get; set; }
        
        public bool Refresh { get; set; }
        public uint VisibleReference { get; set; }
    public bool EqualCondition { get; set; }
    public int VisibleValue { get; set; }
    /// <summary>
    /// Sorts ascending by Order; for example, orders 3 and 7 give -4, so the entry with order 3
    /// comes first.
    /// </summary>
    public static int CompareByOrder(MenuModelEntry x, MenuModelEntry y) {
      return x.Order - y.Order;
    }

        /// <summary>
        /// Does nothing here; MenuModelNode and MenuModelParam override it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
  
}
