/*
 * Three weight classes as unsigned values 0 to 2 in rising order, so an unset value reads as
 * EE_WEIGHT_LIGHT.
 */
namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>Documentation of Estd Var EECEC13</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum EWeight : uint
	{
		EE_WEIGHT_LIGHT = 0,

		EE_WEIGHT_MIDDLE = 1,

		EE_WEIGHT_HEAVY = 2
	}
}
