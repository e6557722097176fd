namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Infrared Receiver navigation commands for forward
	/// </summary>
	public enum EIrNavigationForward : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IRNAV_FORWARD_SELECT = 0,

		/// <summary>
		/// 1
		/// </summary>
		EE_IRNAV_FORWARD_SCROLL_UP = 1,

		/// <summary>
		/// 7
		/// </summary>
		EE_IRNAV_FORWARD_BACK_UP = 7
	}
}
