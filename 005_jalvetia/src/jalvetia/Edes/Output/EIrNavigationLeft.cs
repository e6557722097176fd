namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Infrared Receiver navigation commands for left
	/// </summary>
	public enum EIrNavigationLeft : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IRNAV_LEFT_SELECT = 0,

		/// <summary>
		/// 3
		/// </summary>
		EE_IRNAV_LEFT_SCROLL_LEFT = 3,

		/// <summary>
		/// 7
		/// </summary>
		EE_IRNAV_LEFT_BACK_UP = 7
	}
}
