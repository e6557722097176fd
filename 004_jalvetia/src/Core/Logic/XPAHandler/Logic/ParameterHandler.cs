/*
 * Reads and writes block-based XPA files through XpaProvider and keeps what was read in instance
 * fields, which the getters expose. Saving goes through PrepareXpaProvider. It copies the caller's
 * XpaContents into the fields, builds a header, and adds one block per kind of data. Most block
 * bytes come from the static FilePreloadContentProvider streams rather than from this object.
 * Loading feeds a provider from a file or a byte array. LoadXpa then pulls each block back into
 * the fields, refills FilePreloadContentProvider's language collections, and finally calls
 * ParameterValueHandler.InitParameterValues. Both directions share the static
 * FilePreloadContentProvider state.
 */
using jalvetia.x1meta;
using jalvetia.x1menutree.v00;
using jalvetia.ex1.logicalMaster.errorHandling;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.XpaHandler;
using Core.Logic.XPAHandler.Data;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using prineNia;
using Jalvetia.Obvono.Core.Utilities.Logging;
using jalvetia.monitortree;
using Jalvetia.Edes.Output;

namespace Core.Logic.XPAHandler.Logic
{
    public class ParameterHandler
    {
        /// <summary>
        /// Byte width of one 32-bit field, used as the stride when GetX1HwVersionInfo and
        /// GetX1SwVersionInfo step through fixed binary layouts.
        /// </summary>
        private const int Uint32Size = 4;
        /// <summary>
        /// Starts as an empty history, so Exceptions is not null before any load. Only LoadXpa
        /// replaces it; saving writes contents.Exceptions instead.
        /// </summary>
        private ExceptionHistory _exceptionsData = new ExceptionHistory();
        /// <summary>
        /// Filled through the out parameter of FilePreloadContentProvider.GetMetaData when a loaded
        /// file carries a metadata block.
        /// </summary>
        private X1MetaStore _metaData;
        /// <summary>
        /// Filled the same way by FilePreloadContentProvider.GetMonitorData, alongside
        /// _monitorRoot.
        /// </summary>
        private X1MetaStore _monitorMetaData;
        private ModelRoot _modelRoot;
        private MonitorRoot _monitorRoot;
        /// <summary>
        /// Set only by LoadXpa, from the first menu tree block of a file; it keeps its old value
        /// when a file has none.
        /// </summary>
        private Dictionary<uint, List<X1MenuNode>> _menuTree;
        private Dictionary<uint, List<MonitorNode>> _monitorTree;
        /// <summary>
        /// Pre-built with the current magic, so GetParameterValueData returns a container before
        /// any load. PrepareXpaProvider overwrites it with the caller's container, which may be
        /// null; in that case no value block is written.
        /// </summary>
        private ParameterValueDataContainer _parameterValueDataContainer = new ParameterValueDataContainer
        {
            Magic = ParameterMagic.CURRENT
        };
        /// <summary>
        /// Stays null until a save supplies a container or a loaded file carries a patch block.
        /// While null, no patch block is written.
        /// </summary>
        private PatchParameterValueDataContainer _patchParameterValueDataContainer;
        private ParameterValueDataContainer _monitorValueDataContainer = new ParameterValueDataContainer
        {
            Magic = ParameterMagic.CURRENT
        };
        /// <summary>
        /// Replaced wholesale on every save, as a copy of contents.NetTopoDevs, and on every load,
        /// from the file's device blocks.
        /// </summary>
        private List<X1TopoDevice> _deviceList;
        /// <summary>
        /// Default help text, parsed from the first help entry of a loaded file.
        /// </summary>
        private Dictionary<uint, string> _defaultHelpData;
        /// <summary>
        /// Default UI text, parsed from the first text entry of a loaded file.
        /// </summary>
        private Dictionary<uint, string> _defaultTextData;
        /// <summary>
        /// Help text for ProtoApplicationContext.CurrentLanguage, falling back to _defaultHelpData
        /// when no entry matches.
        /// </summary>
        private Dictionary<uint, string> _activeHelpData;
        /// <summary>
        /// UI text for the current language, falling back to _defaultTextData when no entry matches
        /// or the file has just one entry.
        /// </summary>
        private Dictionary<uint, string> _activeTextData;
        /// <summary>
        /// Help text per language other than the current one. Only the first entry for a language
        /// is kept.
        /// </summary>
        private Dictionary<ELanguage, Dictionary<uint, string>> _additionalHelpData;
        /// <summary>
        /// UI text per language other than the current one. Later duplicates of a language are
        /// logged and dropped.
        /// </summary>
        private Dictionary<ELanguage, Dictionary<uint, string>> _additionalTextData;
        private XpaHeaderDataBlock _xpaHeaderDataBlock;
        private XpaFactoryDefaultsHeaderDataBlock _xpaFactoryHeaderDataBlock;
        private readonly string _actorName;
        /// <summary>
        /// Buffers keyed by guid. A save replaces them only when contents.ByteArrays is non-null,
        /// so otherwise the buffers from an earlier load or save are written again.
        /// </summary>
        private Dictionary<uint, MemoryStream> _byteArrays;
        private SeatPresetStore _seatPresetsStore;
        /// <summary>
        /// Read together with _seatPresetsStore from the same block in LoadXpa.
        /// </summary>
        private uint _seatPresetUpdateNr;

