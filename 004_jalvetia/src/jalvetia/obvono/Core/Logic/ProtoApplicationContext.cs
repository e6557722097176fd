using System.Collections.Generic;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.Logic
{
    /// <summary>
    /// The application's language for the system's texts, and the code by which a language names
    /// its text and help files on the device ("*" in the file name patterns).
    /// </summary>
    public static class ProtoApplicationContext
    {
        private static readonly Dictionary<ELanguage, string> LanguageCodes = new Dictionary<ELanguage, string>
        {
            { ELanguage.Dflt, "dflt" },
            { ELanguage.EE_LANGUAGE_DEUTSCH, "de" },
            { ELanguage.EE_LANGUAGE_ITALIANO, "it" },
            { ELanguage.EE_LANGUAGE_FRANCAIS, "fr" },
            { ELanguage.EE_LANGUAGE_ESPANOL, "es" },
            { ELanguage.EE_LANGUAGE_PORTUGUES, "pt" },
            { ELanguage.EE_LANGUAGE_NORSK, "no" },
            { ELanguage.EE_LANGUAGE_LOPPU, "lo" },
            { ELanguage.EE_LANGUAGE_SVENSKA, "sv" },
            { ELanguage.EE_LANGUAGE_DANSK, "da" }
        };

        /// <summary>
        /// The language the texts are shown in; language 0 is the default language.
        /// </summary>
        public static ELanguage CurrentLanguage { get; set; } = ELanguage.Dflt;

        /// <summary>
        /// The file code of the language: "dflt" for language 0, else a two-letter code; the number
        /// for a language without a code.
        /// </summary>
        public static string GetLanguageCode(ELanguage language)
        {
            return LanguageCodes.TryGetValue(language, out string code) ? code : ((uint)language).ToString();
        }
    }
}
