namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Infrared Receiver navigation commands for reverse
	/// </summary>
	public enum EIrNavigationReverse : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IRNAV_REVERSE_SELECT = 0,

		/// <summary>
		/// 2
		/// </summary>
		EE_IRNAV_REVERSE_SCROLL_DOWN = 2,

		/// <summary>
		/// 7
		/// </summary>
		EE_IRNAV_REVERSE_BACK_UP = 7
	}
}
