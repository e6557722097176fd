namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// EDTM input direction for SPM
	/// </summary>
	public enum EInputDirectionSelectionChoice : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_IDSC_LEFT,

		/// <summary>
		/// 1
		/// </summary>
		EE_IDSC_RIGHT,

		/// <summary>
		/// 2
		/// </summary>
		EE_IDSC_LEFT_RIGHT_LEFT,

		/// <summary>
		/// 3
		/// </summary>
		EE_IDSC_RIGHT_LEFT_RIGHT
	}
}