        /// <summary>
        /// PrepareXpaProvider and LoadXpaFile add this event's current handler list to each
        /// provider they create. Handlers subscribed afterwards don't reach a provider already
        /// built, and LoadXpaFromRawData attaches none.
        /// </summary>
        public event XpaErrorMessageEvent OnParameterHandlerError;

        /// <summary>
        /// Set only by LoadXpa. Saving builds its header from XpaContents and leaves this field
        /// unchanged.
        /// </summary>
        public XpaHeaderDataBlock GetXpaHeaderData
        {
            get { return _xpaHeaderDataBlock; }
        }
        /// <summary>
        /// Set only by LoadXpa, when the loaded file has a factory header.
        /// </summary>
        public XpaFactoryDefaultsHeaderDataBlock GetfactoryXpaHeaderData
        {
            get { return _xpaFactoryHeaderDataBlock; }
        }
        
        public X1MetaStore GetMetaStoreData
        {
            get { return _metaData; }
        }


        /// <summary>
        /// Also read by PrepareXpaProvider, which writes one block per entry.
        /// </summary>
        public Dictionary<uint, MemoryStream> ByteArrays
        {
            get { return _byteArrays; }
        }
        public Dictionary<uint, List<X1MenuNode>> GetMenuTree
        {
            get { return _menuTree; }
        }
        public Dictionary<uint, List<MonitorNode>> GetMonitorTree
        {
            get { return _monitorTree; }
        }

        public List<Jalvetia.Obvono.Core.DataModel.X1TopoDevice> GetDeviceList
        {
            get
            {
                return _deviceList;
            }
        }
 
        public Jalvetia.Obvono.Core.DataModel.ModelRoot GetMetaData
        {
            get
            {
                return _modelRoot;
            }
        }

        public Jalvetia.Obvono.Core.DataModel.MonitorRoot GetMonitorData
        {
            get
            {
                return _monitorRoot;
            }
        }

        public SeatPresetStore SeatPresetStore 
        {
            get 
            { 
                return _seatPresetsStore;
            }
        }

        public uint SeatPresetUpdateNr
        {
            get
            {
                return _seatPresetUpdateNr;
            }
        }

        public ExceptionHistory Exceptions
        {
            get
            {
                return _exceptionsData;
            }
        }

        public Dictionary<uint, string> GetDefaultTextData
        {
            get
            {
                return _defaultTextData;
            }
        }
        public Dictionary<uint, string> GetDefaultHelpData
        {
            get
            {
                return _defaultHelpData;
            }
        }
        public Dictionary<uint, string> GetActiveTextData
        {
            get
            {
                return _activeTextData;
            }
        }
        public Dictionary<uint, string> GetActiveHelpData
        {
            get
            {
                return _activeHelpData;
            }
        }
        public Dictionary<ELanguage, Dictionary<uint, string>> GetAdditionalTextData
        {
            get
            {
                return _additionalTextData;
            }
        }
        public Dictionary<ELanguage, Dictionary<uint, string>> GetAdditionalHelpData
        {
            get
            {
                return _additionalHelpData;
            }
        }

        public ParameterValueDataContainer GetParameterValueData
        {
            get
            {
                return _parameterValueDataContainer;
            }
        }

        public PatchParameterValueDataContainer GetPatchParameterValueData
        {
            get
            {
                return _patchParameterValueDataContainer;
            }
        }

        public ParameterValueDataContainer GetMonitorValueData
        {
            get
            {
                return _monitorValueDataContainer;
            }
        }

        /// <summary>
        /// Only stores the actor name; all data fields stay at their initial values until a save or
        /// a load.
        /// </summary>
        public ParameterHandler(string aActorName)
        {
            _actorName = aActorName;
        }

        /// <summary>
        /// PrepareXpaProvider runs before the filename check, so the handler's fields are updated
        /// even when an empty name makes the method return false without writing.
        /// </summary>
        public bool SaveXpaFile(XpaContents contents, string filename)
        {
            var xpaProvider = PrepareXpaProvider(contents);
            return filename != string.Empty && xpaProvider.XpaFileCreate(filename);
        }

        /// <summary>
        /// Builds the same provider as a normal save and adds a factory-defaults header. The header
        /// is either the one in contents or one newly generated by
        /// DefineXpaFactoryDefaultsHeaderDataBlock.
        /// </summary>
        private XpaProvider PrepareFactoryXpaProvider(XpaContents contents)
        {
            var xpaProvider = PrepareXpaProvider(contents);
            var xpaFactoryHeaderDataBlock = contents.XpaFactoryHeaderDataBlock;
            xpaFactoryHeaderDataBlock = DefineXpaFactoryDefaultsHeaderDataBlock(xpaFactoryHeaderDataBlock, contents.Version);
            xpaProvider.FactoryHeaderDataBlock = xpaFactoryHeaderDataBlock;
            return xpaProvider;
        }

