namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// <p>This documentation corresponds to ESTD VAR: EECENT21</p>
	/// </summary>
	public enum EValidInvalid : uint
	{
		/// <summary>
		/// Zero is the default, so an unset value reads as invalid.
		/// </summary>
		EE_VIV_INVALID = 0,

		EE_VIV_VALID = 1
	}
}
