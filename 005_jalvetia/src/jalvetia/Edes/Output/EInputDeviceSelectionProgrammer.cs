namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// MPI input device selection methods in Programmer
	/// </summary>
	public enum EInputDeviceSelectionProgrammer : uint
	{
		/// <summary>
		/// 1
		/// </summary>
		EE_IDSP_DEFAULT_INPUT_MODULE = 1,

		/// <summary>
		/// 2
		/// </summary>
		EE_IDSP_LAST_DEVICE_USED = 2,

		/// <summary>
		/// 3
		/// </summary>
		EE_IDSP_INPUT_DEVICE_SELECTION_SCREEN = 3,

		/// <summary>
		/// 4
		/// </summary>
		EE_IDSP_POWER_ON_DEVICE = 4
	}
}