        /// <summary>
        /// Builds a provider holding every available block. On the way it overwrites this handler's
        /// device list, value containers and, if given, byte arrays with the caller's data. A null
        /// NetTopoDevs throws before any field is touched.
        /// </summary>
        private XpaProvider PrepareXpaProvider(XpaContents contents)
        {
            if (contents.NetTopoDevs == null)
            {
                throw new ArgumentNullException(@"NetTopoDevs is NULL!");
            }

            // A new list, so later additions or removals in the caller's collection don't change
            // _deviceList; the device objects themselves are shared.
            _deviceList = new List<X1TopoDevice>(contents.NetTopoDevs);
            // These containers are taken by reference. Null is allowed and only suppresses the
            // matching block below.
            _parameterValueDataContainer = contents.ParameterValueDataContainer;
            _patchParameterValueDataContainer = contents.PatchParameterValueDataContainer;
            _monitorValueDataContainer = contents.MonitorValueDataContainer;

            if (contents.ByteArrays != null)
            {
                _byteArrays = contents.ByteArrays;
            }

            // A missing header is created by DefineXpaHeaderDataBlock. In both cases its major,
            // minor and release are overwritten from contents.Version.
            var xpaHeaderDataBlock = contents.XpaHeaderDataBlock;
            xpaHeaderDataBlock = DefineXpaHeaderDataBlock(xpaHeaderDataBlock, contents.Version);

            var xpaProvider = new XpaProvider
            {
                HeaderDataBlock = xpaHeaderDataBlock
            };
            xpaProvider.OnXpaErrorMessage += OnParameterHandlerError;
            
            //Default Text
            var textDataBlock = CreateDefaultTextDataBlock();
            if (textDataBlock != null)
            {
                xpaProvider.AddTextDataBlock(textDataBlock);
            }

            //Default Help
            var helpTextDataBlock = CreateDefaultHelpTextDataBlock();
            if (helpTextDataBlock != null)
            {
                xpaProvider.AddTextDataBlock(helpTextDataBlock);
            }

            // ELanguage.invalid here means no current language is set, so only the default and
            // additional-language blocks are written.
            if (ProtoApplicationContext.CurrentLanguage != ELanguage.invalid)
            {
                textDataBlock = CreateTextDataBlock(ProtoApplicationContext.CurrentLanguage);
                if (textDataBlock != null)
                {
                    xpaProvider.AddTextDataBlock(textDataBlock);
                }

                helpTextDataBlock = CreateHelpTextDataBlock(ProtoApplicationContext.CurrentLanguage);
                if (helpTextDataBlock != null)
                {
                    xpaProvider.AddTextDataBlock(helpTextDataBlock);
                }
            }

            if (FilePreloadContentProvider.AdditionalLanguages != null)
            {
                foreach (ELanguage language in FilePreloadContentProvider.AdditionalLanguages)
                {
                    // The current language was already written above; skipping it avoids a second
                    // block for the same language.
                    if (language == ProtoApplicationContext.CurrentLanguage)
                        continue;
                    textDataBlock = CreateTextDataBlock(language);
                    if (textDataBlock != null)
                    {
                        xpaProvider.AddTextDataBlock(textDataBlock);
                    }

                    helpTextDataBlock = CreateHelpTextDataBlock(language);
                    if (helpTextDataBlock != null)
                    {
                        xpaProvider.AddTextDataBlock(helpTextDataBlock);
                    }
                }
            }

            //Menutree
            var menuTreeDataBlock = CreateMenuTreeDataBlock();
            if (menuTreeDataBlock != null)
            {
                xpaProvider.AddDataBlock(menuTreeDataBlock);
            }

            //Monitortree
            var monitorTreeDataBlock = CreateMonitorTreeDataBlock();
            if (monitorTreeDataBlock != null)
            {
                xpaProvider.AddDataBlock(monitorTreeDataBlock);
            }

            //Metadata
            var metaDataBlock = CreateMetaDataBlock();
            if (metaDataBlock != null)
            {
                xpaProvider.AddDataBlock(metaDataBlock);
            }

            //Monitor Metadata
            var monitorMetaDataBlock = CreateMonitorMetaDataBlock();
            if (monitorMetaDataBlock != null)
            {
                xpaProvider.AddDataBlock(monitorMetaDataBlock);
            }

            //PresetSeatsData
            var seatPresetsStoreBlock = CreateSeatPresetsStoreBlock();
            if (seatPresetsStoreBlock != null)
            {
                xpaProvider.AddDataBlock(seatPresetsStoreBlock);
            }

            //Parameter Values
            var parameterValueDataBlock = _parameterValueDataContainer != null ? CreateParameterValueDataBlock() : null;
            if (parameterValueDataBlock != null)
            {
                xpaProvider.AddDataBlock(parameterValueDataBlock);
            }

            //  Patch Parameters
            if (_patchParameterValueDataContainer != null)
            {
                var patchParameterValueDataBlock = CreatePatchParameterValueDataBlock();
                if (patchParameterValueDataBlock != null)
                {
                    xpaProvider.AddDataBlock(patchParameterValueDataBlock);
                }
            }

            //Monitor Values
            if (_monitorValueDataContainer != null)
            {
                var monitorValueDataBlock = CreateMonitorValueDataBlock();
                if (monitorValueDataBlock != null)
                {
                    xpaProvider.AddDataBlock(monitorValueDataBlock);
                }
            }
        
            // Written from contents.Exceptions, not from _exceptionsData; a null list produces no
            // block.
            var exceptionsDataBlock = CreateExceptionsDataBlock(contents.Exceptions);
            if (exceptionsDataBlock != null)
            {
                xpaProvider.AddDataBlock(exceptionsDataBlock);
            }

            // _deviceList was assigned above, so CreateDeviceListDataBlock's null branch is not
            // taken here, and each device gets exactly one block.
            foreach (var device in _deviceList)
            {
                xpaProvider.AddDataBlock(CreateDeviceListDataBlock(device));
            }

            // One block per buffer, each tagged with its dictionary key as guid, so LoadXpa can
            // rebuild the same keys.
            if (ByteArrays != null)
            {
                foreach (var byteArray in ByteArrays)
                {
                    xpaProvider.AddDataBlock(CreateBuffersValueDataBlock(byteArray.Key, byteArray.Value));
                }
            }

            return xpaProvider;
        }

