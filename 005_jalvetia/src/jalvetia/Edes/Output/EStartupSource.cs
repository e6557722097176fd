namespace Jalvetia.Edes.Output
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <p>Origin of an OBVONO start up.</p>
	/// <p>Documentation of Estd Var EECOT07</p>
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
	public enum EStartupSource : uint
	{
		/// <summary>
		/// <p>Default value.</p>
		/// </summary>
		EE_STARTUP_SOURCE_UNKNOWN = 0,

		/// <summary>
		/// <p>Kenetic keyline wakeup.</p>
		/// </summary>
		EE_STARTUP_SOURCE_KEYLINE = 1,

		/// <summary>
		/// <p>HCQ Sidelever.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCQ_SIDLEVER = 2,

		/// <summary>
		/// <p>HCQ wake-up per proprietary joystick protocol.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCQ_ONOFF_JACK = 3,

		/// <summary>
		/// <p>HCQ Mode Jack.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCQ_MODE_JACK = 4,

		/// <summary>
		/// <p>HCQ battery charger.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCQ_CHARGER = 5,

		/// <summary>
		/// <p>ADQ wake-up per button press.</p>
		/// </summary>
		EE_STARTUP_SOURCE_ADQ_ONOFF_BUTTON = 6,

		/// <summary>
		/// <p>ADQ wake-up per proprietary joystick protocol.</p>
		/// </summary>
		EE_STARTUP_SOURCE_ADQ_ONOFF_JACK = 7,

		/// <summary>
		/// <p>ADQ Mode Jack.</p>
		/// </summary>
		EE_STARTUP_SOURCE_ADQ_MODE_JACK = 8,

		/// <summary>
		/// <p>ADQ battery charger.</p>
		/// </summary>
		EE_STARTUP_SOURCE_ADQ_CHARGER = 9,

		/// <summary>
		/// <p>SCIM / MPI P6 Mode Digital Out 1 wakes-up OBVONO per swich-off to switch-on transition.</p>
		/// </summary>
		EE_STARTUP_SOURCE_SCIM_MPI_P6_MODE_ONOFF = 10,

		/// <summary>
		/// <p>SAJ wake-up per button press.</p>
		/// </summary>
		EE_STARTUP_SOURCE_SAJ_ONOFF_BUTTON = 11,

		/// <summary>
		/// <p>SAJ D-sub wake-up per proprietary RS232 protocol.</p>
		/// </summary>
		EE_STARTUP_SOURCE_SAJ_ONOFF_JACK = 12,

		/// <summary>
		/// <p>SAJ D-sub Mode Jack status byte.</p>
		/// </summary>
		EE_STARTUP_SOURCE_SAJ_MODE_JACK = 13,

		/// <summary>
		/// <p>Kenetic wake-up per button press.</p>
		/// </summary>
		EE_STARTUP_SOURCE_AC_ONOFF_BUTTON = 14,

		/// <summary>
		/// <p>Kenetic wake-up message received on the K-Line.</p>
		/// </summary>
		EE_STARTUP_SOURCE_AC_ONOFF_JACK = 15,

		/// <summary>
		/// <p>Kenetic Mode Jack.</p>
		/// </summary>
		EE_STARTUP_SOURCE_AC_MODE_JACK = 16,

		/// <summary>
		/// <p>Kenetic battery charger.</p>
		/// </summary>
		EE_STARTUP_SOURCE_PB_CHARGER = 17,

		/// <summary>
		/// <p>Long on OBVONO Board.</p>
		/// </summary>
		EE_STARTUP_SOURCE_LONG_ON = 18,

		/// <summary>
		/// <p>HCS wake-up per button press.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCS_ONOFF_BUTTON = 19,

		/// <summary>
		/// <p>HCS wake-up per TMS320 proprietary protocol.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCS_ONOFF_JACK = 20,

		/// <summary>
		/// <p>HCS Mode Jack status byte.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCS_MODE_JACK = 21,

		/// <summary>
		/// <p>HCS battery charger.</p>
		/// </summary>
		EE_STARTUP_SOURCE_HCS_CHARGER = 22
	}
}
