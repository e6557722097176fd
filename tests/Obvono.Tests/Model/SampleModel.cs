using System.Collections.Generic;
using System.Linq;
using jalvetia.x1meta;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Logic;
using Obvono.App;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Model
{
    /// <summary>
    /// The sample system loaded the way the program loads a connected system: the file list from
    /// FilePreloadContentProvider, the file contents handed to its items (as the device file worker
    /// does), then the meta, text and menu imports, the text container and the menu model.
    /// </summary>
    public class SampleModel
    {
        public static readonly GobexPreloadInfos Files = new GobexPreloadInfos
        {
            ParamMeta = "meta.pb", TxtPath = "txt_*.pb", HlpPath = "hlp_*.pb", BaseMenutree = "menu.pb", SeatPresets = "seat.pb",
            MonitorTree = "montree.pb", MonitorData = "monmeta.pb", SysFnct = "sysfnct.pb", XfwListPath = "xfwlist.pb"
        };

        public SampleModel()
        {
            FilePreloadContentProvider.CreatePreloadInfoList(Files);
            var contents = new Dictionary<string, byte[]>
            {
                { "meta.pb", SampleSystem.MetaFile() }, { "txt_dflt.pb", SampleSystem.TextFile() }, { "menu.pb", SampleSystem.MenuFile() },
                { "monmeta.pb", SampleSystem.MonitorMetaFile() }, { "montree.pb", SampleSystem.MonitorTreeFile() }
            };
            foreach (FilePreloadContent item in FilePreloadContentProvider.GetPreloadContents.Where(item => contents.ContainsKey(item.Filename)))
            {
                item.Content = contents[item.Filename];
            }

            Model = SystemModel.Import();
        }

        public SystemModel Model { get; }
        public ModelRoot Root => Model.Root;
        public X1MetaStore MetaStore => Model.MetaStore;
        public SystemLanguageStorage Texts => Model.Texts;
        public List<MenuModelNode> Menu => Model.Menu;


        public T Param<T>(uint guid) where T : BaseParameter => (T)Root.GetParameterRef(guid);

        /// <summary>
        /// The parameter at a menu path of names, e.g. "Drive/Speeds/Max speed".
        /// </summary>
        public BaseParameter FindByMenuPath(string path)
        {
            string[] names = path.Split('/');
            MenuModelNode node = Menu.Single(entry => entry.Name == names[0]);
            for (int i = 1; i < names.Length - 1; i++)
            {
                node = node.SubEntries.OfType<MenuModelNode>().Single(entry => entry.Name == names[i]);
            }
            return node.Leafs.Single(leaf => leaf.Name == names[names.Length - 1]).Param;
        }
    }
}
