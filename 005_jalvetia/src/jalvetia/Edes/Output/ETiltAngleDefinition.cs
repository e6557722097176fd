namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>This enum corresponds to ESTD VAR: EECENT15</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum ETiltAngleDefinition : uint
	{
		/// <summary>
		/// Zero is the default, so an unset value reads as 0 degrees. Only 127 means undefined.
		/// </summary>
		EE_TAD_0_DEGREE = 0,

		EE_TAD_MINUS_90_DEGREE = 1,

		EE_TAD_90_DEGREE = 2,

		EE_TAD_180_DEGREE = 3,

		/// <summary>
		/// <p>This enum value corresponds to ESTD VAR: EECENS10</p>
		/// </summary>
		EE_TAD_DEF_UNDEFINED = 127
	}
}
