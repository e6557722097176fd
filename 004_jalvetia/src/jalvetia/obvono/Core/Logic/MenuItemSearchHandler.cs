using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.Logic
{
    using System;
    using Jalvetia.Obvono.Core.DataModel;
    using System.Linq;
    using Jalvetia.Obvono.Core.Utilities;
    using System.Text.RegularExpressions;
    using jalvetia.x1menutree.v00;
    using System.Collections.Generic;

    /// <summary>
    /// Static helpers that search a menu tree either by text or by a set of parameters. The filter
    /// methods return copied top-level nodes whose children are pruned, and the provide method
    /// returns positions of hits instead of nodes.
    /// </summary>
    public static class MenuItemSearchHandler
    {
        /// <summary>
        /// This method filters the inserted tree for specific entries.
        /// </summary>
        /// <param name="menuTree">
        /// The original menu tree.
        /// </param>
        /// <param name="searchItem">
        /// The search item.
        /// </param>
        /// <returns>
        /// A new menu tree which contains only entries matching the filter term.
        /// </returns>
        public static IEnumerable<X1MenuNode> FilterMenuItemsBySearchParams(IEnumerable<X1MenuNode> menuTree, List<BaseParameter> searchItem)
        {
            // Top-level entries are copied before filtering, because the sub_nodes and leafs lists
            // below are cleared and refilled. A null tree yields an empty result.
            var copyList = new List<X1MenuNode>();
            if (menuTree != null)
            {
                foreach (var entry in menuTree)
                {
                    copyList.Add(new X1MenuNode(entry));
                }
            }

            var returnMenu = new List<X1MenuNode>();
            foreach (var mainEntry in copyList)
            {
                if (mainEntry.sub_nodes != null)
                {
                    // TestSubNode prunes the lists of each matching node as a side effect, so the
                    // kept sub nodes carry only matching descendants and leafs.
                    var matchingSubEntries =
                        mainEntry.sub_nodes
                                           .Where(subEntry => TestSubNode(subEntry, searchItem))
                                           .ToList();
                    // A main entry with no matching descendants is dropped from the result.
                    if (matchingSubEntries.Any())
                    {
                        // The entry's list is cleared and then refilled with the matches that were
                        // already collected by ToList. This keeps the enumeration over the list
                        // separate from its mutation.
                        mainEntry.sub_nodes.Clear();
                        mainEntry.sub_nodes.AddRange(matchingSubEntries);
                        returnMenu.Add(mainEntry);
                    }
                }
            }

            return returnMenu;
        }

        /// <summary>
        /// This method filters the inserted tree for specific entries.
        /// </summary>
        /// <param name="menuTree">
        /// The original menu tree.
        /// </param>
        /// <param name="searchItem">
        /// The search item.
        /// </param>
        /// <param name="modelRoot">
        /// The root of the server model.
        /// </param>
        /// <param name="textContainer">
        /// The text container for the loaded variant and language.
        /// </param>
        /// <param name="matchCase">
        /// Flag for ignoring upper/ lower case.
        /// </param>
        /// <param name="expression">
        /// Flag for regular expression.
        /// </param>
        /// <param name="wholeWord">
        /// Flag for using whole words as search item.
        /// </param>
        /// <returns>
        /// A new menu tree which contains only entries matching the filter term.
        /// </returns>
        public static IEnumerable<X1MenuNode> FilterMenuItemsBySearchString(IEnumerable<X1MenuNode> menuTree, string searchItem, ModelRoot modelRoot, SystemLanguageStorage textContainer, bool matchCase, bool expression, bool wholeWord)
        {
            // Entries are copied first, because the branches below clear and refill the child
            // lists of matching nodes.
            var copyList = new List<X1MenuNode>();
            if (menuTree != null)
            {
                foreach (var entry in menuTree)
                {
                    copyList.Add(new X1MenuNode(entry));
                }
            }

            var returnMenu = new List<X1MenuNode>();
            foreach (var mainEntry in copyList)
            {
                // Plain substring mode is used only when both expression and wholeWord are false.
                // A main entry whose own text matches is returned whole, with its children left
                // unfiltered.
                if (textContainer != null && !expression && !wholeWord && StringCompare.ContainSubstring(textContainer.GetTextFromDictionary(mainEntry.textguid), searchItem, matchCase))
                {
                    returnMenu.Add(mainEntry);
                    continue;
                }

                // In whole word mode the whole text must equal the search item. For example,
                // "Speed" matches "speed" without matchCase, but it does not match "Max speed".
                if (!expression && wholeWord)
                {
                    if (textContainer != null)
                    {
                        var curString = textContainer.GetTextFromDictionary(mainEntry.textguid);
                        curString = !matchCase ? curString.ToUpper() : curString;

                        if (searchItem != null)
                        {
                            // The search item is reassigned to upper case here. Later iterations
                            // and the sub node test therefore receive the already upper-cased
                            // value.
                            searchItem = !matchCase ? searchItem.ToUpper() : searchItem;

                            if (curString.Equals(searchItem))
                            {
                                returnMenu.Add(mainEntry);
                                continue;
                            }
                        }
                    }
                }

                // When expression is set, the regex is matched against the text, which is
                // upper-cased first if matchCase is off. The pattern is then matched ignoring
                // case. An invalid pattern throws from Regex.IsMatch.
                if (expression && textContainer != null)
                {
                    var curString = textContainer.GetTextFromDictionary(mainEntry.textguid);
                    curString = !matchCase ? curString.ToUpper() : curString;
                    if (searchItem != null)
                    {
                        if (Regex.IsMatch(curString, searchItem, !matchCase ? RegexOptions.IgnoreCase : RegexOptions.None))
                        {
                            returnMenu.Add(mainEntry);
                            continue;
                        }
                    }
                }

                // This step is reached only when the entry's own text did not match. Without a
                // textContainer no sub entry can match, so the entry is dropped.
                if (mainEntry.sub_nodes != null)
                {
                    List<X1MenuNode> matchingSubEntries =
                        mainEntry.sub_nodes
                                           .Where(subentry => textContainer != null && TestSubNode(subentry, textContainer, searchItem, matchCase, expression, wholeWord))
                                           .ToList();
                    if (matchingSubEntries.Any())
                    {
                        mainEntry.sub_nodes.Clear();
                        mainEntry.sub_nodes.AddRange(matchingSubEntries);
                        returnMenu.Add(mainEntry);
                    }
                }
            }

            return returnMenu;
        }

        /// <summary>
        /// This method checks if an entry is conform to the filter term.
        /// </summary>
        /// <param name="subentries">
        /// The sub entries.
        /// </param>
        /// <param name="textContainer">
        /// The text container for the loaded variant and language.
        /// </param>
        /// <param name="searchItem">
        /// The search item.
        /// </param>
        /// <param name="matchCase">
        /// Flag for ignoring upper/ lower case.
        /// </param>
        /// <param name="expression">
        /// Flag for regular expression.
        /// </param>
        /// <param name="wholeWord">
        /// Flag for using whole words as search item.
        /// </param>
        /// <returns>
        /// True if an entry is conform to the filter term, False if not.
        /// </returns>
        private static bool TestSubNodes(
            List<X1MenuNode> subentries,
            SystemLanguageStorage textContainer,
            string searchItem,
            bool matchCase = false,
            bool expression = false,
            bool wholeWord = false)
        {
            // This returns true as soon as any sub node matches. Every sub node is still
            // evaluated, because ToList forces the whole Where, and each matching node is pruned
            // as a side effect.
            return subentries
                       .Where(subnode => TestSubNode(subnode, textContainer, searchItem, matchCase, expression, wholeWord))
                       .ToList()
                       .Count > 0;
        }

        /// <summary>
        /// This method checks if an entry is conform to the filter term.
        /// </summary>
        /// <param name="subEntries">
        /// The sub entries.
        /// </param>
        /// <param name="searchItems">
        /// The search items.
        /// </param>
        /// <returns>
        /// True if an entry is conform to the filter term, False if not.
        /// </returns>
        private static List<X1MenuNode> TestSubNodes(List<X1MenuNode> subEntries, List<BaseParameter> searchItems)
        {
            // This returns the matching sub nodes. Each returned node has already had its own
            // children pruned by TestSubNode.
            return subEntries.Where(subNode => TestSubNode(subNode, searchItems)).ToList();
        }

        /// <summary>
        /// This method checks if an entry is conform to the filter term.
        /// </summary>
        /// <param name="subnode">
        /// The sub entries.
        /// </param>
        /// <param name="textContainer">
        /// The text container for the loaded variant and language.
        /// </param>
        /// <param name="searchItem">
        /// The search item.
        /// </param>
        /// <param name="matchCase">
        /// Flag for ignoring upper/ lower case.
        /// </param>
        /// <param name="expression">
        /// Flag for regular expression.
        /// </param>
        /// <param name="wholeWord">
        /// Flag for using whole words as search item.
        /// </param>
        /// <returns>
        /// True if an entry is conform to the filter term, False if not.
        /// </returns>
        private static bool TestSubNode(X1MenuNode subnode, SystemLanguageStorage textContainer, string searchItem, bool matchCase = false, bool expression = false, bool wholeWord = false)
        {
            // If any descendant matches, this node is kept with its sub_nodes and leafs unchanged.
            // This overload does not prune sub_nodes; only leafs deeper down are cut. sub_nodes
            // and leafs must be non-null here.
            if (subnode.sub_nodes.Any() && TestSubNodes(subnode.sub_nodes, textContainer, searchItem, matchCase, expression, wholeWord))
            {
                return true;
            }

            // A node whose own text matches is kept whole, with all of its leafs.
            if (Compare(textContainer.GetTextFromDictionary(subnode.textguid), searchItem, matchCase, expression, wholeWord))
            {
                return true;
            }

            if (subnode.leafs.Count > 0)
            {
                // Leafs without a ChildReference are skipped. Otherwise a leaf is kept if its
                // display name matches the search item.
                var valueParams = subnode.leafs
                                           .Where(leaf => leaf.ChildReference != null
                                                          && Compare(leaf.ChildReference.ActLangDisplayName, searchItem, matchCase, expression, wholeWord))
                                           .ToList();

                if (valueParams.Any())
                {
                    // This mutates the node so that only the matching leafs remain.
                    subnode.leafs.Clear();
                    subnode.leafs.AddRange(valueParams);
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// This method checks if an entry is conform to the filter term.
        /// </summary>
        /// <param name="subnode">
        /// The sub entries.
        /// </param>
        /// <param name="searchItem">
        /// The search items.
        /// </param>
        /// <returns>
        /// True if an entry is conform to the filter term, False if not.
        /// </returns>
        private static bool TestSubNode(X1MenuNode subnode, List<BaseParameter> searchItem)
        {
            // Sub nodes are tested recursively and, unlike the text overload, are pruned to the
            // matches. A match there returns without looking at this node's leafs.
            if (subnode.sub_nodes.Any())
            {
                var matchingSubNodes = TestSubNodes(subnode.sub_nodes, searchItem);
                if (matchingSubNodes.Count > 0)
                {
                    subnode.sub_nodes.Clear();
                    subnode.sub_nodes.AddRange(matchingSubNodes);
                    return true;
                }
            }

            if (subnode.leafs.Count > 0)
            {
                // A leaf is kept when some search parameter has the same Guid as the leaf's
                // child_guid. The leaf must also have a ChildReference.
                var valueParams = subnode.leafs.Where(leaf => leaf.ChildReference != null && searchItem.Find(parameter => parameter.Guid == leaf.child_guid) != null).ToList();

                if (valueParams.Count > 0)
                {
                    subnode.leafs.Clear();
                    subnode.leafs.AddRange(valueParams);
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Compares a value against a search item (can be specified in many different ways).
        /// </summary>
        /// <param name="comparer">
        /// The value to test.
        /// </param>
        /// <param name="searchItem">
        /// The search item.
        /// </param>
        /// <param name="matchCase">
        /// Flag for ignoring upper/ lower case.
        /// </param>
        /// <param name="expression">
        /// Flag for regular expression.
        /// </param>
        /// <param name="wholeWord">
        /// Flag for using whole words as search item.
        /// </param>
        /// <returns>
        /// True if the value is conform to the filter term, False if not.
        /// </returns>
        private static bool Compare(
            string comparer,
            string searchItem,
            bool matchCase,
            bool expression,
            bool wholeWord)
        {
            // The modes are exclusive in effect. Substring matching applies only when neither flag
            // is set, whole word only without expression, and regex whenever expression is set.
            if (!expression && !wholeWord && StringCompare.ContainSubstring(comparer, searchItem, matchCase))
            {
                return true;
            }

            if (!expression && wholeWord != false)
            {
                // Case-insensitive comparison is done by upper-casing both sides. A null comparer
                // or searchItem throws at this point.
                comparer = !matchCase ? comparer.ToUpper() : comparer;
                searchItem = !matchCase ? searchItem.ToUpper() : searchItem;

                if (comparer.Equals(searchItem))
                {
                    return true;
                }
            }
            else if (expression)
            {
                comparer = !matchCase ? comparer.ToUpper() : comparer;
                
                // The search item is used as a regex pattern as given.
                if (Regex.IsMatch(comparer, searchItem, !matchCase ? RegexOptions.IgnoreCase : RegexOptions.None))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This method filters the inserted tree for specific entries.
        /// </summary>
        /// <param name="aMenuTree">
        /// The original menu tree.
        /// </param>
        /// <param name="aSearchItem">
        /// The search item.
        /// </param>
        /// <param name="aModelRoot">
        /// The root of the server model.
        /// </param>
        /// <param name="textContainer">
        /// The text container for the loaded variant and language.
        /// </param>
        /// <returns>
        /// A new menu tree which contains only entries matching the filter term.
        /// </returns>
        public static List<MenuItemDefinition> ProvideMenuItemsBySearchString(IEnumerable<MenuModelNode> aMenuTree, string aSearchItem, ModelRoot aModelRoot, SystemLanguageStorage textContainer)
        {
            // mainMenuLevel counts every main entry, including invisible ones, so the index always
            // matches the entry's position in aMenuTree.
            var mainMenuLevel = 0;
            var menuEntryDefinitions = new List<MenuItemDefinition>();
            if (aMenuTree != null)
            {
                foreach (var mainEntry in aMenuTree)
                {
                    // The submenu index restarts at zero for each main entry. It counts every sub
                    // entry, whether it matched or not.
                    var subMenulevel = 0;

                    if (mainEntry.IsVisible)
                    {
                        // This search is always case-insensitive, since matchCase is passed as
                        // false. Hits are recorded only under visible main entries, but the loops
                        // still run so that the indexes stay aligned.
                        if (StringCompare.ContainSubstring(textContainer.GetTextFromDictionary(mainEntry.TextGuid), aSearchItem, false))
                        {
                            menuEntryDefinitions.Add(new MenuItemDefinition { MenuEntry = mainEntry, MainMenuLevel = mainMenuLevel, DefinitionType = MenuItemDefinitionType.MainMenu });
                        }
                    }

                    if (mainEntry.SubEntries != null)
                    {
                        foreach (var subMenuEntry in mainEntry.SubEntries)
                        {
                            if (mainEntry.IsVisible)
                            {
                                if (StringCompare.ContainSubstring(textContainer.GetTextFromDictionary(subMenuEntry.TextGuid), aSearchItem, false))
                                {
                                    // The MenuEntry recorded is the main entry, not the sub entry.
                                    // The sub entry is identified by SubMenuLevel.
                                    menuEntryDefinitions.Add(new MenuItemDefinition
                                    {
                                        MenuEntry = mainEntry,
                                        MainMenuLevel = mainMenuLevel,
                                        SubMenuLevel = subMenulevel,
                                        DefinitionType = MenuItemDefinitionType.SubMenu
                                    });
                                }
                            }

                            // Check for monitors in submenus
                            if (subMenuEntry is MenuModelNode && (subMenuEntry as MenuModelNode).HiddenNodes != null)
                            {
                                // columnIndex is the position of the hidden node in HiddenNodes,
                                // and cellIndex is the position of the leaf within it. Both
                                // advance for every item, so together they locate a table cell.
                                var columnIndex = 0;
                                foreach (var hiddenNode in (subMenuEntry as MenuModelNode).HiddenNodes)
                                {
                                    if (mainEntry.IsVisible)
                                    {
                                        if (StringCompare.ContainSubstring(textContainer.GetTextFromDictionary(hiddenNode.TextGuid), aSearchItem, false))
                                        {
                                            menuEntryDefinitions.Add(new MenuItemDefinition { MenuEntry = mainEntry, MainMenuLevel = mainMenuLevel, SubMenuLevel = subMenulevel, DefinitionType = MenuItemDefinitionType.GridColumn, AsTable = true });
                                        }
                                    }

                                    var cellIndex = 0;
                                    if (hiddenNode != null && hiddenNode.Leafs != null)
                                    {
                                        foreach (var leaf in hiddenNode.Leafs)
                                        {
                                            // This cast is unused, but it throws if the reference
                                            // is not a BaseParameter.
                                            var entryref = (BaseParameter)aModelRoot.GetParameterRef(leaf.ChildGuid);
                                            if (mainEntry.IsVisible)
                                            {
                                                // A hit here records a GridRow with its column and
                                                // cell position. The parameter reference is looked
                                                // up a second time for its display name.
                                                if (StringCompare.ContainSubstring(aModelRoot.GetParameterRef(leaf.ChildGuid).ActLangDisplayName, aSearchItem, false))
                                                {
                                                    var menuItemDifinition = new MenuItemDefinition
                                                                                 {
                                                                                     MenuEntry = mainEntry,
                                                                                     ConcerningParameter = leaf.Param,
                                                                                     MainMenuLevel = mainMenuLevel,
                                                                                     SubMenuLevel = subMenulevel,
                                                                                     CellIndex = cellIndex,
                                                                                     ColumnIndex = columnIndex,
                                                                                     DefinitionType =
                                                                                         MenuItemDefinitionType.GridRow,
                                                                                     AsTable = true
                                                                                 };
                                                    menuEntryDefinitions.Add(menuItemDifinition);
                                                }
                                            }

                                            cellIndex++;
                                        }
                                    }

                                    columnIndex++;
                                }
                            }

                            // Check for direct monitor entries in submenu
                            var submenuNode = subMenuEntry as MenuModelNode;
                            if (submenuNode != null && submenuNode.Leafs != null)
                            {
                                foreach (var leaf in submenuNode.Leafs)
                                {
                                    // The leaf's Name is preferred. When the name is empty, the
                                    // text is taken from the dictionary. A TextGuid of 0 is
                                    // treated as having no text, and the name then stays empty.
                                    var itemName = leaf.Name;
                                    if (string.IsNullOrEmpty(itemName))
                                    {
                                        if (leaf.TextGuid != 0)
                                        {
                                            itemName = textContainer.GetTextFromDictionary(leaf.TextGuid);
                                        }
                                    }

                                    if (mainEntry.IsVisible)
                                    {
                                        if (StringCompare.ContainSubstring(itemName, aSearchItem, false))
                                        {
                                            menuEntryDefinitions.Add(new MenuItemDefinition { MenuEntry = mainEntry, ConcerningParameter = leaf.Param, MainMenuLevel = mainMenuLevel, SubMenuLevel = subMenulevel, DefinitionType = MenuItemDefinitionType.Parameter });
                                        }
                                    }
                                }
                            }

                            subMenulevel++;
                        }
                    }

                    mainMenuLevel++;
                }
            }

            return menuEntryDefinitions;
        }

        /// <summary>
        /// Gets the param name from the given param
        /// </summary>
        /// <param name="param">
        /// The according param
        /// </param>
        /// <returns>
        /// The name of the param
        /// </returns>
        private static string GetParamName(BaseParameter param)
        {
            // This returns the display name of the parameter's type reference for the four handled
            // parameter kinds. Any other kind gives an empty string.
            var enumParameter = param as EnumParameter;
            if (enumParameter != null)
            {
                return enumParameter.EnumParamTypeRef.ActLangDisplayName;
            }

            var floatParameter = param as Float32Parameter;
            if (floatParameter != null)
            {
                return floatParameter.Float32ParamTypeRef.ActLangDisplayName;
            }

            var intParameter = param as Int32Parameter;
            if (intParameter != null)
            {
                return intParameter.Int32ParamTypeRef.ActLangDisplayName;
            }

            var stringParameter = param as StringParameter;
            if (stringParameter != null)
            {
                return stringParameter.StringTypeRef.ActLangDisplayName;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// This records where a hit lies in the monitor tree, mirroring MenuItemDefinition.
    /// </summary>
    public class MonitorItemDefinition
    {
        /// <summary>
        /// Gets or sets the menu entry defined by this instance
        /// </summary>
        public MonitorModelEntry MenuEntry { get; set; }

        /// <summary>
        /// Gets or sets the main menu level of the defined item.
        /// </summary>
        public int MainMonitorLevel { get; set; }

        /// <summary>
        /// Gets or sets the sub menu level of the defined item.
        /// </summary>
        public int SubMenuLevel { get; set; }

        /// <summary>
        /// Gets or sets the concerning parameter of a parameter instance in a submenu or a sub tab
        /// </summary>
        public BaseParameter ConcerningMonitorValue { get; set; }

        /// <summary>
        /// Gets or sets the definition type(See enum <see cref="MenuItemDefinitionType"/>) of this instance
        /// </summary>
        public MenuItemDefinitionType DefinitionType { get; set; }
    }
}
