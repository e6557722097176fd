namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Languages
	/// </summary>
	public enum ELanguage : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_LANGUAGE_ENGLISH,

		/// <summary>
		/// 1
		/// </summary>
		EE_LANGUAGE_DEUTSCH,

		/// <summary>
		/// 2
		/// </summary>
		EE_LANGUAGE_ITALIANO,

		/// <summary>
		/// 3
		/// </summary>
		EE_LANGUAGE_FRANCAIS,

		/// <summary>
		/// 4
		/// </summary>
		EE_LANGUAGE_ESPANOL,

		/// <summary>
		/// 5
		/// </summary>
		EE_LANGUAGE_PORTUGUES,

		/// <summary>
		/// 6
		/// </summary>
		EE_LANGUAGE_NORSK,

		/// <summary>
		/// 7
		/// </summary>
		EE_LANGUAGE_LOPPU,

		/// <summary>
		/// 8
		/// </summary>
		EE_LANGUAGE_SVENSKA,

		/// <summary>
		/// 9
		/// </summary>
		EE_LANGUAGE_DANSK,

		/// <summary>
		/// The default language of the system's text files (language 0).
		/// </summary>
		Dflt = EE_LANGUAGE_ENGLISH,

		/// <summary>
		/// No language (e.g. a text block of a parameter file that holds no language setting).
		/// </summary>
		invalid = 0xFF
	}
}
