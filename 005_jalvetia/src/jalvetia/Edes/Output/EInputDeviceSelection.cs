namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// MPI input device selection methods
	/// </summary>
	public enum EInputDeviceSelection : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IDS_UNDEFINED,

		/// <summary>
		/// 1
		/// </summary>
		EE_IDS_DEFAULT_INPUT_MODULE,

		/// <summary>
		/// 2
		/// </summary>
		EE_IDS_LAST_DEVICE_USED,

		/// <summary>
		/// 3
		/// </summary>
		EE_IDS_INPUT_DEVICE_SELECTION_SCREEN,

		/// <summary>
		/// 4
		/// </summary>
		EE_IDS_POWER_ON_DEVICE
	}
}
