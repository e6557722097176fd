/*
 * Builds the monitor view model tree from imported monitor nodes. CreateParamDict first flattens
 * every parameter of the model's functional blocks and block arrays into a static lookup by
 * parameter guid. BuildSubNodesList then turns each node into a MonitorModelNode and recurses
 * through BuildNode and BuildItemsList, which resolve leaf guids against that lookup. Nodes with
 * neither leaves nor surviving sub-nodes are dropped, and every level is sorted by order.
 * CreateParamDict must therefore run before the tree is built, or leaves fall back to hex guid
 * names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Jalvetia.Obvono.Core.DataModel;
using jalvetia.monitortree;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Logic
{
    public static class MonitorValueTree
    {
        /// <summary>
        /// Returns null, not an empty list, for null or empty input; nodes for which BuildNode
        /// reports no content are left out of the result.
        /// </summary>
        public static List<MonitorModelNode> BuildSubNodesList(List<MonitorNode> aNodes)
        {
            if (aNodes == null || aNodes.Count == 0)
            {
                return null;
            }

            List<MonitorModelNode> subNodes = new List<MonitorModelNode>(aNodes.Count);
            foreach (MonitorNode cNode in aNodes)
            {
                MonitorModelNode newNode = new MonitorModelNode
                {
                    Guid = cNode.guid,
                    TextGuid = cNode.textguid,
                    Order = cNode.order,
                    IconGuid = cNode.icon_guid,
                    AsTable = cNode.asTable != 0,
                    HideIfNotPresentGuid = cNode.HideIfDeviceNotPresent,
                    VisibleReference = cNode.VisibleReference,
                    VisibleValue = cNode.VisibleValue,
                    EqualCondition = cNode.VisibleConditionSpecified,
                    Refresh = cNode.Refresh
                };
                // Every node is named with this fixed text, since it is not blank.
                string textFromDictionary = "Text Unavailable MonitorValueTree!!";
                if (!string.IsNullOrWhiteSpace(textFromDictionary))
                {
                    newNode.Name = textFromDictionary;
                } // Text is inserted by size
                else
                {
                    newNode.Name = newNode.TextGuid.ToString("x8");
                }

                // BuildNode recurses into the children through BuildSubNodesList, so a whole
                // subtree is built before its parent is kept or dropped.
                if (BuildNode(newNode, cNode.leafs, cNode.sub_nodes))
                {
                    subNodes.Add(newNode);
                }
            }
            subNodes.Sort(MonitorModelEntry.CompareByOrder);

            return subNodes;
        }

        /// <summary>
        /// Parameter lookup shared by every BuildItemsList call; it starts empty and is replaced as
        /// a whole by CreateParamDict.
        /// </summary>
        private static Dictionary<uint, BaseParameter> _paramDictionary = new Dictionary<uint, BaseParameter>();
        /// <summary>
        /// A null root or a null block map returns early and keeps the previous lookup. Entries
        /// that are not FunctionalBlock are cast to FunctionalBlockArray, so any other entity type
        /// throws InvalidCastException.
        /// </summary>
        public static void CreateParamDict(MonitorRoot aModelRoot)
        {
            if (aModelRoot == null)
            {
                return;
            }

            if (aModelRoot.FuncBlocksAndArraysByGuid == null)
            {
                return;
            }

            // Built in a local first, so a duplicate parameter Guid, which makes Add throw
            // ArgumentException, leaves the previous lookup in place.
            Dictionary<uint, BaseParameter> paramDictionary = new Dictionary<uint, BaseParameter>();
            // Get FunctionalBlocks and Arrays and enter each Param of their givenFnBlocks
            foreach (KeyValuePair<uint, EntityBase> fnKvp in aModelRoot.FuncBlocksAndArraysByGuid)
            {
                // Add Params of FnBlocks directly
                if (fnKvp.Value is FunctionalBlock aKvpFnBlock)
                {
                    if (aKvpFnBlock.ParamsByGuid != null)
                    {
                        foreach (KeyValuePair<uint, BaseParameter> paramKvp in aKvpFnBlock.ParamsByGuid)
                        {
                            BaseParameter cParam = paramKvp.Value;
                            // Keyed by the parameter's own Guid, not by its key in ParamsByGuid.
                            paramDictionary.Add(cParam.Guid, cParam);
                        }
                    }
                }
                else // Add Params of FnBlocks of FnBlockArrays
                {
                    foreach (KeyValuePair<uint, FunctionalBlock> aKvpArrayFnBlock in ((FunctionalBlockArray)fnKvp.Value).FnBlocksByGuid)
                    {
                        FunctionalBlock aFnBlock = aKvpArrayFnBlock.Value;
                        // Add its Params
                        if (aFnBlock.ParamsByGuid != null)
                        {
                            foreach (KeyValuePair<uint, BaseParameter> paramKvp in aFnBlock.ParamsByGuid)
                            {
                                BaseParameter cParam = paramKvp.Value;
                                paramDictionary.Add(cParam.Guid, cParam);
                            }
                        }
                    }
                }
            }
            // Overwrite global value
            _paramDictionary = paramDictionary;
        }

        /// <summary>
        /// Returns whether node received any content. Leaves alone go to Leafs; sub-nodes alone go
        /// to HiddenNodes for a table node or SubEntries otherwise; both together are merged as
        /// decided below.
        /// </summary>
        private static bool BuildNode(MonitorModelNode node, List<MonitorLeaf> leafs, List<MonitorNode> sub_nodes)
        {
            if (leafs == null || leafs.Count == 0)
            {
                if (sub_nodes == null || sub_nodes.Count == 0)
                {
                    return false;
                }
            }

            List<MonitorModelParam> builtLeafList = BuildItemsList(leafs);
            if (sub_nodes == null || sub_nodes.Count == 0)                      // Caller has only leafs
            {
                if (builtLeafList == null || builtLeafList.Count == 0)          // Caller has no leafs
                {
                    return false;
                }
                node.Leafs = builtLeafList;                                     // mix
                return true;
            }

            // Children that build to nothing are already dropped here, and null means none
            // survived.
            List<MonitorModelNode> subNotdeList = BuildSubNodesList(sub_nodes);
            if (builtLeafList == null || builtLeafList.Count == 0)              // Caller has sub-nodes and no leafs
            {
                if (subNotdeList == null || subNotdeList.Count == 0)            // Caller has no leafs and no sub_nodes
                {
                    return false;
                }
                else if (node.AsTable)
                {
                    node.HiddenNodes = subNotdeList;                            // for table: Has only sub_nodes
                }
                else                                                            // node != table  && asSubEntry
                {
                    node.SubEntries = new ObservableCollection<MonitorModelEntry>(subNotdeList);
                }
                return true;
            }

            // Has Leafs and Sub_nodes
            List<MonitorModelEntry> combinedEntries = new List<MonitorModelEntry>();
            if (builtLeafList != null && builtLeafList.Count > 0)
            {
                combinedEntries.AddRange(builtLeafList);
            }
            if (subNotdeList != null && subNotdeList.Count > 0)
            {
                combinedEntries.AddRange(subNotdeList);
            }
            if (combinedEntries.Count == 0)
            {
                return false;
            }

            // random order in leafs and/or nodes in file - perform subitem order sort:
            combinedEntries.Sort(MonitorModelEntry.CompareByOrder);

            // Counts switches between leaf and sub-node runtime types along the sorted order.
            // Example: leaf 1, leaf 2, node 3 give one switch, so leaves and sub-nodes stay in
            // separate lists; leaf 1, node 2, leaf 3 give two switches, so the interleaved list
            // goes to SubEntries and Leafs is not set.
            Type previous = null;
            int typeChanges = 0;
            foreach (MonitorModelEntry cEntry in combinedEntries)
            {
                Type current = cEntry.GetType();
                if (previous != null && previous != current)
                {
                    typeChanges++;
                }

                previous = current;
            }

            if (typeChanges <= 1) //just one kind of node combinations, only 0 or 1 typechanges allowed!
            {
                node.Leafs = builtLeafList;
                node.SubEntries = new ObservableCollection<MonitorModelEntry>(subNotdeList);
            }
            else
            {
                node.SubEntries = new ObservableCollection<MonitorModelEntry>(combinedEntries);
            }

            return true;
        }

        /// <summary>
        /// Returns null for no leaves; otherwise one entry per leaf, sorted by order, whether or
        /// not its parameter is found.
        /// </summary>
        private static List<MonitorModelParam> BuildItemsList(List<MonitorLeaf> leafs)
        {
            if (leafs == null || leafs.Count == 0)
            {
                return null;
            }

            // The static reference is read once, so the whole list resolves against the same
            // lookup even if CreateParamDict replaces it meanwhile.
            Dictionary<uint, BaseParameter> dictionary = _paramDictionary;
            List<MonitorModelParam> paramList = new List<MonitorModelParam>(leafs.Count);
            foreach (MonitorLeaf x1ChildGuid in leafs)
            {
                MonitorModelParam paramItem = new MonitorModelParam {ChildGuid = x1ChildGuid.child_guid};
                paramItem.Order = x1ChildGuid.order;

                // SearchParameter
                BaseParameter  addpar = null;
                if (dictionary.TryGetValue(x1ChildGuid.child_guid, out addpar))
                {
                    paramItem.Name = GetParamNameWithTypeFallback(addpar);
                    paramItem.Param = addpar;
                }
                else
                {
                    // An unresolved guid such as 0x1A2B is named "@P: 00001a2b".
                    paramItem.Name = "@P: " + paramItem.ChildGuid.ToString("x8");
                }

                paramList.Add(paramItem);
            }
            paramList.Sort(MonitorModelEntry.CompareByOrder);

            return paramList;
        }

        /// <summary>
        /// A display name text guid of 0 means the parameter has no name of its own, so the name of
        /// its Int32, Enum or Float type is used; other data types and null give an empty string.
        /// The casts assume DataType matches the runtime type and throw InvalidCastException
        /// otherwise.
        /// </summary>
        private static string GetParamNameWithTypeFallback(BaseParameter addpar)
        {
            if (addpar == null)
            {
                return string.Empty;
            }
            if (addpar.DisplayNameTextGuid != 0)
            {
                return addpar.ActLangDisplayName;
            }
            switch (addpar.DataType)
            {
                case ParameterDataType.Int32:
                    return ((Int32MonitorValue) addpar).Int32ParamTypeRef.ActLangDisplayName;
                case ParameterDataType.Enum:
                    return ((EnumMonitorValue) addpar).EnumParamTypeRef.ActLangDisplayName;
                case ParameterDataType.Float:
                    return ((Float32MonitorValue) addpar).Float32ParamTypeRef.ActLangDisplayName;
                default:
                    return string.Empty;
            }
        }
    }
}
