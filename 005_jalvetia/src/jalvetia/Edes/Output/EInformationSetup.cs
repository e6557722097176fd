namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Select which information page is shown in DX adapter of DMI
	/// </summary>
	public enum EInformationSetup : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_INFS_PAGE_1 = 0,

		/// <summary>
		/// 1
		/// </summary>
		EE_INFS_PAGE_2 = 1,

		/// <summary>
		/// 2
		/// </summary>
		EE_INFS_PAGE_3 = 2,

		/// <summary>
		/// 3
		/// </summary>
		EE_INFS_PAGE_4 = 3,

		/// <summary>
		/// 4
		/// </summary>
		EE_INFS_PAGE_5 = 4,

		/// <summary>
		/// 6
		/// </summary>
		EE_INFS_PAGE_6 = 6,

		/// <summary>
		/// 5
		/// </summary>
		EE_INFS_DISABLED = 5
	}
}
