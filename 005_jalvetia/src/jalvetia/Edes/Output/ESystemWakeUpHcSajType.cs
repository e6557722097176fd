/*
 * Numbers five wake-up variants as unsigned values 0 to 4, so an unset field of this type reads as
 * EE_SWUHST_MODE, the zero member.
 */
namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>ESTD VAR ENUM EECEC03</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum ESystemWakeUpHcSajType : uint
	{
		EE_SWUHST_MODE = 0,

		EE_SWUHST_LEFT = 1,

		EE_SWUHST_RIGHT = 2,

		EE_SWUHST_LEFT_RIGHT_LEFT = 3,

		EE_SWUHST_RIGHT_LEFT_RIGHT = 4
	}
}
