namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// EDTM joystick clicks enumeration
	/// </summary>
	public enum EJoystickClicks : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_JC_SWITCHES,

		/// <summary>
		/// 1
		/// </summary>
		EE_JC_KEYS
	}
}
