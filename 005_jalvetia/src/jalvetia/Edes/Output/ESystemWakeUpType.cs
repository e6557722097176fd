/*
 * Follows the 0 to 4 layout of ESystemWakeUpHcSajType with matching names at 1 to 4, and 0 named
 * EE_SWUT_D_SUB_MODE here, so numeric casts keep each position.
 */
namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>ESTD VAR ENUM EECEC02</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum ESystemWakeUpType : uint
	{
		EE_SWUT_D_SUB_MODE = 0,

		EE_SWUT_LEFT = 1,

		EE_SWUT_RIGHT = 2,

		EE_SWUT_LEFT_RIGHT_LEFT = 3,

		EE_SWUT_RIGHT_LEFT_RIGHT = 4
	}
}
