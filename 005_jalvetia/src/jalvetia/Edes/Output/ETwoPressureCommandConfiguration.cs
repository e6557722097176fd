namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>Variable EECEC09: Specify the mode (config 0 - 3) in which the OBVONO is told to reacts on pressure from the pan>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum ETwoPressureCommandConfiguration : uint
	{
		/// <summary>
		/// <p>Detect continuous sip command. (Sipper pressure only)</p>
		/// </summary>
		EE_TPCC_SIP_CONTINUOUS = 0,

		/// <summary>
		/// <p>Detect continuous puff command. (Puffer pressure only)</p>
		/// </summary>
		EE_TPCC_PUFF_CONTINUOUS = 1,

		/// <summary>
		/// <p>Detect continuous short sip command. (Sipper pressure only)</p>
		/// </summary>
		EE_TPCC_SIP_SHORT_CONTINUOUS = 2,

		/// <summary>
		/// <p>Detect continuous short puff command. (Puffer pressure only)</p>
		/// </summary>
		EE_TPCC_PUFF_SHORT_CONTINUOUS = 3
	}
}
