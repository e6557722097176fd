namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Infrared Receiver navigation commands
	/// </summary>
	public enum EIrNavigation : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IRNAV_SELECT,

		/// <summary>
		/// 1
		/// </summary>
		EE_IRNAV_SCROLL_UP,

		/// <summary>
		/// 2
		/// </summary>
		EE_IRNAV_SCROLL_DOWN,

		/// <summary>
		/// 3
		/// </summary>
		EE_IRNAV_SCROLL_LEFT,

		/// <summary>
		/// 4
		/// </summary>
		EE_IRNAV_SCROLL_RIGHT,

		/// <summary>
		/// 5
		/// </summary>
		EE_IRNAV_SCROLL_HORIZONTAL,

		/// <summary>
		/// 6
		/// </summary>
		EE_IRNAV_SCROLL_VERTICAL,

		/// <summary>
		/// 7
		/// </summary>
		EE_IRNAV_BACK_UP
	}
}
