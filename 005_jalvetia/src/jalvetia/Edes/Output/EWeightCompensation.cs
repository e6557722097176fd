namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>Documentation of Estd Var EECEC14, weight in kg</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum EWeightCompensation : uint
	{
		/// <summary>
		/// Zero is the default, so an unset value reads as below 40 kg.
		/// </summary>
		EE_WTC_BELOW_40_KG = 0,

		EE_WTC_40_TO_80_KG = 1,

		EE_WTC_80_TO_120_KG = 2,

		EE_WTC_ABOVE_120_KG = 3
	}
}
