namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Numeric values are the stored form of each mode, so renumbering changes what existing
	/// configurations mean.
	/// </summary>
	public enum EAccessMode : uint
	{
		EE_ACCESS_MODE_ALWAYS = 0,
		EE_ACCESS_MODE_DRIVE_INHIBIT = 1,
		EE_ACCESS_MODE_OUTPUT_INHIBIT = 2,
		EE_ACCESS_MODE_CONFIGURABLE = 3,
		EE_ACCESS_MODE_POWER_CYCLE_REQ = 4,

		/// <summary>
		/// Read only: the value is never written.
		/// </summary>
		AM_RO = 5,
		ReadOnly = AM_RO
	}
}
