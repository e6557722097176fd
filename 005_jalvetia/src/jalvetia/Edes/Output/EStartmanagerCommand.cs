namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// <p>Startmanager commands lead to different operations, such as accepting a new software update, starting software updates and starting operation of another OBVONO program. This documentation corresponds with ESTD VAR: EECOT05</p>
	/// </summary>
	public enum EStartmanagerCommand : uint
	{
		/// <summary>
		/// <p>No command on the output</p>
		/// </summary>
		EE_STARTMANAGER_COMMAND_UNKNOWN = 0,

		/// <summary>
		/// <p>Command to abort the action the Startmanager is currently processing, for example when a software download is running and the customer wants to abort it.</p>
		/// </summary>
		EE_STARTMANAGER_COMMAND_ABORT = 1,

		/// <summary>
		/// <p>Allow the controller to switch off while a software update is running. This is necessary for serial interfaces that need configuration, e.g CAN.</p>
		/// </summary>
		EE_STARTMANAGER_COMMAND_APPLICATION_START_INHIBIT = 2,

		/// <summary>
		/// <p>Accept/Reject a software update, indicated on the status pin.</p>
		/// </summary>
		EE_UPDATERCOMMAND_SOFTWAREUPDATE_REQUEST = 3,

		/// <summary>
		/// <p>Select the software update mode; e.g. normal update or separate and finish.</p>
		/// </summary>
		EE_UPDATERCOMMAND_SOFTWAREUPDATE_MODE_REQUEST = 4,

		/// <summary>
		/// <p>Start a test software bank.</p>
		/// </summary>
		EE_STARTMANAGER_COMMAND_START_TESTSOFTWARE = 5,

		/// <summary>
		/// <p>Start the OBVONO section of the startmanager.</p>
		/// </summary>
		EE_OBVONO_COMMAND_CONFIGURABLE = 6,

		/// <summary>
		/// <p>Start the normal operation of the OBVONO.</p>
		/// </summary>
		EE_OBVONO_COMMAND_OPERATING = 7,

		/// <summary>
		/// <p>OBVONO will not start until OBVONO receives a command to progress regardless of the chair status.</p>
		/// </summary>
		EE_OBVONO_COMMAND_REQUEST_POWER_CYCLE = 8,

		/// <summary>
		/// <p>Command is sent by the app to OBVONO via CAN to request branding string transfer to the app on the phone.</p>
		/// </summary>
		EE_STARTMANAGER_COMMAND_REQUEST_BRANDING = 9
	}
}
