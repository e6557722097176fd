/*
 * A menu tree node built from an X1MenuNode, holding parameter leaves, visible sub-entries and
 * hidden nodes. GetAllParameters gathers parameters from a fixed depth of that tree.
 * RemoveParameterByGuid deletes leaves by parameter guid, recursing through sub-entries. Dispose
 * disposes the children and then drops every reference.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using jalvetia.x1menutree.v00;

namespace Jalvetia.Obvono.Core.DataModel
{
    public class MenuModelNode : MenuModelEntry
    {
        /// <summary>
        /// Parameter leaves directly under this node; both constructors leave this null.
        /// </summary>
        public List<MenuModelParam> Leafs;
        /// <summary>
        /// Nodes kept out of SubEntries whose leaves still count for GetAllParameters and
        /// RemoveParameterByGuid.
        /// </summary>
        public List<MenuModelNode> HiddenNodes;
        public bool AsTable { get; set; }
        public ObservableCollection<MenuModelEntry> SubEntries { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="MenuModelNode"/> class. (for XAML viewer in Visual Studio)
        /// </summary>
        public MenuModelNode()
        {
        }

        public MenuModelNode(X1MenuNode node)
        {
            // A null node leaves every value at its default, with IsVisible still true.
            if (node != null)
            {
                TextGuid = node.textguid;
                Order = node.order;
                Guid = node.guid;
                IconGuid = node.icon_guid;
                // AsTable is set when the IsTable bit is present in the flags.
                AsTable = ((node.flags & (int)MenuFlags.IsTable) != 0);
                HideIfNotPresentGuid = node.HideIfDeviceNotPresent;
                VisibleReference = node.VisibleReference;
                VisibleValue = node.VisibleValue;
                // Any non-zero VisibleCondition sets EqualCondition.
                EqualCondition = node.VisibleCondition == 0 ? false : true;
                Refresh = node.Refresh;
            }
        }


        /// <summary>
        /// Collects from this node's leaves, each sub-entry's leaves, the leaves of each
        /// sub-entry's hidden nodes, and the leaves of this node's own hidden nodes; deeper levels
        /// are not visited. Leaves without a parameter are skipped and duplicates are kept, so a
        /// node with nothing filled in gives an empty list.
        /// </summary>
        public List<BaseParameter> GetAllParameters()
        {
            List<BaseParameter> parameters = new List<BaseParameter>();


            if (Leafs != null)
            {
                //get parameters in current node
                foreach (MenuModelParam param in Leafs)
                {
                    if (param?.Param != null)
                    {
                        parameters.Add(param.Param);
                    }
                }
            }

            // The foreach casts each entry of SubEntries to MenuModelNode, so a MenuModelParam in
            // it would throw InvalidCastException.
            if (SubEntries != null)
            {
                //get in itself
                foreach (MenuModelNode node in SubEntries)
                {
                    //get parameters in current node
                    if (node.Leafs != null)
                    {
                        foreach (MenuModelParam param in node.Leafs)
                        {
                            if (param?.Param != null)
                            {
                                parameters.Add(param.Param);
                            }
                        }
                    }

                    if (node.HiddenNodes != null)
                    {
                        //get in the nodes hiding inside itself
                        foreach (MenuModelNode nodeHidden in node.HiddenNodes)
                        {
                            //get parameters in current node
                            if (nodeHidden.Leafs != null)
                            {
                                foreach (MenuModelParam param in nodeHidden.Leafs)
                                {
                                    if (param?.Param != null)
                                    {
                                        parameters.Add(param.Param);
                                    }
                                }
                            }
                        }
                    }

                }
            }

            if (HiddenNodes != null)
            {
                //and the hidden nodes
                foreach (MenuModelNode node in HiddenNodes)
                {
                    //get parameters in current node
                    if (node.Leafs != null)
                    {
                        foreach (MenuModelParam param in node.Leafs)
                        {
                            if (param?.Param != null)
                            {
                                parameters.Add(param.Param);
                            }
                        }
                    }
                }
            }

            return parameters;
        }

        public void RemoveParameterByGuid(uint guid)
        {
            // Leaves whose parameter guid matches are removed; null leaves and leaves without a
            // parameter never match and stay.
            Leafs?.RemoveAll(leaf => leaf?.Param?.Guid == guid);
           

            // Sub-entries are searched recursively, so matches are removed at any depth below
            // them, with the same cast to MenuModelNode as in GetAllParameters.
            if (SubEntries != null)
            {
                foreach (MenuModelNode node in SubEntries)
                {
                    node.RemoveParameterByGuid(guid);
                }
            }

            if (HiddenNodes != null)
            {
                // Hidden nodes are not recursed as a whole: their own leaves and sub-entries are
                // cleaned, but their own hidden nodes are not.
                foreach (MenuModelNode hideNode in HiddenNodes)
                {
                    hideNode.Leafs?.RemoveAll(leaf => leaf?.Param?.Guid == guid);

                    if (hideNode.SubEntries != null)
                    {
                        foreach (MenuModelNode node in hideNode.SubEntries)
                        {
                            node.RemoveParameterByGuid(guid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Children are disposed before the lists are cleared and set to null, so a second call
        /// finds the lists null and only resets the fields again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (HiddenNodes != null)
            {
                foreach (MenuModelNode menu in HiddenNodes)
                {
                    menu.Dispose();
                }
                HiddenNodes.Clear();
            }

            if (SubEntries != null)
            {
                foreach (MenuModelEntry menu in SubEntries)
                {
                    menu.Dispose();
                }
                SubEntries.Clear();
            }

            if (Leafs != null)
            {
                foreach (MenuModelParam leaf in Leafs)
                {
                    // Leaves are disposed but the list is not cleared; it is dropped below
                    // instead.
                    leaf.Dispose();
                }
            }
            Leafs = null;
            Name = null;
            SubEntries = null;
            HiddenNodes = null;
        }
    }
}
