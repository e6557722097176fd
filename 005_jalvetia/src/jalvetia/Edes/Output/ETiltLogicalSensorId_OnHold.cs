namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>Clone of ESTD VAR ECET078, needed for Conformity Validator release gate due to DNX.</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum ETiltLogicalSensorId_OnHold : uint
	{
		/// <summary>
		/// Zero is the default, so an unset value reads as undefined rather than as a real sensor.
		/// </summary>
		EE_TLS_UNDEFINED = 0,

		EE_TLS_SEAT_RECLINE = 1,

		EE_TLS_CHAIR_BASE = 2
	}
}
