namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for AC
	/// </summary>
	public enum EInputConfigurationAc : uint
	{
		/// <summary>
		/// 24
		/// </summary>
		EE_AC_PROPORTIONAL_JOYSTICK_AC = 24
	}
}
