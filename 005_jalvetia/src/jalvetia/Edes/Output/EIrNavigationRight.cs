namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Infrared Receiver navigation commands for right
	/// </summary>
	public enum EIrNavigationRight : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IRNAV_RIGHT_SELECT = 0,

		/// <summary>
		/// 4
		/// </summary>
		EE_IRNAV_RIGHT_SCROLL_RIGHT = 4,

		/// <summary>
		/// 7
		/// </summary>
		EE_IRNAV_RIGHT_BACK_UP = 7
	}
}
