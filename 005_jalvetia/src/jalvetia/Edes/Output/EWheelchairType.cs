/*
 * Three wheelchair types numbered 0 to 2 by wheel position, front to rear, and EE_WCT_FRONT_WHEEL
 * is the zero default.
 */
namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>Documentation of Estd Var EOCES01</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum EWheelchairType : uint
	{
		EE_WCT_FRONT_WHEEL = 0,

		EE_WCT_MID_WHEEL = 1,

		EE_WCT_REAR_WHEEL = 2
	}
}
