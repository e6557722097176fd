namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// <p>Describes the state in which the Startmanager is operating. This documentation corresponds with ESTD VAR: EECOT06</p>
	/// </summary>
	public enum EStartmanagerState : uint
	{
		/// <summary>
		/// <p>A state has not been set</p>
		/// </summary>
		EE_STARTMANAGER_STATE_UNKNOWN = 0,

		/// <summary>
		/// <p>The Startmanager is not engaged in any process.</p>
		/// </summary>
		EE_STARTMANAGER_STATE_IDLE = 1,

		/// <summary>
		/// <p>Software is currently being transferred to a microcontroller (e.g. OBVONO) over a serial interface.</p>
		/// </summary>
		EE_STARTMANAGER_STATE_DOWNLOAD = 2,

		/// <summary>
		/// <p>This indicates the Startmanager is running a CRC check on application data</p>
		/// </summary>
		EE_STARTMANAGER_STATE_CRC_CHECK = 3,

		/// <summary>
		/// <p>This indicates the process requested by the command var has been completed successfully</p>
		/// </summary>
		EE_STARTMANAGER_STATE_FINISHED = 4,

		/// <summary>
		/// <p>The process asked for by the command var returned an abort message</p>
		/// </summary>
		EE_STARTMANAGER_STATE_ABORTED = 5,

		/// <summary>
		/// <p>Start Manager has skipped a process requested by the user</p>
		/// </summary>
		EE_STARTMANAGER_STATE_SKIP = 6,

		/// <summary>
		/// <p>Updater is waiting until the application buffer to be able to copy the software again</p>
		/// </summary>
		EE_STARTMANAGER_STATE_WAIT_BUFFER = 7,

		/// <summary>
		/// <p>Application ready to receive software</p>
		/// </summary>
		EE_STARTMANAGER_STATE_BUFFER_READY = 8,

		/// <summary>
		/// <p>Startmanager is waiting until the application buffer to be able to copy the application data again</p>
		/// </summary>
		EE_STARTMANAGER_STATE_WAIT_APP_BUFFER = 9,

		/// <summary>
		/// <p>Startmanager application data buffer is ready to receive application data</p>
		/// </summary>
		EE_STARTMANAGER_STATE_APP_BUFFER_READY = 10
	}
}
