namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// EDTM input direction
	/// </summary>
	public enum EInputDirectionSelection : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IDS_LEFT,

		/// <summary>
		/// 1
		/// </summary>
		EE_IDS_RIGHT,

		/// <summary>
		/// 2
		/// </summary>
		EE_IDS_LEFT_RIGHT_LEFT,

		/// <summary>
		/// 3
		/// </summary>
		EE_IDS_RIGHT_LEFT_RIGHT,

		/// <summary>
		/// 4
		/// </summary>
		EE_IDS_UP_DOWN
	}
}
