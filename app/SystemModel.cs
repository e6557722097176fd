using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cyvaRel;
using jalvetia.x1meta;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Branding;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Core.Comm.RemoteAccess;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Core.Logic.XPAHandler;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Logic;
using Jalvetia.Obvono.Core.Utilities;

namespace Obvono.App
{
    /// <summary>
    /// The connected system's data as the program shows it: the parameter model with its values, the
    /// texts and help texts, the menu and the monitors with their tree, imported from the device files
    /// that FilePreloadContentProvider holds.
    /// </summary>
    public class SystemModel
    {
        /// <summary>
        /// Imports the meta, text, help, menu and monitor files that the preload list holds.
        /// </summary>
        public static SystemModel Import()
        {
            var model = new SystemModel();
            model.Root = FilePreloadContentProvider.DoDeserializeMetaFileToDataModel(out X1MetaStore store);
            if (model.Root == null) throw new System.IO.InvalidDataException("The system's parameter meta file could not be read.");
            model.MetaStore = store;
            Dictionary<uint, string> texts = FilePreloadContentProvider.DoDeserializeTextsFileToDict(true);
            Dictionary<uint, string> helpTexts = FilePreloadContentProvider.DoSerializeHelpfileToDict(true);
            model.Texts = new SystemLanguageStorage(texts, texts, helpTexts, helpTexts, ProtoApplicationContext.CurrentLanguage);
            model.Root.SetTextContainer(model.Texts);
            ParameterValueTree.CreateParamDict(model.Root);
            Dictionary<uint, List<jalvetia.x1menutree.v00.X1MenuNode>> menuTree = FilePreloadContentProvider.DoDeserializeMenuTree();
            model.MenuTree = menuTree;
            foreach (jalvetia.x1menutree.v00.X1MenuLeaf leaf in Leafs(menuTree?.Values.SelectMany(nodes => nodes)))
            {
                leaf.ChildReference = model.Root.GetParameterRef(leaf.child_guid) as BaseParameter;
            }
            model.Menu = menuTree != null && menuTree.ContainsKey(0) ? ParameterValueTree.BuildSubNodesList(menuTree[0], model.Texts) : new List<MenuModelNode>();
            if (FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.MONMETA_KEY).Content != null)
            {
                model.Monitors = FilePreloadContentProvider.DoDeserializeMonitorFileToDataModel(out X1MetaStore monitorStore);
                model.Monitors?.SetTextContainer(model.Texts);
                Dictionary<uint, List<jalvetia.monitortree.MonitorNode>> monitorTree = FilePreloadContentProvider.DoDeserializeMonitorTree();
                MonitorValueTree.CreateParamDict(model.Monitors);
                model.MonitorMenu = monitorTree != null && monitorTree.ContainsKey(0) ? MonitorValueTree.BuildSubNodesList(monitorTree[0]) : null;
            }
            return model;
        }

        /// <summary>
        /// Reads every text parameter from the system after the values (the bulk read carries numbers
        /// only) and sets it as the parameter's actual and connect value; a failed read throws.
        /// </summary>
        public void ReadTexts(Func<uint, string> read)
        {
            List<StringParameter> texts = ParameterValueHandler.GetStringParameterList(Root).Select(text => new StringParameter(text)).ToList();
            foreach (StringParameter text in texts)
            {
                text.ActualValue = read(text.Guid) ?? throw new IOException(string.Format("Couldn't read the text 0x{0:X8}", text.Guid));
                text.ConnectValue = text.ActualValue;
            }
            ParameterValueHandler.WriteStringParameterValue(Root, texts);
        }

        /// <summary>
        /// Once the values are read: the angle parameters take the patching's shift, and the
        /// connected system's brand (the logical master's device branding after the brand's
        /// pre-processing) chooses the signed-in user's access level.
        /// </summary>
        public SystemModel ValuesRead(IGobexHandler gobex)
        {
            ParameterPatching.PathModelRoot(Root);
            DeviceBranding branding = ProtoHelper.ToProtoBuffer<DeviceBranding>(gobex.ReadByteArrayFromSystem((uint)Guids.GUID_PS_DEVICE_BRANDING));
            BrandingFactory.CreateProcessManager().Process.PreProcessBrandData(branding);
            AccessLevelContext.SystemBrandId = branding.oemId;
            return this;
        }

        /// <summary>
        /// The leafs of the menu nodes and of all their sub-nodes.
        /// </summary>
        private static IEnumerable<jalvetia.x1menutree.v00.X1MenuLeaf> Leafs(IEnumerable<jalvetia.x1menutree.v00.X1MenuNode> nodes)
        {
            return nodes?.SelectMany(node => node.leafs.Concat(Leafs(node.sub_nodes))) ?? Enumerable.Empty<jalvetia.x1menutree.v00.X1MenuLeaf>();
        }

        public ModelRoot Root { get; private set; }
        public X1MetaStore MetaStore { get; private set; }
        public SystemLanguageStorage Texts { get; private set; }
        public Dictionary<uint, List<jalvetia.x1menutree.v00.X1MenuNode>> MenuTree { get; private set; }
        public List<MenuModelNode> Menu { get; private set; }
        public MonitorRoot Monitors { get; private set; }

        /// <summary>
        /// The monitor tree of the monitor tree file, its leafs holding the monitor values.
        /// </summary>
        public List<MonitorModelNode> MonitorMenu { get; private set; }

    }
}
