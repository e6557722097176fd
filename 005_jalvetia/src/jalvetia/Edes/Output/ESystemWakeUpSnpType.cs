/*
 * Two wake-up variants as unsigned values, where EE_SWUSNPT_LONG_PUFF is 0 and so is what a
 * default value reads as.
 */
namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>ESTD VAR ENUM EECEC04</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum ESystemWakeUpSnpType : uint
	{
		EE_SWUSNPT_LONG_PUFF = 0,

		EE_SWUSNPT_LONG_SIP = 1
	}
}
