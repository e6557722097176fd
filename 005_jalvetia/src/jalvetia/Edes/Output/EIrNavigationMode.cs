namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Infrared Receiver navigation modes
	/// </summary>
	public enum EIrNavigationMode : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IRNAV_MODE_SELECT = 0,

		/// <summary>
		/// 7
		/// </summary>
		EE_IRNAV_MODE_BACK_UP = 7
	}
}
