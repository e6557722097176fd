/*
 * Builds the menu view model tree of parameters from imported menu nodes, resolving node names
 * through a language text store. CreateParamDict fills a static lookup of all parameters of the
 * model's functional blocks and block arrays by guid. BuildSubNodesList then creates a
 * MenuModelNode per menu node and recurses through BuildNode and BuildItemsList, which attach the
 * looked-up parameters to the leaves. Nodes left with no content are dropped and each level is
 * sorted by order, so CreateParamDict has to run first for leaves to resolve.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Jalvetia.Obvono.Core.DataModel;
using jalvetia.x1menutree.v00;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Logic
{
    public static class ParameterValueTree
    {
        /// <summary>
        /// Returns null for null or empty input. A null textContainer or a blank text names the
        /// node with the eight-digit lowercase hex of its TextGuid, so 0x2F gives "0000002f".
        /// </summary>
        public static List<MenuModelNode> BuildSubNodesList(List<X1MenuNode> aNodes,
                                                            SystemLanguageStorage textContainer)
        {
            if (aNodes == null || aNodes.Count == 0)
            {
                return null;
            }

            List<MenuModelNode> subNodes = new List<MenuModelNode>(aNodes.Count);
            foreach (X1MenuNode cNode in aNodes)
            {
                MenuModelNode newNode = new MenuModelNode(cNode);
                string textFromDictionary = textContainer?.GetTextFromDictionary(cNode.textguid);
                if (!string.IsNullOrWhiteSpace(textFromDictionary))
                {
                    newNode.Name = textFromDictionary;
                } // Text is inserted by size
                else
                {
                    newNode.Name = newNode.TextGuid.ToString("x8");
                }

                // The whole child subtree is built, and whether it is empty is known, before this
                // node is kept.
                if (BuildNode(newNode, cNode.leafs, cNode.sub_nodes, textContainer))
                {
                    subNodes.Add(newNode);
                }
            }
            subNodes.Sort(MenuModelEntry.CompareByOrder);

            return subNodes;
        }

        /// <summary>
        /// Shared by all BuildItemsList calls and replaced as a whole by CreateParamDict; this
        /// lookup is separate from the one in MonitorValueTree.
        /// </summary>
        private static Dictionary<uint, BaseParameter> _paramDictionary = new Dictionary<uint, BaseParameter>();
        public static void CreateParamDict(ModelRoot aModelRoot)
        {
            // A null model or one reporting zero parameters keeps the previous lookup unchanged.
            if (aModelRoot == null || aModelRoot.CountOfParams == 0)
            {
                return;
            }

            // Filled in a local and swapped in only at the end, so a duplicate parameter Guid,
            // which makes Add throw, leaves the old lookup active. Entries that are not
            // FunctionalBlock are cast to FunctionalBlockArray and throw InvalidCastException if
            // they are anything else.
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
                            paramDictionary.Add(cParam.Guid, cParam);
                        }
                    }
                }
                else // Add Params of FnBlocks of FnBlockArrays
                {
                    foreach (KeyValuePair<uint, FunctionalBlock> aKvpArrayFnBlock in ((FunctionalBlockArray) fnKvp.Value).FnBlocksByGuid)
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
        /// Reports whether node got content: leaves alone set Leafs, sub-nodes alone set
        /// HiddenNodes for a table node or SubEntries otherwise, and both together are merged by
        /// the type-change rule below.
        /// </summary>
        private static bool BuildNode(MenuModelNode node, List<X1MenuLeaf> leafs, List<X1MenuNode> sub_nodes,
                                      SystemLanguageStorage textContainer)
        {
            if (leafs == null || leafs.Count == 0)
            {
                if (sub_nodes == null || sub_nodes.Count == 0)
                {
                    return false;
                }
            }

            List<MenuModelParam>    builtLeafList = BuildItemsList(leafs);
            if (sub_nodes == null || sub_nodes.Count == 0)                      // Caller has only leafs
            {
                if (builtLeafList == null || builtLeafList.Count == 0)          // Caller has no leafs
                {
                    return false;
                }
                node.Leafs = builtLeafList;                                     // mix
                return true;
            }

            // Children that build to nothing are already filtered out, and null means none
            // survived.
            List<MenuModelNode> subNotdeList =  BuildSubNodesList(sub_nodes, textContainer);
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
                    node.SubEntries = new ObservableCollection<MenuModelEntry>(subNotdeList);
                }
                return true;
            }

            // Has Leafs and Sub_nodes
            List<MenuModelEntry> combinedEntries = new List<MenuModelEntry>();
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
            combinedEntries.Sort(MenuModelEntry.CompareByOrder);

            // Counts switches between parameter and node entries in the sorted order. Example:
            // node 1, node 2, param 3 is one switch, so Leafs and SubEntries keep them apart;
            // param 1, node 2, param 3 is two switches, and only the interleaved SubEntries list
            // is set.
            Type previous = null;
            int typeChanges = 0;
            foreach (MenuModelEntry cEntry in combinedEntries)
            {
                Type current = cEntry.GetType();
                if (previous != null && previous != current)
                {
                    typeChanges++;
                }

                previous = current;
            }

            if (typeChanges <= 1)                                               //just one kind of node combinations, only 0 or 1 typechanges allowed!   
            {
                node.Leafs = builtLeafList;
                node.SubEntries = new ObservableCollection<MenuModelEntry>(subNotdeList);
            }
            else
            {
                node.SubEntries = new ObservableCollection<MenuModelEntry>(combinedEntries);
            }

            return true;
        }
        /// <summary>
        /// One entry per leaf, whether or not its parameter resolves, sorted by order; null for no
        /// leaves.
        /// </summary>
        private static List<MenuModelParam> BuildItemsList(List<X1MenuLeaf> leafs)
        {
            if (leafs == null || leafs.Count == 0)
            {
                return null;
            }

            // Reading the static reference once keeps every leaf of this call on the same lookup.
            Dictionary<uint, BaseParameter> dictionary = _paramDictionary;
            List<MenuModelParam> paramList = new List<MenuModelParam>(leafs.Count);
            foreach (X1MenuLeaf x1ChildGuid in leafs)
            {
                MenuModelParam paramItem = new MenuModelParam(x1ChildGuid);

                // SearchParameter
                BaseParameter  addpar = null;
                if (dictionary.TryGetValue(x1ChildGuid.child_guid, out addpar))
                {
                    paramItem.Name = GetParamNameWithTypeFallback(addpar);
                    paramItem.Param = addpar;
                }
                else
                {
                    // Unresolved leaves are named from their ChildGuid, so 0x1A2B becomes "@P:
                    // 00001a2b".
                    paramItem.Name = "@P: " + paramItem.ChildGuid.ToString("x8");
                }

                paramList.Add(paramItem);
            }

            paramList.Sort(MenuModelEntry.CompareByOrder);
            return paramList;
        }

        /// <summary>
        /// Unlike the monitor version, null gives "-null-", String parameters are handled, and a
        /// data type without a matching case or a null type reference gives the "?Param has
        /// unkn.type!" marker; a DataType that does not match the runtime type makes the cast
        /// throw.
        /// </summary>
        private static string GetParamNameWithTypeFallback(BaseParameter addpar)
        {
            if (addpar == null)
            {
                return "-null-";
            }
            if (addpar.DisplayNameTextGuid != 0)
            {
                return addpar.ActLangDisplayName;
            }
            BaseParameterType paramType = null;
            switch (addpar.DataType)
            {
                case ParameterDataType.Int32:
                    paramType = ((Int32Parameter) addpar).Int32ParamTypeRef;
                    break;
                case ParameterDataType.Enum:
                    paramType = ((EnumParameter) addpar).EnumParamTypeRef;
                    break;
                case ParameterDataType.Float:
                    paramType = ((Float32Parameter) addpar).Float32ParamTypeRef;
                    break;
                case ParameterDataType.String:
                    paramType = ((StringParameter) addpar).StringTypeRef;
                    break;
            }

            return paramType == null ? "?Param has unkn.type!" : paramType.ActLangDisplayName;
        }
    }
}
