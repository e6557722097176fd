namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// <p>This documentation corresponds to ESTD VAR: EECEC02</p>
	/// </summary>
	public enum EYesNo : uint
	{
		/// <summary>
		/// Zero is the default, so an unset value reads as no.
		/// </summary>
		EE_YN_NO = 0,

		EE_YN_YES = 1
	}
}
