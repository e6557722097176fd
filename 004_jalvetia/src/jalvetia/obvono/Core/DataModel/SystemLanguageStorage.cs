using System.Collections.Generic;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// The texts of a loaded system: the texts and help texts of the current language and those of
    /// the default language, each by text GUID. A text missing in the current language is taken
    /// from the default language.
    /// </summary>
    public class SystemLanguageStorage
    {
        private readonly Dictionary<uint, string> _texts;
        private readonly Dictionary<uint, string> _defaultTexts;
        private readonly Dictionary<uint, string> _helpTexts;
        private readonly Dictionary<uint, string> _defaultHelpTexts;
        private readonly ELanguage _language;

        /// <summary>
        /// Keeps copies of the dictionaries (any of them may be null), so clearing the storage
        /// leaves the caller's dictionaries alone. The language is that of the current texts.
        /// </summary>
        public SystemLanguageStorage(Dictionary<uint, string> texts, Dictionary<uint, string> defaultTexts,
            Dictionary<uint, string> helpTexts, Dictionary<uint, string> defaultHelpTexts, ELanguage language)
        {
            _texts = Copy(texts);
            _defaultTexts = Copy(defaultTexts);
            _helpTexts = Copy(helpTexts);
            _defaultHelpTexts = Copy(defaultHelpTexts);
            _language = language;
        }

        /// <summary>
        /// The text of the GUID in the current language, else in the default language, else an
        /// empty string.
        /// </summary>
        public string GetTextFromDictionary(uint guid)
        {
            return Lookup(_texts, guid) ?? Lookup(_defaultTexts, guid) ?? string.Empty;
        }

        /// <summary>
        /// The text of the GUID in the given language when that is the storage's language, else in
        /// the default language; an empty string when there is none.
        /// </summary>
        public string GetTextFromDictionary(uint guid, ELanguage language)
        {
            return language == _language ? GetTextFromDictionary(guid) : GetDefaultTextFromDictionary(guid);
        }

        /// <summary>
        /// The text of the GUID in the default language, else an empty string.
        /// </summary>
        public string GetDefaultTextFromDictionary(uint guid)
        {
            return Lookup(_defaultTexts, guid) ?? string.Empty;
        }

        /// <summary>
        /// The help text of the GUID in the current language, else in the default language, else an
        /// empty string.
        /// </summary>
        public string GetHelpTextFromDictionary(uint guid)
        {
            return Lookup(_helpTexts, guid) ?? Lookup(_defaultHelpTexts, guid) ?? string.Empty;
        }

        /// <summary>
        /// Empties the storage's dictionaries.
        /// </summary>
        public void ClearAllTextDictonaries()
        {
            _texts?.Clear();
            _defaultTexts?.Clear();
            _helpTexts?.Clear();
            _defaultHelpTexts?.Clear();
        }

        private static Dictionary<uint, string> Copy(Dictionary<uint, string> dictionary)
        {
            return dictionary == null ? null : new Dictionary<uint, string>(dictionary);
        }

        private static string Lookup(Dictionary<uint, string> dictionary, uint guid)
        {
            string text = null;
            dictionary?.TryGetValue(guid, out text);
            return text;
        }
    }
}
