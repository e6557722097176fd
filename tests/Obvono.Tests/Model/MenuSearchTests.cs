/*
 * Checks the two menu searches against the sample system. The menu-model search returns a flat
 * list of submenu and parameter hits. The menu-tree filter returns a trimmed copy of the file's
 * menu nodes, and their leaves must first be linked to the model's parameters before it can match
 * parameter names.
 */
using System.Collections.Generic;
using System.Linq;
using jalvetia.x1menutree.v00;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Xunit;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Model
{
    /// <summary>
    /// Searching the menu by text, in the menu model and in the menu tree of the file.
    /// </summary>
    public class MenuSearchTests
    {
        [Fact]
        public void FindsSubMenusAndParametersByText()
        {
            var sample = new SampleModel();
            // Searching for "SPEED" in capitals still finds "Max speed" and the other speed
            // entries, so this search ignores case.
            List<MenuItemDefinition> hits = MenuItemSearchHandler.ProvideMenuItemsBySearchString(sample.Menu, "SPEED", sample.Root, sample.Texts);

            // The one submenu hit comes first, ahead of the three parameter hits.
            Assert.Equal(new[] { MenuItemDefinitionType.SubMenu, MenuItemDefinitionType.Parameter, MenuItemDefinitionType.Parameter, MenuItemDefinitionType.Parameter },
                hits.Select(hit => hit.DefinitionType).ToArray());
            // The parameter hits come in this order: Max speed, then Speed limit, then Min speed.
            Assert.Equal(new[] { SampleSystem.MaxSpeed, SampleSystem.SpeedLimit, SampleSystem.MinSpeed }, hits.Skip(1).Select(hit => hit.ConcerningParameter.Guid));
            // Every hit, the submenu included, belongs to the Drive entry of the top menu.
            Assert.All(hits, hit => Assert.Equal("Drive", hit.MenuEntry.Name));
        }

        [Fact]
        public void FiltersACopyOfTheMenuTreeDownToTheMatches()
        {
            var sample = new SampleModel();
            // Takes the first tree of the file's menu, because the filter works on these raw nodes
            // and not on the menu model.
            List<X1MenuNode> tree = FilePreloadContentProvider.DoDeserializeMenuTree()[0];
            // A leaf from the file carries only a GUID, so linking it to its model parameter lets
            // the filter compare parameter names.
            foreach (X1MenuLeaf leaf in tree.SelectMany(node => node.sub_nodes).SelectMany(node => node.leafs))
            {
                leaf.ChildReference = sample.Root.GetParameterRef(leaf.child_guid) as BaseParameter;
            }

            List<X1MenuNode> comfort = MenuItemSearchHandler.FilterMenuItemsBySearchString(tree, "comfort", sample.Root, sample.Texts, false, false, false).ToList();
            // A match on a submenu name keeps only that submenu, under its single main entry.
            Assert.Equal(0x84000003u, comfort.Single().sub_nodes.Single().guid);
            // a leaf matches by the name of its parameter
            List<X1MenuNode> owner = MenuItemSearchHandler.FilterMenuItemsBySearchString(tree, "name", sample.Root, sample.Texts, false, false, false).ToList();
            Assert.Equal(SampleSystem.OwnerName, owner.Single().sub_nodes.Single().leafs.Single().child_guid);
            // Searching by parameter keeps only the submenu that holds Back angle.
            List<X1MenuNode> angle = MenuItemSearchHandler.FilterMenuItemsBySearchParams(tree, new List<BaseParameter> { sample.Param<BaseParameter>(SampleSystem.BackAngle) }).ToList();
            Assert.Equal(0x84000005u, angle.Single().sub_nodes.Single().guid);

            // the tree searched keeps all its entries
            Assert.Equal(new[] { 2, 2 }, tree.Select(node => node.sub_nodes.Count));
        }

        [Fact]
        public void RegexSearchWithoutMatchCaseKeepsLowercaseEscapes()
        {
            var sample = new SampleModel();
            List<X1MenuNode> tree = FilePreloadContentProvider.DoDeserializeMenuTree()[0];
            foreach (X1MenuLeaf leaf in tree.SelectMany(node => node.sub_nodes).SelectMany(node => node.leafs))
            {
                leaf.ChildReference = sample.Root.GetParameterRef(leaf.child_guid) as BaseParameter;
            }

            // \s must stay a whitespace class, not become \S (non-whitespace)
            List<X1MenuNode> hits = MenuItemSearchHandler.FilterMenuItemsBySearchString(tree, @"^max\sspeed$", sample.Root, sample.Texts, false, true, false).ToList();
            // With match case off the pattern still matches "Max speed", and that leaf is the only
            // hit.
            Assert.Equal(SampleSystem.MaxSpeed, hits.Single().sub_nodes.Single().leafs.Single().child_guid);
        }
    }
}
