namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Types of key configurations
	/// </summary>
	public enum EKeyConfiguration : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_KC_MODE,

		/// <summary>
		/// 1
		/// </summary>
		EE_KC_MIO
	}
}
