namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>This enum corresponds to ESTD VAR: EECENT14</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum ETiltAngleDirection : uint
	{
		/// <summary>
		/// Zero is the default, so an unset value reads as clockwise. Only 127 means undefined.
		/// </summary>
		EE_TAD_CLOCKWISE = 0,

		EE_TAD_COUNTERCLOCKWISE = 1,

		/// <summary>
		/// <p>This enum value corresponds to ESTD VAR: EECENS09</p>
		/// </summary>
		EE_TAD_DIR_UNDEFINED = 127
	}
}
