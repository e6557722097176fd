/*
 * Registers where each preloaded data file lives, under a short key, and then turns each file's
 * raw bytes into data objects: menu and monitor trees, meta and monitor-meta models, seat presets,
 * system functions, an XFW list checked by CRC, and per-language text and help dictionaries.
 * CreatePreloadInfoList must run first, because every lookup goes through the key dictionary it
 * builds. The Content of each registered item must be filled before the Do... methods run; an item
 * with no Content counts as not loaded. Each parse keeps its MemoryStream in a public static
 * field, and failures are recorded in one shared static error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00;
using Core.Logic.XPAHandler.Data;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Logging;
using jalvetia.systemfunctions;
using jalvetia.monitortree;
using FilePreloadContent = Jalvetia.Obvono.Core.Logic.FilePreloadContent;
using jalvetia.x1menutree.v00;
using jalvetia.x1metav00;
using prineNia;
using belviVel;
using jalvetia.x1meta;
using ProtoBuf;
using System.IO;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.Logic
{
    /// <summary>
    /// Every member that holds state is static, so a second CreatePreloadInfoList call replaces the
    /// first caller's registrations for the whole process.
    /// </summary>
    public class FilePreloadContentProvider
    {
        
        /// <summary>
        /// Starts at 0 and is overwritten with FILENOTLOADED or TEXTFILENOTSUPPORTED by lookups and
        /// checks; nothing in the class sets it back to 0, so it holds the most recent failure, not
        /// the state of the last call.
        /// </summary>
        private static int _filePreloadError = 0;
        private const int FILENOTLOADED = 100;
        private const int TEXTFILENOTSUPPORTED = 110;
        private static List<FilePreloadContent> _filePreloadContents = new List<FilePreloadContent>();
        /// <summary>
        /// Item Ids used as lookup keys; HELPFILE_KEY and TEXTFILE_KEY are prefixes that are
        /// followed by a language code or by "dflt".
        /// </summary>
        public const string METAFILE_KEY = "META";
        public const string HELPFILE_KEY = "HLP_";
        public const string TEXTFILE_KEY = "TXT_";
        public const string MENU_KEY = "MENU";
        public const string MONTREE_KEY = "MONMENU";
        public const string MONMETA_KEY = "MONMETA";
        public const string SEAT_PRESET_KEY = "SEAT_PRESET";
        public const string SYSFNCT_KEY = "SysFnct";
        public const string XFW_LIST_KEY = "XfwList";

        /// <summary>
        /// Filled by AddTextData for each non-default language; the entry for a language is
        /// replaced each time that language's text is added again.
        /// </summary>
        public static Dictionary<ELanguage, MemoryStream> AdditionalTextStreams =
            new Dictionary<ELanguage, MemoryStream>();

        /// <summary>
        /// Filled by the ELanguage overload of GetHelptextData, for every language passed in, the
        /// current and default ones included.
        /// </summary>
        public static Dictionary<ELanguage, MemoryStream> AdditionalHelpStreams =
            new Dictionary<ELanguage, MemoryStream>();

        /// <summary>
        /// Replaced by a new list when CreatePreloadInfoList gets a language list, and extended by
        /// AddTextData with any new non-default language.
        /// </summary>
        public static List<ELanguage> AdditionalLanguages = new List<ELanguage>();

        /// <summary>
        /// Each of these holds the stream from the most recent parse of its kind, and the next
        /// parse replaces it; the streams are read-only views over the caller's byte arrays.
        /// </summary>
        public static MemoryStream TextStream;
        public static MemoryStream HelpStream;
        public static MemoryStream DefaultTextStream;
        public static MemoryStream DefaultHelpStream;
        public static MemoryStream MenuTreeStream;
        public static MemoryStream MonitorTreeStream;
        public static MemoryStream MetaDataStream;
        public static MemoryStream MetaMonitorDataStream;
        public static MemoryStream SeatPresetsStream;
        public static MemoryStream SystemFunctionStream;
        public static MemoryStream XfwListStream;

        /// <summary>
        /// Rebuilt by CreatePreloadInfoList and shares its item objects with _filePreloadContents,
        /// so Content set on an item from GetPreloadContents is what the lookups later read.
        /// </summary>
        private static Dictionary<string, FilePreloadContent> _dictOfLoadedFilesById = new Dictionary<string, FilePreloadContent>();
        
        /// <summary>
        /// Counts registered items, not loaded content: it becomes true as soon as
        /// CreatePreloadInfoList runs, because that always registers at least nine items.
        /// </summary>
        public static bool FilePreloadContentLoaded => _dictOfLoadedFilesById.Count > 0;

        /// <summary>
        /// Instance property over the static field, so every instance reports the same shared error
        /// code.
        /// </summary>
        public int GetError => _filePreloadError;

        public static FilePreloadContent GetPreloadContentByKey(string aKey)
        {
            // Matching is by substring, not exact key, and the first hit in dictionary order wins:
            // "MENU" is also in "MONMENU" and "META" in "MONMETA", so those lookups find the right
            // item only because CreatePreloadInfoList adds MENU and META first.
            var item = _dictOfLoadedFilesById.FirstOrDefault(pair => pair.Key.Contains(aKey));
            // When no key matches, FirstOrDefault yields a default pair whose Value is null.
            var result = item.Value;

            if 
            (
                result == null ||
                result.Content == null || 
                result == null || 
                result.Content == null
            )
            {
                // The lookup records the failure itself, so callers that only check Content still
                // leave the error code set.
                _filePreloadError = FILENOTLOADED;
            }
           
            // Callers never receive null; a missing entry comes back as an empty item whose
            // Content is null.
            return result ?? new FilePreloadContent();
        }

        public static List<FilePreloadContent> GetPreloadContents => _filePreloadContents;
        /// <summary>
        /// The key is built each time from the current language, so changing the language after
        /// CreatePreloadInfoList makes these find a different entry or none.
        /// </summary>
        private static string ActiveHelpContentKeyDefinition => $"{HELPFILE_KEY}{LanguageCode()}";
        private static string ActiveTextContentKeyDefinition => $"{TEXTFILE_KEY}{LanguageCode()}";
        /// <summary>
        /// The default keys use the fixed suffix "dflt", not the code of language 0, so they stay
        /// stable whatever that code is.
        /// </summary>
        private static string DefaultHelpContentKeyDefinition => $"{HELPFILE_KEY}{"dflt"}";
        private static string DefaultTextContentKeyDefinition => $"{TEXTFILE_KEY}{"dflt"}";

        [Obsolete("This method is obsolete. Call CreatePreloadInfoList without availableLanguages instead.")]
        public static void CreatePreloadInfoList(GobexPreloadInfos gobexPreloadInfos, string availableLanguages,
            List<ELanguage> additionalLanguages = null)
        {
            if (additionalLanguages != null)
            {
                // The stored list is a new list, so later changes to the argument do not reach
                // AdditionalLanguages.
                AdditionalLanguages = additionalLanguages.Clone().ToList();
            }
            var defaultLanguage = ProtoApplicationContext.GetLanguageCode(0);
            var activeLanguage = LanguageCode();
            // availableLanguages is treated as one string, and every availability check below is a
            // substring test on it.
            var langsToDeserialize = availableLanguages;
            ObvonoLogger.Log.Debug("Available languages: " + langsToDeserialize);
            // The meta file and the default-language text and help files are registered on every
            // call, whatever the languages.
            var preloadItems = new List<FilePreloadContent>
            {
                new FilePreloadContent {Id = FilePreloadContentProvider.METAFILE_KEY, Filename = gobexPreloadInfos.ParamMeta},
                new FilePreloadContent { Id = DefaultTextContentKeyDefinition, Filename = gobexPreloadInfos.TxtPath.Replace("*", defaultLanguage) },
                new FilePreloadContent { Id = DefaultHelpContentKeyDefinition, Filename = gobexPreloadInfos.HlpPath.Replace("*", defaultLanguage) }
            };
            // A separate active-language pair is added only when the current language differs from
            // the default one and its code appears in availableLanguages.
            if (activeLanguage != defaultLanguage && langsToDeserialize.Contains(activeLanguage))
            {
                preloadItems.Add(new FilePreloadContent { Id = ActiveTextContentKeyDefinition, Filename = gobexPreloadInfos.TxtPath.Replace("*", LanguageCode()) });
                preloadItems.Add(new FilePreloadContent { Id = ActiveHelpContentKeyDefinition, Filename = gobexPreloadInfos.HlpPath.Replace("*", LanguageCode()) });
            }

            if (additionalLanguages != null)
            {
                foreach (var additionalLanguage in additionalLanguages)
                {
                    var languageCode = ProtoApplicationContext.GetLanguageCode(additionalLanguage);
                    // A language is skipped when it is the default or the active one, which are
                    // already registered, or when its code is missing from availableLanguages.
                    if (languageCode == ProtoApplicationContext.GetLanguageCode(0) || languageCode == activeLanguage || !langsToDeserialize.Contains(languageCode))
                    {
                        continue;
                    }

                    // The "*" in the path pattern becomes the language code; with a TxtPath of
                    // "txt_*.pb" and code "fr", the item gets Id "TXT_fr" and file "txt_fr.pb".
                    preloadItems.Add(new FilePreloadContent { Id = TEXTFILE_KEY + languageCode, Filename = gobexPreloadInfos.TxtPath.Replace("*", languageCode) });
                    preloadItems.Add(new FilePreloadContent { Id = HELPFILE_KEY + languageCode, Filename = gobexPreloadInfos.HlpPath.Replace("*", languageCode) });
                }
            }
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.MENU_KEY, Filename = gobexPreloadInfos.BaseMenutree });
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.SEAT_PRESET_KEY, Filename = gobexPreloadInfos.SeatPresets });
            preloadItems.Add(new FilePreloadContent() { Id = FilePreloadContentProvider.MONTREE_KEY, Filename = gobexPreloadInfos.MonitorTree });
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.MONMETA_KEY, Filename = gobexPreloadInfos.MonitorData });
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.SYSFNCT_KEY, Filename = gobexPreloadInfos.SysFnct });
            preloadItems.Add(new FilePreloadContent {Id = XFW_LIST_KEY, Filename = gobexPreloadInfos.XfwListPath});
            // Because the indexer is used, a repeated Id, such as a language listed twice, keeps
            // only its last item in the dictionary, while the list below keeps both.
            _dictOfLoadedFilesById = new Dictionary<string, FilePreloadContent>();
            foreach (var filePreloadContent in preloadItems)
            {
                _dictOfLoadedFilesById[filePreloadContent.Id] = filePreloadContent;
            }
            _filePreloadContents = preloadItems;
        }

        /// <summary>
        /// Builds the same registrations as the obsolete overload, but does no availability check,
        /// so every requested language gets a text and a help entry.
        /// </summary>
        public static void CreatePreloadInfoList(GobexPreloadInfos gobexPreloadInfos,
            List<ELanguage> additionalLanguages = null)
        {
            if (additionalLanguages != null)
            {
                AdditionalLanguages = additionalLanguages.Clone().ToList();
            }
            var defaultLanguage = ProtoApplicationContext.GetLanguageCode(0);
            var activeLanguage = LanguageCode();
            var preloadItems = new List<FilePreloadContent>
            {
                new FilePreloadContent {Id = FilePreloadContentProvider.METAFILE_KEY, Filename = gobexPreloadInfos.ParamMeta},
                new FilePreloadContent { Id = DefaultTextContentKeyDefinition, Filename = gobexPreloadInfos.TxtPath.Replace("*", defaultLanguage) },
                new FilePreloadContent { Id = DefaultHelpContentKeyDefinition, Filename = gobexPreloadInfos.HlpPath.Replace("*", defaultLanguage) }
            };
            // When the current language is the default one, no active pair is registered, and
            // lookups by the active keys rely on substring matches against the other keys.
            if (activeLanguage != defaultLanguage)
            {
                preloadItems.Add(new FilePreloadContent { Id = ActiveTextContentKeyDefinition, Filename = gobexPreloadInfos.TxtPath.Replace("*", LanguageCode()) });
                preloadItems.Add(new FilePreloadContent { Id = ActiveHelpContentKeyDefinition, Filename = gobexPreloadInfos.HlpPath.Replace("*", LanguageCode()) });
            }

            if (additionalLanguages != null)
            {
                foreach (var additionalLanguage in additionalLanguages)
                {
                    var languageCode = ProtoApplicationContext.GetLanguageCode(additionalLanguage);
                    // Only the default and the active languages are skipped; duplicates within
                    // additionalLanguages are not filtered out.
                    if (languageCode == ProtoApplicationContext.GetLanguageCode(0) || languageCode == activeLanguage)
                    {
                        continue;
                    }

                    preloadItems.Add(new FilePreloadContent { Id = TEXTFILE_KEY + languageCode, Filename = gobexPreloadInfos.TxtPath.Replace("*", languageCode) });
                    preloadItems.Add(new FilePreloadContent { Id = HELPFILE_KEY + languageCode, Filename = gobexPreloadInfos.HlpPath.Replace("*", languageCode) });
                }
            }
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.MENU_KEY, Filename = gobexPreloadInfos.BaseMenutree });
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.SEAT_PRESET_KEY, Filename = gobexPreloadInfos.SeatPresets });
            preloadItems.Add(new FilePreloadContent() { Id = FilePreloadContentProvider.MONTREE_KEY, Filename = gobexPreloadInfos.MonitorTree });
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.MONMETA_KEY, Filename = gobexPreloadInfos.MonitorData });
            preloadItems.Add(new FilePreloadContent { Id = FilePreloadContentProvider.SYSFNCT_KEY, Filename = gobexPreloadInfos.SysFnct });
            preloadItems.Add(new FilePreloadContent {Id = XFW_LIST_KEY, Filename = gobexPreloadInfos.XfwListPath});
            _dictOfLoadedFilesById = new Dictionary<string, FilePreloadContent>();
            foreach (var filePreloadContent in preloadItems)
            {
                _dictOfLoadedFilesById[filePreloadContent.Id] = filePreloadContent;
            }
            _filePreloadContents = preloadItems;
        }

        /// <summary>
        /// DoSerialize of menu-tree.bin
        /// </summary>
        /// <returns>MenuTree</returns>
        public static Dictionary<UInt32, List<X1MenuNode>> DoDeserializeMenuTree()
        {
            // Returns null in two cases, and both set the error code: no content (FILENOTLOADED)
            // or an unsupported file version (TEXTFILENOTSUPPORTED).
            var result = GetPreloadContentByKey(MENU_KEY);

            if (IsMenuDataValid(result))
            {
                return GetMenuTree(result.Content);
            }

            return null;
        }

        /// <summary>
        /// Deserializes the monitor tree
        /// </summary>
        /// <returns>MonitorTree</returns>
        public static Dictionary<UInt32, List<MonitorNode>> DoDeserializeMonitorTree()
        {
            // Same flow as the menu tree, under the MONTREE_KEY entry.
            var result = GetPreloadContentByKey(MONTREE_KEY);

            if (IsMenuDataValid(result))
            {
                return GetMonitorTree(result.Content);
            }

            return null;
        }

        /// <summary>
        /// GetMenuTree
        /// </summary>
        public static Dictionary<UInt32, List<X1MenuNode>> GetMenuTree(byte[] aRawData)
        {
            // The stream is kept in MenuTreeStream even when the version check below rejects the
            // file.
            MenuTreeStream = new MemoryStream(aRawData, false);
            Dictionary<UInt32, List<X1MenuNode>> menuTreeDictionary;
            var menuTreeStore = MetaProtoImporter.DoDeserializeMenuTree(MenuTreeStream, out menuTreeDictionary);

            // Only the version is checked, not the content; on rejection, the dictionary the
            // importer filled is dropped and null is returned.
            if (!IsTextFileVersionValid(menuTreeStore.minor_version, menuTreeStore.major_version))
            {
                return null;
            }
            
            return menuTreeDictionary;
        }

        /// <summary>
        /// GetMonitorTree
        /// </summary>
        public static Dictionary<UInt32, List<MonitorNode>> GetMonitorTree(byte[] rawData)
        {
            MonitorTreeStream = new MemoryStream(rawData, false);
            Dictionary<UInt32, List<MonitorNode>> monitorTreeDictionary;
            var monitorTreeStore = MonitorMetaProtoImporter.DoDeserializeMonitorTree(MonitorTreeStream, out monitorTreeDictionary);

            if (!IsTextFileVersionValid(monitorTreeStore.minor_version, monitorTreeStore.major_version))
            {
                return null;
            }

            return monitorTreeDictionary;
        }

        /// <summary>
        /// DoSerialize of SysFnct.PB
        /// </summary>
        /// <returns>True if the system functions were loaded</returns>
        public static bool DoDeserializeSystemFunctionsToDataModel(out SystemFunctionData functStore)
        {
            // A file that was not fetched has no content and is reported as not loaded.
            var result = GetPreloadContentByKey(SYSFNCT_KEY);
            // The out value must be set before the short-circuit, because when content is missing
            // GetSystemFunctionStore never runs.
            functStore = null;
            return IsMenuDataValid(result) && GetSystemFunctionStore(result.Content, out functStore);
        }

        /// <summary>
        /// Deserializes the meta file
        /// </summary>
        /// <returns>ModelRoot</returns>
        public static ModelRoot DoDeserializeMetaFileToDataModel(out X1MetaStore metaStore)
        {
            var result = GetPreloadContentByKey(METAFILE_KEY);
            metaStore = null;
            // Returns null without parsing when content is missing; otherwise GetMetaData decides.
            return IsMenuDataValid(result) ? GetMetaData(result.Content, out metaStore) : null;
        }

        /// <summary>
        /// GetMetaData
        /// </summary>
        public static ModelRoot GetMetaData(byte[] rawData, out X1MetaStore metaStore)
        {
            MetaDataStream = new MemoryStream(rawData, false);
            var model = MetaProtoImporter.DoDeserializeMetaFileToDataModel(MetaDataStream, out metaStore);
            // metaStore stays filled even when the version is rejected, so a caller can get a null
            // model together with a non-null store.
            if (IsTextFileVersionValid(metaStore.minor_version, metaStore.major_version))
            {
                return model;
            }
            return null;

        }

        /// <summary>
        /// Deserializes the monitor meta file
        /// </summary>
        /// <returns>MonitorRoot</returns>
        public static MonitorRoot DoDeserializeMonitorFileToDataModel(out X1MetaStore metaStore)
        {
            var result = GetPreloadContentByKey(MONMETA_KEY);
            metaStore = null;
            // Same pattern as the meta file: with no content, metaStore is null and nothing is
            // parsed.
            return IsMenuDataValid(result) ? GetMonitorData(result.Content, out metaStore) : null;
        }

        /// <summary>
        /// GetMonitorData
        /// </summary>
        public static MonitorRoot GetMonitorData(byte[] rawData, out X1MetaStore metaStore)
        {
            MetaMonitorDataStream = new MemoryStream(rawData, false);
            var model = MonitorMetaProtoImporter.DoDeserializeMetaFileToDataModel(MetaMonitorDataStream, out metaStore);
            // Same version rule as the other files; metaStore is returned to the caller even when
            // the model is dropped.
            if (IsTextFileVersionValid(metaStore.minor_version, metaStore.major_version))
            {
                return model;
            }

            return null;
        }

        /// <summary>
        /// Deserializes the seat presets
        /// </summary>
        public static bool DoDeserializeSeatPresetsToDataModel(out SeatPresetStore presetStore, out UInt32 updateNo)
        {
            var result = GetPreloadContentByKey(SEAT_PRESET_KEY);
            // Both out values are preset, because the short-circuit skips GetSeatPresetsStore when
            // the content is missing.
            presetStore = null;
            updateNo = 0;
            return IsMenuDataValid(result) && GetSeatPresetsStore(result.Content, out presetStore, out updateNo);
        }

        /// <summary>
        /// DoSerialize of SysFnct.PB
        /// </summary>
        /// <returns>True if the system functions were loaded</returns>
        public static bool GetSystemFunctionStore(byte[] rawData, out SystemFunctionData systemFunctionStore)
        {
            SystemFunctionStream = new MemoryStream(rawData, false);
            // No version check for this file; success depends only on the importer returning a
            // store.
            systemFunctionStore = SystemFunctionsProtoImporter.DoDeserializeSystemFunctionProtoFile(SystemFunctionStream);

            if (systemFunctionStore == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetSeatPresetsStore
        /// </summary>
        public static bool GetSeatPresetsStore(byte[] rawData, out SeatPresetStore presetStore, out UInt32 updateNo)
        {
            SeatPresetsStream = new MemoryStream(rawData, false);
            presetStore = MetaProtoImporter.DoDeserializeSeatPresetFileTodataModel(SeatPresetsStream, out updateNo);

            // A store with no presets counts as failure, but presetStore and updateNo are still
            // handed back as the importer set them.
            if (presetStore == null || presetStore.Presets.Count == 0)
            {
                return false;
            }

            return true;
        }
        public static bool DoDeserializeXfwList(out XfwList xfwList)
        {
            // No IsMenuDataValid check here: missing content arrives as null rawData, and
            // GetXfwList answers false with an empty list.
            return GetXfwList(GetPreloadContentByKey(XFW_LIST_KEY).Content, out xfwList);
        }
        public static bool GetXfwList(byte[] rawData, out XfwList xfwList)
        {
            // The buffer must be longer than 4 bytes, because the last 4 hold the stored checksum;
            // 4 bytes or fewer yield an empty list and false.
            if (rawData != null && rawData.Length > 4)
            {
                // The list is parsed from all bytes but the last four, before the checksum is
                // compared, so on a mismatch the caller still gets the parsed list together with
                // false.
                xfwList = Serializer.Deserialize<XfwList>(new MemoryStream(rawData, 0, rawData.Length - 4));
                // The stored checksum is read from the last four bytes in the machine's byte
                // order; for a 20-byte buffer that is bytes 16 to 19, and bytes 0 to 15 are the
                // payload.
                var oldCrc = BitConverter.ToUInt32(rawData, rawData.Length - 4);
                // The checksum is computed over the whole buffer with the CRC field zeroed, so the
                // four trailing bytes are cleared in a copy; the caller's array stays as it was.
                rawData = (byte[])rawData.Clone();
                rawData[rawData.Length - 4] = 0;
                rawData[rawData.Length - 3] = 0;
                rawData[rawData.Length - 2] = 0;
                rawData[rawData.Length - 1] = 0;
                // The result is true only when the recomputed value equals the stored one.
                var crc = Crc32.Compute(rawData);
                return crc == oldCrc;
            }
            xfwList = new XfwList();
            return false;
        }
        public static KeyValuePair<uint, MemoryStream> GetByteArrayData(ByteArrayDataBlock dataBlock)
        {
            // The block's Data holds a serialized container, and its Buffer is exposed as a new
            // stream keyed by the block's Guid.
            var wrapper = Serializer.Deserialize<ByteArrayDataContainer>(new MemoryStream(dataBlock.Data));
            return new KeyValuePair<uint, MemoryStream>(dataBlock.Guid, new MemoryStream(wrapper.Buffer));
        }

        public static Dictionary<UInt32, String> DoSerializeHelpfileToDict(bool aDefaultHelp)
        {
            Dictionary<UInt32, String> helpDictionary = new Dictionary<UInt32, string>();
            // true selects the "HLP_dflt" entry; false selects the entry of the language current
            // at this moment.
            var helpContentKeyDefinition = aDefaultHelp ? DefaultHelpContentKeyDefinition : ActiveHelpContentKeyDefinition;
            try
            {
                var rawData = GetPreloadContentByKey(helpContentKeyDefinition);
                
                ObvonoLogger.Log.Debug("Deserializing language help file: " + helpContentKeyDefinition);

                // A missing entry gives null Content, which GetHelptextData turns into an empty
                // dictionary rather than an exception.
                return GetHelptextData(rawData.Content, aDefaultHelp);
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
                
            }

            // Reached only after an exception, which is logged, so callers get an empty dictionary
            // instead.
            return helpDictionary;
        }

        public static Dictionary<UInt32, String> DoSerializeHelpfileToDict(ELanguage language)
        {
            Dictionary<UInt32, String> helpDictionary = new Dictionary<UInt32, string>();
            try
            {
                // Builds the per-language key directly, matching the Ids that
                // CreatePreloadInfoList gives additional languages.
                var rawData = GetPreloadContentByKey(HELPFILE_KEY + ProtoApplicationContext.GetLanguageCode(language));
                ObvonoLogger.Log.Debug("Deserializing language help file: " + "HLP_" + ProtoApplicationContext.GetLanguageCode(language));

                return GetHelptextData(rawData.Content, language);
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);

            }

            return helpDictionary;
        }

        /// <summary>
        /// GetHelptextData
        /// </summary>
        public static Dictionary<UInt32, String> GetHelptextData(byte[] rawData, bool defaultText)
        {
            // Content of one byte or less is treated as absent and yields an empty dictionary.
            if (rawData != null && rawData.Length > 1)
            {
                var helpStream = new MemoryStream(rawData, false);

                // The stream is stored before the version check, so a rejected file still replaces
                // DefaultHelpStream or HelpStream.
                if (defaultText)
                {
                    DefaultHelpStream = helpStream;
                }
                else
                {
                    HelpStream = helpStream;
                }

                // 500 is only the starting capacity; the dictionary grows as the importer adds
                // entries.
                var helpTextDictionary = new Dictionary<uint, string>(500);
                string errMsg;
                var helpTexts =
                    MetaProtoImporter.DoDeserializeHelpFileToDict(helpStream, helpTextDictionary, out errMsg);

                // A rejected version discards the filled dictionary, sets TEXTFILENOTSUPPORTED,
                // and returns an empty one; errMsg from the importer is not used.
                if (IsTextFileVersionValid(helpTexts.minor_version, helpTexts.major_version))
                {
                    return helpTextDictionary;
                }
            }
            return new Dictionary<uint, string>();
        }
        public static Dictionary<UInt32, String> GetHelptextData(byte[] rawData, ELanguage language)
        {
            if (rawData != null && rawData.Length > 1)
            {
                var helpStream = new MemoryStream(rawData, false);
                // HelpStream is replaced only when this language is the current one.
                if (ProtoApplicationContext.CurrentLanguage == language)
                {
                    HelpStream = helpStream;
                }

                // Stored for every language, whether or not it is current, and replaces any
                // earlier stream for that language.
                AdditionalHelpStreams[language] = helpStream;
                var helpTextDictionary = new Dictionary<uint, string>(500);
                string errMsg;
                var helpTexts =
                    MetaProtoImporter.DoDeserializeHelpFileToDict(helpStream, helpTextDictionary, out errMsg);

                if (IsTextFileVersionValid(helpTexts.minor_version, helpTexts.major_version))
                {
                    return helpTextDictionary;
                }
            }
            return new Dictionary<uint, string>();
        }

        public static Dictionary<UInt32, String> DoDeserializeTextsFileToDict(bool defaultLanguage)
        {
            Dictionary<UInt32, String> textDictionary = new Dictionary<UInt32, string>();

            // true selects "TXT_dflt"; false selects the entry of the current language.
            var textContentKeyDefinition = defaultLanguage ? DefaultTextContentKeyDefinition : ActiveTextContentKeyDefinition;
            try
            {
                var rawData = GetPreloadContentByKey(textContentKeyDefinition);
                
                ObvonoLogger.Log.Debug("Deserializing language txt file: " +  textContentKeyDefinition);

                // The length check lives here, because this GetGuidTextData overload does not
                // check for null or short input itself.
                if (rawData.Content != null && rawData.Content.Length > 1)
                {
                    return GetGuidTextData(rawData.Content, defaultLanguage);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
            }

            return textDictionary;
        }
        public static Dictionary<UInt32, String> DoDeserializeTextsFileToDict(ELanguage language)
        {
            Dictionary<UInt32, String> textDictionary = new Dictionary<UInt32, string>();

            try
            {
                var rawData = GetPreloadContentByKey(TEXTFILE_KEY + ProtoApplicationContext.GetLanguageCode(language));
                ObvonoLogger.Log.Debug("Deserializing language txt file: " + "TXT_" + ProtoApplicationContext.GetLanguageCode(language));
                if (rawData != null && rawData.Content != null && rawData.Content.Length > 1)
                {
                    // AddTextData stores its own stream for the language; GetGuidTextData below
                    // parses a separate stream, so the stored one is not advanced by the parse.
                    AddTextData(rawData.Content, language);
                    // A rejected version still leaves the stream registered by AddTextData in
                    // place, even though an empty dictionary is returned.
                    return GetGuidTextData(rawData.Content);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex, "Do deserialize texts file to dict");
            }

            return textDictionary;
        }

        /// <summary>
        /// GetGuidTextData
        /// </summary>
        public static Dictionary<UInt32, String> GetGuidTextData(byte[] rawData, bool defaultText)
        {
            // The stream is kept in DefaultTextStream or TextStream before parsing, so it stays
            // set even if the version is rejected.
            var textStream = new MemoryStream(rawData, false);
            if (defaultText)
            {
                DefaultTextStream = textStream;
            }
            else
            {
                TextStream = textStream;
            }

            var textDictionary = new Dictionary<uint, string>(500);

            string errMsg;
            var texts = MetaProtoImporter.DoDeserializeTextsFileToDict(textStream, textDictionary, out errMsg);

            // Same version rule as the other files; on failure the error code is set and an empty
            // dictionary is returned.
            if (IsTextFileVersionValid(texts.minor_version, texts.major_version))
            {
                return textDictionary;
            }
            return new Dictionary<uint, string>();
        }
        public static Dictionary<UInt32, String> GetGuidTextData(byte[] rawData)
        {
            // Null input returns an empty dictionary at once and sets no error code; unlike the
            // other overload, no static stream is touched.
            if (rawData == null)
            {
                return new Dictionary<uint, string>();
            }
            var textStream = new MemoryStream(rawData, false);
            var textDictionary = new Dictionary<uint, string>(500);

            string errMsg;
            var texts = MetaProtoImporter.DoDeserializeTextsFileToDict(textStream, textDictionary, out errMsg);

            if (IsTextFileVersionValid(texts.minor_version, texts.major_version))
            {
                return textDictionary;
            }
            return new Dictionary<uint, string>();
        }

        /// <summary>
        /// Only registers streams; nothing is parsed here, and null rawData leaves every field
        /// unchanged.
        /// </summary>
        public static void AddTextData(byte[] rawData, ELanguage language, ELanguage defaultLanguage = ELanguage.Dflt)
        {
            if (rawData == null)
            {
                return;
            }
            var textStream = new MemoryStream(rawData, false);
            // A stream for the default language (ELanguage.Dflt unless another is passed) goes
            // only to DefaultTextStream and is not listed as an additional language.
            if (language == defaultLanguage)
            {
                DefaultTextStream = textStream;
            }
            else
            {
                AdditionalTextStreams[language] = textStream;
                // The Contains check keeps AdditionalLanguages free of duplicates added through
                // this method.
                if (!AdditionalLanguages.Contains(language))
                {
                    AdditionalLanguages.Add(language);
                }
            }

            // Runs after the branch above, so the current language also gets TextStream, whether
            // or not it is the default one.
            if (ProtoApplicationContext.CurrentLanguage == language)
            {
                TextStream = textStream;
            }
        }

        private static string LanguageCode()
        {
            // Read on every call, so the result follows the language current at that moment.
            return ProtoApplicationContext.GetLanguageCode(ProtoApplicationContext.CurrentLanguage);
        }

        private static bool IsTextFileVersionValid(uint minorVersion, uint majorVersion)
        {
            // Used for every file kind, not only text: the major version must be 0 and the minor
            // version within 0x1010 to 0x1050 inclusive, so 0x1020 passes while 0x1051 and 0x100F
            // fail.
            if (majorVersion != 0 || minorVersion < 0x1010 || minorVersion > 0x1050)
            {
                _filePreloadError = TEXTFILENOTSUPPORTED;
                return false;
            }

            return true;
        }

        private static bool IsMenuDataValid(FilePreloadContent fileData)
        {
            // Used for every preloaded kind, not only menus; an item without content means it was
            // registered but never filled.
            if (fileData == null || fileData.Content == null)
            {
                _filePreloadError = FILENOTLOADED;
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Holds file paths for CreatePreloadInfoList; TxtPath and HlpPath carry a "*" that is replaced
    /// by a language code for each language.
    /// </summary>
    public class GobexPreloadInfos
    {
        public string ParamMeta { get; set; }
        public string TxtPath { get; set; }
        public string HlpPath { get; set; }
        public string BaseMenutree { get; set; }
        public string SeatPresets { get; set; }
        public string ErrorData { get; set; }
        public string MonitorData { get; set; }
        public string MonitorTree { get; set; }
        public string SysFnct { get; set; }
        public string DefaultParams { get; set; }
        public string PhotoAlbumPath { get; set; }
        public string XfwListPath { get; set; }
    }

    /// <summary>
    /// A settable property bag with no behaviour; every member is an auto-property.
    /// </summary>
    public class MenuItemDefinition
    {
        public MenuModelEntry MenuEntry { get; set; }
        public int MainMenuLevel { get; set; }
        public int SubMenuLevel { get; set; }
        public int CellIndex { get; set; }
        public int ColumnIndex { get; set; }
        public BaseParameter ConcerningParameter { get; set; }
        public MenuItemDefinitionType DefinitionType { get; set; }
        public bool AsTable { get; set; }
    }
}
