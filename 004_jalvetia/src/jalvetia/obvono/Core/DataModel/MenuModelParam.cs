using System;
using jalvetia.x1menutree.v00;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Menu entry for one setting, built from a menu leaf; the parameter is attached later.
    /// </summary>
    public class MenuModelParam : MenuModelEntry, IDisposable
    {
        public uint ChildGuid { get; set; }
        public BaseParameter Param { get; set; }
        public bool IsSystemFunction { get; set; }
        public uint? Flags { get; set; }
    
        /// <summary>
        ///     Initializes a new instance of the <see cref="MenuModelParam" /> class.
        /// </summary>
        /// <param name="menuLeaf">
        ///     The menu leaf as the base from that all parameters related information were taken from.
        /// </param>
        public MenuModelParam(X1MenuLeaf menuLeaf)
        {
            // A null menu leaf throws here.
            ChildGuid = menuLeaf.child_guid;
            Flags = menuLeaf.flags;
            Order = menuLeaf.order;
            IsSystemFunction = menuLeaf.IsSysFunct;
            HideIfNotPresentGuid = menuLeaf.HideIfDeviceNotPresent;
            VisibleReference = menuLeaf.VisibleReference;
            VisibleValue = menuLeaf.VisibleValue;
            // Any non-zero condition counts as an equal condition.
            EqualCondition = menuLeaf.VisibleCondition == 0 ? false : true;
            Refresh = menuLeaf.Refresh;
        }

        /// <summary>
        /// Resets every field and drops the parameter reference without disposing the parameter,
        /// which other owners may still use.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ChildGuid = 0;
            Flags = 0;
            Order = 0;
            IsSystemFunction = false;
            HideIfNotPresentGuid = 0;
            VisibleReference = 0;
            VisibleValue = 0;
            EqualCondition = false;
            Refresh = false;
            Name = String.Empty;
            Param = null;
        }
    }
}