        /// <summary>
        /// crcOk reports the result of LoadDataFromFile. That call runs even for an empty filename
        /// before the check below. Any exception from LoadXpa is logged and rethrown with its
        /// original stack trace.
        /// </summary>
        public bool LoadXpaFile(string fileName, out bool crcOk, bool isOnlineSystem)
        {
            var xpaProvider = new XpaProvider();
            xpaProvider.OnXpaErrorMessage += OnParameterHandlerError;
            crcOk = xpaProvider.LoadDataFromFile(fileName);

            if (fileName == string.Empty || !crcOk)
            {
                return false;
            }

            bool result = false;            

            try
            {
                result = LoadXpa(xpaProvider, isOnlineSystem);
            }
            catch(System.Exception e)
            {
                ObvonoLogger.Log.Error(e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns false when the raw data doesn't load, and LoadXpa is then skipped. No error
        /// handler is attached, and exceptions from LoadXpa propagate unlogged.
        /// </summary>
        public bool LoadXpaFromRawData(byte[] rawData, bool isOnlineSystem)
        {
            var xpaProvider = new XpaProvider();
            return xpaProvider.LoadDataFromRawData(rawData) && LoadXpa(xpaProvider, isOnlineSystem);
        }

        /// <summary>
        /// Copies each block kind from the provider into the fields. A kind that is absent leaves
        /// the field's previous value in place, except the device list, which is always rebuilt. It
        /// always returns true; failures surface as exceptions. The shared
        /// FilePreloadContentProvider collections are cleared before being refilled, so they mirror
        /// the loaded file.
        /// </summary>
        private bool LoadXpa(XpaProvider xpaProvider, bool isOnlineSystem)
        {
            if (xpaProvider.HeaderDataBlock != null)
            {
                _xpaHeaderDataBlock = xpaProvider.HeaderDataBlock;
            }
            if (xpaProvider.FactoryHeaderDataBlock != null)
            {
                _xpaFactoryHeaderDataBlock = xpaProvider.FactoryHeaderDataBlock;
            }
           
            // With a null list the lifted comparison null > 0 is false, so the text section is
            // skipped and the previous text data and static streams are kept.
            if (xpaProvider.GuidTextList?.Count > 0)
            {
                // Clearing first keeps languages and streams from an earlier file from mixing with
                // this one's, since AddTextData refills them below.
                FilePreloadContentProvider.AdditionalLanguages.Clear();
                FilePreloadContentProvider.AdditionalTextStreams.Clear();

                _defaultTextData = FilePreloadContentProvider.GetGuidTextData(xpaProvider.GuidTextList.First().Data, true);
                _additionalTextData = new Dictionary<ELanguage, Dictionary<uint, string>>();
                _activeTextData = null;
                // Unlike the help loop, this one starts at index 0. The first entry is therefore
                // registered with FilePreloadContentProvider too, and it can land in
                // _additionalTextData under its own language setting.
                for (int i = 0; i < xpaProvider.GuidTextList.Count; i++)
                {
                    // Zero-length entries are still registered with FilePreloadContentProvider but
                    // are not parsed.
                    if (xpaProvider.GuidTextList[i].Data.Length == 0)
                    {
                        FilePreloadContentProvider.AddTextData(xpaProvider.GuidTextList[i].Data, xpaProvider.GuidTextList[i].LanguageSetting);
                        continue;
                    }

                    var data = xpaProvider.GuidTextList[i].Data;
                    var language = xpaProvider.GuidTextList[i].LanguageSetting;
                    FilePreloadContentProvider.AddTextData(xpaProvider.GuidTextList[i].Data, xpaProvider.GuidTextList[i].LanguageSetting);
                    var extTextData = FilePreloadContentProvider.GetGuidTextData(data);
                    if (ProtoApplicationContext.CurrentLanguage == language)
                    {
                        _activeTextData = extTextData;
                    }
                    else if (!_additionalTextData.ContainsKey(language))
                    {
                        _additionalTextData.Add(language, extTextData);
                    }
                    else
                    {
                        ObvonoLogger.Log.Debug($"Key: {language} already existed!");
                    }
                }

                // Example: a file with a single entry always ends with active = default, even when
                // that entry's language matches the current one. A file with [default, fr, en] and
                // current language de also falls back, and fr and en go to _additionalTextData.
                if (_activeTextData == null || xpaProvider.GuidTextList.Count == 1)
                {
                    _activeTextData = _defaultTextData;
                }   
            }
       
            // Only AdditionalHelpStreams is cleared here; AdditionalLanguages is reset only in the
            // text section above.
            if (xpaProvider.HelpTextList != null && xpaProvider.HelpTextList.Count > 0)
            {
                FilePreloadContentProvider.AdditionalHelpStreams.Clear();

                var data = xpaProvider.HelpTextList[0].Data;
                _defaultHelpData = FilePreloadContentProvider.GetHelptextData(data, true);
                _additionalHelpData = new Dictionary<ELanguage, Dictionary<uint, string>>();
                _activeHelpData = null;
                // Starts at 1. The first entry only becomes _defaultHelpData and never appears in
                // _additionalHelpData.
                for (int i = 1; i < xpaProvider.HelpTextList.Count; i++)
                {
                    var act = xpaProvider.HelpTextList[i].Data;
                    var language = xpaProvider.HelpTextList[i].LanguageSetting;
                    var extHelpData = FilePreloadContentProvider.GetHelptextData(act, language);
                    if (ProtoApplicationContext.CurrentLanguage == language)
                    {
                        _activeHelpData = extHelpData;
                    }
                    else if (!_additionalHelpData.ContainsKey(language))
                    {
                        _additionalHelpData.Add(language, extHelpData);
                    }
                    else
                    {
                        ObvonoLogger.Log.Debug($"Key: {language} already existed!");
                    }
                }
                if (_activeHelpData == null || xpaProvider.HelpTextList.Count == 1)
                {
                    _activeHelpData = _defaultHelpData;
                }
            }

            // Rebuilt on every load, so a file without device blocks leaves an empty list rather
            // than the previous one.
            _deviceList = new List<X1TopoDevice>();
            foreach (var cdb in xpaProvider.DeviceDataList)
            {
                _deviceList.Add(GetDeviceInfo(cdb.Data));
            }

            // Replaced only when the file has buffers. When guids repeat, the first buffer wins
            // and the rest are logged.
            if (xpaProvider.ByteArrayList != null && xpaProvider.ByteArrayList.Count > 0)
            {
                _byteArrays = new Dictionary<uint, MemoryStream>();

                foreach (var byteArrayList in xpaProvider.ByteArrayList)
                {
                    var data = FilePreloadContentProvider.GetByteArrayData(byteArrayList);
                    if (!_byteArrays.ContainsKey(data.Key))
                    {
                        _byteArrays.Add(data.Key, data.Value);
                    }
                    else
                    {
                        ObvonoLogger.Log.Debug($"Key: {data.Key} already existed!");
                    }
                }
            }

            // Only the first block of each of these kinds is read; further blocks of the same kind
            // are ignored.
            if (xpaProvider.MenutreeList != null && xpaProvider.MenutreeList.Count > 0)
            {
                byte[] data = xpaProvider.MenutreeList[0].Data;
                _menuTree = FilePreloadContentProvider.GetMenuTree(data);
            }

            if (xpaProvider.MetaDataList != null && xpaProvider.MetaDataList.Count > 0)
            {
                byte[] data = xpaProvider.MetaDataList[0].Data;
                // GetMetaData returns the model root and fills _metaData through its out parameter
                // in the same call.
                _modelRoot = FilePreloadContentProvider.GetMetaData(data, out _metaData);
            }

            if (xpaProvider.MonitorMetaDataList != null && xpaProvider.MonitorMetaDataList.Count > 0)
            {
                byte[] data = xpaProvider.MonitorMetaDataList[0].Data;
                _monitorRoot = FilePreloadContentProvider.GetMonitorData(data, out _monitorMetaData);
            }

            if (xpaProvider.SeatPresetsStoreList != null && xpaProvider.SeatPresetsStoreList.Count > 0)
            {
                FilePreloadContentProvider.GetSeatPresetsStore(xpaProvider.SeatPresetsStoreList[0].Data, out _seatPresetsStore, out _seatPresetUpdateNr);
            }

            if (xpaProvider.ParamValueDataList != null && xpaProvider.ParamValueDataList.Count > 0)
            {
                byte[] data = xpaProvider.ParamValueDataList[0].Data;
                _parameterValueDataContainer = ParameterBlockDataProvider.ParameterValueDataFromStream(data);
            }

            if (xpaProvider.PatchParamValueDataList != null && xpaProvider.PatchParamValueDataList.Count > 0)
            {
                byte[] data = xpaProvider.PatchParamValueDataList[0].Data;
                _patchParameterValueDataContainer = ParameterBlockDataProvider.PatchParameterValueDataFromStream(data);
            }

            if (xpaProvider.MonitorValueDataList != null && xpaProvider.MonitorValueDataList.Count > 0)
            {
                byte[] data = xpaProvider.MonitorValueDataList[0].Data;
                // Monitor values share the parameter-value format, so the same reader is used.
                _monitorValueDataContainer = ParameterBlockDataProvider.ParameterValueDataFromStream(data);
            }

            if (xpaProvider.MonitorTreeList != null && xpaProvider.MonitorTreeList.Count > 0)
            {
                var data = xpaProvider.MonitorTreeList[0].Data;
                _monitorTree = FilePreloadContentProvider.GetMonitorTree(data);
            }

            if (xpaProvider.ExceptionsData != null)
            {
                var data = xpaProvider.ExceptionsData.Data;
                // Deserialized with protobuf-net into the same ExceptionHistory type that
                // CreateExceptionsDataBlock serializes.
                _exceptionsData = ProtoBuf.Serializer.Deserialize<ExceptionHistory>(new MemoryStream(data));
            }

            // Runs after every field is updated. If the file lacked metadata or value blocks, it
            // is given the model root and values from an earlier load, or the initial empty
            // container.
            ParameterValueHandler.InitParameterValues(_modelRoot, _parameterValueDataContainer, isOnlineSystem);
            return true;
        }

        /// <summary>
        /// Creates a header with programmer type ObvonoW when none is given. In every case the
        /// version fields are then overwritten by GetVersion, with zeros if the version can't be
        /// parsed.
        /// </summary>
        private XpaHeaderDataBlock DefineXpaHeaderDataBlock(XpaHeaderDataBlock xpaHeaderDataBlock, string version)
        {
            if (xpaHeaderDataBlock == null)
            {
                xpaHeaderDataBlock = new XpaHeaderDataBlock
                {
                    Programmertype = ProgrammerType.ObvonoW
                };
            }
            xpaHeaderDataBlock = GetVersion(xpaHeaderDataBlock, version);
            return xpaHeaderDataBlock;
        }

        private XpaFactoryDefaultsHeaderDataBlock DefineXpaFactoryDefaultsHeaderDataBlock(XpaFactoryDefaultsHeaderDataBlock xpaFactoryHeaderDataBlock, string version)
        {
            // A new header is stamped with the current UTC file time and a random number. The
            // generator is seeded with the current millisecond (0–999) and draws from that
            // millisecond up to int.MaxValue exclusive; at millisecond 250 the value lies in
            // 250..2147483646.
            if (xpaFactoryHeaderDataBlock == null)
            {
                var random = new Random(DateTime.Now.Millisecond);
                xpaFactoryHeaderDataBlock = new XpaFactoryDefaultsHeaderDataBlock()
                {
                    Timestamp = DateTime.Now.ToFileTimeUtc(),
                    Random = random.Next(DateTime.Now.Millisecond, int.MaxValue)
                };
            }
            return xpaFactoryHeaderDataBlock;
        }
        /// <summary>
        /// Tries three parsers in turn and writes major, minor and release into the given header,
        /// then returns it. A null or unparseable version yields 0.0.0.
        /// </summary>
        private XpaHeaderDataBlock GetVersion(XpaHeaderDataBlock xpaHeaderDataBlock, string aVersion)
        {
            uint major = 0;
            uint minor = 0;
            uint release = 0;
            if (aVersion != null)
            {
                Version v;
                // Handles plain numeric strings: "2.5.7" gives 2, 5, 7. For a two-part string such
                // as "2.5", Version.Build is -1.
                if (Version.TryParse(aVersion, out v))
                {
                    major = (uint)v.Major;
                    minor = (uint)v.Minor;
                    release = (uint)v.Build;
                }
                else
                {
                    bool regMatch = false;
                    // Reached when Version.TryParse rejects the string, for example "2.5.7-beta"
                    // or "v2.5.7". The first three dot-separated digit runs are taken, giving 2,
                    // 5, 7 in both examples.
                    if (Regex.IsMatch(aVersion, @"(\d+)[.](\d+)[.](\d+)"))
                    {
                        Match xM = Regex.Match(aVersion, @"(\d+)[.](\d+)[.](\d+)");

                        // A successful match always has four groups, the whole match plus three
                        // captures, so this holds whenever IsMatch was true.
                        if (xM.Groups.Count >= 4)
                        {
                            major = ConvertVersionStringToUint(xM.Groups[1].Value);
                            minor = ConvertVersionStringToUint(xM.Groups[2].Value);
                            release = ConvertVersionStringToUint(xM.Groups[3].Value);
                            regMatch = true;
                        }
                    }
                    // Runs only when the regex found no digits.digits.digits sequence. Example:
                    // "1..3" splits into "1", "" and "3"; the empty minor part fails conversion
                    // and is logged, giving 1, 0, 3.
                    if (!regMatch)
                    {
                        // try to handle old style devcommand version release
                        var versionArr = aVersion.Split('.');

                        if (versionArr.Any() && versionArr.Length >= 3)
                        {
                            major = ConvertVersionStringToUint(versionArr[0]);
                            minor = ConvertVersionStringToUint(versionArr[1]);
                            // Any "-" suffix on the third part is dropped before conversion;
                            // "1.x.4-rc" gives release 4 and minor 0.
                            var versionarraySplit = versionArr[2].Split('-');
                            release = ConvertVersionStringToUint(versionarraySplit.FirstOrDefault());
                        }
                    }
                }
            }
            xpaHeaderDataBlock.Major = major;
            xpaHeaderDataBlock.Minor = minor;
            xpaHeaderDataBlock.Release = release;
            return xpaHeaderDataBlock;
        }

        /// <summary>
        /// Returns null when no default text was preloaded. ToArray copies the stream's full
        /// content regardless of its current position.
        /// </summary>
        private static TextDataBlock CreateDefaultTextDataBlock()
        {
            if (FilePreloadContentProvider.DefaultTextStream == null)
            {
                return null;
            }
            var data = FilePreloadContentProvider.DefaultTextStream.ToArray();
            return new TextDataBlock { Data = data, Tag = (uint)DataBlockTag.UiText, LanguageSetting = ELanguage.invalid };
        }

        /// <summary>
        /// Same as the default text block, but tagged as help text; both default blocks carry
        /// ELanguage.invalid.
        /// </summary>
        private static TextDataBlock CreateDefaultHelpTextDataBlock()
        {
            if (FilePreloadContentProvider.DefaultHelpStream == null)
            {
                return null;
            }
            var data = FilePreloadContentProvider.DefaultHelpStream.ToArray();
            return new TextDataBlock { Data = data, Tag = (uint)DataBlockTag.HelpText, LanguageSetting = ELanguage.invalid };
        }

        /// <summary>
        /// Returns null for a language without a preloaded text stream; otherwise the block carries
        /// that language so LoadXpa can key it.
        /// </summary>
        private static TextDataBlock CreateTextDataBlock(ELanguage language)
        {
            MemoryStream memoryStream;
            if (!FilePreloadContentProvider.AdditionalTextStreams.TryGetValue(language, out memoryStream))
            {
                return null;
            }
            var data = memoryStream.ToArray();
            return new TextDataBlock { Data = data, Tag = (uint)DataBlockTag.UiText, LanguageSetting = language };
        }

        /// <summary>
        /// Help-text counterpart of CreateTextDataBlock, looked up in AdditionalHelpStreams.
        /// </summary>
        private static TextDataBlock CreateHelpTextDataBlock(ELanguage language)
        {
            MemoryStream memoryStream;
            if (!FilePreloadContentProvider.AdditionalHelpStreams.TryGetValue(language, out memoryStream))
            {
                return null;
            }
            var data = memoryStream.ToArray();
            return new TextDataBlock { Data = data, Tag = (uint)DataBlockTag.HelpText, LanguageSetting = language };
        }

        /// <summary>
        /// Each of the following tree, metadata and seat-preset block creators returns null when
        /// its preloaded stream is absent, and otherwise copies the stream's bytes under its own
        /// tag.
        /// </summary>
        private static ConcreteDataBlock CreateMenuTreeDataBlock()
        {
            if (FilePreloadContentProvider.MenuTreeStream == null)
            {
                return null;
            }
            var data = FilePreloadContentProvider.MenuTreeStream.ToArray();
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.MenuTree };
        }

        private static ConcreteDataBlock CreateMonitorTreeDataBlock()
        {
            if (FilePreloadContentProvider.MonitorTreeStream == null)
            {
                return null;
            }
            var data = FilePreloadContentProvider.MonitorTreeStream.ToArray();
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.MonitorTree };
        }

        private ConcreteDataBlock CreateMetaDataBlock()
        {
            if (FilePreloadContentProvider.MetaDataStream == null)
            {
                return null;
            }
            var data = FilePreloadContentProvider.MetaDataStream.ToArray();
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.MetaData };
        }

