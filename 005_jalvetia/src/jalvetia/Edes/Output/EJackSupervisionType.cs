namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Type of action when jack supervision detects block
	/// </summary>
	public enum EJackSupervisionType : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_JST_NO,

		/// <summary>
		/// 1
		/// </summary>
		EE_JST_STOP,

		/// <summary>
		/// 2
		/// </summary>
		EE_JST_RESCUE,

		/// <summary>
		/// 3
		/// </summary>
		EE_JST_WARNING
	}
}
