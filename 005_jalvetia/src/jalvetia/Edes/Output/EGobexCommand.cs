namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Gobex commands
	/// </summary>
	public enum EGobexCommand : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_GOBEX_COMMAND_UNKNOWN,

		/// <summary>
		/// 1
		/// </summary>
		EE_GOBEX_COMMAND_READ,

		/// <summary>
		/// 2
		/// </summary>
		EE_GOBEX_COMMAND_WRITE,

		/// <summary>
		/// 3
		/// </summary>
		EE_GOBEX_COMMAND_WRITE_EXTENDED,

		/// <summary>
		/// 4
		/// </summary>
		EE_GOBEX_COMMAND_FINISH,

		/// <summary>
		/// 5
		/// </summary>
		EE_GOBEX_COMMAND_CANCEL
	}
}