        private ConcreteDataBlock CreateMonitorMetaDataBlock()
        {
            if (FilePreloadContentProvider.MetaMonitorDataStream == null)
            {
                return null;
            }
            var data = FilePreloadContentProvider.MetaMonitorDataStream.ToArray();
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.MonitorMetaData };
        }

        private ConcreteDataBlock CreateSeatPresetsStoreBlock()
        {
            if (FilePreloadContentProvider.SeatPresetsStream == null)
            {
                return null;
            }
            var data = FilePreloadContentProvider.SeatPresetsStream.ToArray();
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.SeatPresetsStore };
        }
        /// <summary>
        /// Gated on the metadata stream rather than on this container. Before serializing, it
        /// clears DataBlockStringContainer on the live container. That container is shared by
        /// reference with the caller's XpaContents, so the caller's strings are emptied too.
        /// </summary>
        private ConcreteDataBlock CreateParameterValueDataBlock()
        {
            if (FilePreloadContentProvider.MetaDataStream == null)
            {
                return null;
            }
            _parameterValueDataContainer.DataBlockStringContainer.Clear();
            var data = ParameterBlockDataProvider.ParameterValueDataToStream(_parameterValueDataContainer);
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.ParamValueData };
        }

        /// <summary>
        /// Gated on the metadata stream, like the parameter value block; the patch container itself
        /// was null-checked by the caller.
        /// </summary>
        private ConcreteDataBlock CreatePatchParameterValueDataBlock()
        {
            if (FilePreloadContentProvider.MetaDataStream == null)
            {
                return null;
            }
            var data = ParameterBlockDataProvider.PatchParameterValueDataToStream(_patchParameterValueDataContainer);
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.PatchParamValueData };
        }

        /// <summary>
        /// Serialized with the parameter-value writer, matching the reader LoadXpa uses for monitor
        /// values.
        /// </summary>
        private ConcreteDataBlock CreateMonitorValueDataBlock()
        {
            if (FilePreloadContentProvider.MetaDataStream == null)
            {
                return null;
            }
            var data = ParameterBlockDataProvider.ParameterValueDataToStream(_monitorValueDataContainer);
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.MonitorValueData };
        }

        /// <summary>
        /// Wraps a buffer's bytes in a ByteArrayDataContainer marked unchanged and with the current
        /// magic, serializes it, and tags the block with the guid that LoadXpa uses as the
        /// dictionary key.
        /// </summary>
        private ConcreteDataBlock CreateBuffersValueDataBlock(uint guid, MemoryStream data)
        {
            if (FilePreloadContentProvider.MetaDataStream == null)
            {
                return null;
            }
            var byteArray = new ByteArrayDataContainer
            {
                Buffer = data.ToArray(),
                HasChanged = false,
                Magic = ByteArrayMagic.CURRENT
            };

           
            var rawData = ByteArrayDataBlockProvider.ParameterValueDataToStream(byteArray);
            return new ByteArrayDataBlock { Guid = guid, Data = rawData, Tag = (uint)DataBlockTag.ByteArraysValueData };
        }

        /// <summary>
        /// Serializes one device through its own ToByteArray; LoadXpa turns the bytes back into a
        /// device with the X1TopoDevice byte-array constructor.
        /// </summary>
        private ConcreteDataBlock CreateDeviceListDataBlock(X1TopoDevice device)
        {
            if (_deviceList == null)
            {
                return null;
            }
            var data = device.ToByteArray();
            return new ConcreteDataBlock { Data = data, Tag = (uint)DataBlockTag.DeviceData };
        }

        /// <summary>
        /// A null list produces no block, but an empty list still writes an empty ExceptionHistory.
        /// The list's items are copied into a new container and serialized with protobuf-net.
        /// </summary>
        private ConcreteDataBlock CreateExceptionsDataBlock(List<jalvetia.ex1.logicalMaster.errorHandling.Exception> exceptions)
        {
            if(exceptions == null)
            {
                return null;
            }
            var container = new ExceptionHistory();
            container.exception.AddRange(exceptions);
            var ms = new MemoryStream();
            Serializer.Serialize<ExceptionHistory>(ms, container);
            return new ConcreteDataBlock { Data = ms.ToArray(), Tag = (uint)DataBlockTag.SysErrorHistory };
        }

        /// <summary>
        /// Parses the block header from the raw bytes, then builds the device from the full raw
        /// bytes rather than from the parsed block.
        /// </summary>
        private X1TopoDevice GetDeviceInfo(byte[] rawData)
        {
            ConcreteDataBlock block = new ConcreteDataBlock();
            block.GetHeaderData(rawData);
            return new X1TopoDevice(rawData);
        }

        /// <summary>
        /// Deserializes a SeatConfig from the bytes with protobuf-net.
        /// </summary>
        private SeatConfig DeserializeSeatConfiguration(byte[] rawData)
        {
            return Serializer.Deserialize<prineNia.SeatConfig>(new MemoryStream(rawData));
        }

        /// <summary>
        /// Reads a fixed binary layout with BitConverter's machine byte order. The seven 32-bit
        /// fields sit at offsets +4 to +28, and the 4 bytes at the offset itself are skipped. They
        /// are followed by a 12-byte date at +32, a 12-byte model number at +44 and 32 bytes of OEM
        /// text at +56, so the array needs 88 bytes from pointerOffset on.
        /// </summary>
        private X1HwVersionInfo GetX1HwVersionInfo(byte[] aRawData, int pointerOffset)
        {
            var deviceInfo = new X1HwVersionInfo
            {
                DeviceTypeGuid = BitConverter.ToUInt32(aRawData, pointerOffset + Uint32Size),
                MajorVer = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 2)),
                MinorVer = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 3)),
                SerialNumber = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 4)),
                EcnNumber = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 5)),
                HwModifier = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 6)),
                DeviceNameTextGuid = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 7))
            };

            var tmpPointerOffset = pointerOffset + (Uint32Size * 8);
            // Nulls become spaces, so padded fixed-width text keeps its length: "AB" followed by
            // ten zero bytes reads as "AB" plus ten spaces.
            deviceInfo.ManufacturingDate = Encoding.UTF8.GetString(aRawData, tmpPointerOffset, 12).Replace('\0', ' ');

            tmpPointerOffset += 12;
            deviceInfo.ModelNumber = Encoding.UTF8.GetString(aRawData, tmpPointerOffset, 12).Replace('\0', ' ');

            tmpPointerOffset += 12;
            deviceInfo.OemInformation = Encoding.UTF8.GetString(aRawData, tmpPointerOffset, 32).Replace('\0', ' ');

            return deviceInfo;
        }

        /// <summary>
        /// Same approach for the software layout. Major, minor, release and build are at +0 to +12,
        /// then come a 4-byte user id at +16, a 12-byte build date at +20 and a 12-byte build time
        /// at +32. Flags, revision, revision flags and software guid follow at +44, +48, +52 and
        /// +56, so 60 bytes are needed from pointerOffset on.
        /// </summary>
        private X1SwVersionInfo GetX1SwVersionInfo(byte[] aRawData, int pointerOffset)
        {
            var deviceInfo = new X1SwVersionInfo
            {
                Major = BitConverter.ToUInt32(aRawData, pointerOffset),
                Minor = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 1)),
                Release = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 2)),
                Build = BitConverter.ToUInt32(aRawData, pointerOffset + (Uint32Size * 3))
            };

            var tmpPointerOffset = pointerOffset + (Uint32Size * 4);
            deviceInfo.UserId = Encoding.UTF8.GetString(aRawData, tmpPointerOffset, 4).Replace('\0', ' ').ToCharArray();

            tmpPointerOffset += 4;
            deviceInfo.BuildDate = Encoding.UTF8.GetString(aRawData, tmpPointerOffset, 12).Replace('\0', ' ');

            tmpPointerOffset += 12;
            deviceInfo.BuildTime = Encoding.UTF8.GetString(aRawData, tmpPointerOffset, 12).Replace('\0', ' ');

            tmpPointerOffset += 12;
            deviceInfo.IdentifierFlags = BitConverter.ToUInt32(aRawData, tmpPointerOffset);

            tmpPointerOffset += 4;
            deviceInfo.SvnRev = BitConverter.ToUInt32(aRawData, tmpPointerOffset);

            tmpPointerOffset += 4;
            deviceInfo.SvnFlags = BitConverter.ToUInt32(aRawData, tmpPointerOffset);

            tmpPointerOffset += 4;
            deviceInfo.SwGuid = BitConverter.ToUInt32(aRawData, tmpPointerOffset);

            return deviceInfo;
        }

        /// <summary>
        /// Never throws: null converts to 0 directly, while text such as "", "abc", "-1" or
        /// "5000000000" raises a format or overflow exception, which is logged before 0 is
        /// returned.
        /// </summary>
        private uint ConvertVersionStringToUint(string version)
        {
            try
            {
                return Convert.ToUInt32(version);
            }
            catch (System.Exception e)
            {
                ObvonoLogger.Log.Error(e);

                return 0;
            }
        }
    }
}
