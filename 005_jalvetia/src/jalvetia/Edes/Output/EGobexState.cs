namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// States of Gobex operation
	/// </summary>
	public enum EGobexState : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_GOBEX_STATE_UNKNOWN,

		/// <summary>
		/// 1
		/// </summary>
		EE_GOBEX_STATE_BUSY,

		/// <summary>
		/// 2
		/// </summary>
		EE_GOBEX_STATE_READY,

		/// <summary>
		/// 3
		/// </summary>
		EE_GOBEX_STATE_DATA_READY,

		/// <summary>
		/// 4
		/// </summary>
		EE_GOBEX_STATE_EXTENDED_DATA_READY,

		/// <summary>
		/// 5
		/// </summary>
		EE_GOBEX_STATE_EXTENDED_WRITE_READY,

		/// <summary>
		/// 6
		/// </summary>
		EE_GOBEX_STATE_ERROR,

		/// <summary>
		/// 7
		/// </summary>
		EE_GOBEX_STATE_GETDATA_TIMEOUT,

		/// <summary>
		/// 8
		/// </summary>
		EE_GOBEX_STATE_DATAREAD_TIMEOUT,

		/// <summary>
		/// 9
		/// </summary>
		EE_GOBEX_STATE_EXTENDEDDATAREAD_TIMEOUT,

		/// <summary>
		/// 10
		/// </summary>
		EE_GOBEX_STATE_UNHANDLED_OBJECT
	}
}
