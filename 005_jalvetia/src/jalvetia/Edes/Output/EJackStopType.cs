namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Stop behaviour of screen driven jacks
	/// </summary>
	public enum EJackStopType : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_JSPT_OFF,

		/// <summary>
		/// 1
		/// </summary>
		EE_JSPT_DECEL_STOP,

		/// <summary>
		/// 2
		/// </summary>
		EE_JSPT_QUICK_STOP
	}
}
