namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Type of input selected with push buttons when jack control enabled
	/// </summary>
	public enum EJackSwitchType : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_JST_1_SWITCH,

		/// <summary>
		/// 1
		/// </summary>
		EE_JST_2_SWITCH
	}
}
