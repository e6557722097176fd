namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// <p>Documentation of ESTD Var EECEC11</p>
	/// </summary>
	public enum EVoltageDivider : uint
	{
		/// <summary>
		/// Zero is the default, so an unset value reads as disabled.
		/// </summary>
		EE_DISABLE_3_3V = 0,

		EE_ENABLE_12V = 1
	}
}
