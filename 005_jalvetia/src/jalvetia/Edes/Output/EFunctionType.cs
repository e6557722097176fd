namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Function profile that can be used in EDES1::READ(3001,3002,3003,3004,3005,3006,3007,3008,3010)
	/// </summary>
	public enum EFunctionType : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_FCTT_HOLD,

		/// <summary>
		/// 1
		/// </summary>
		EE_FCTT_TOGGLE_ON_OFF,

		/// <summary>
		/// 2
		/// </summary>
		EE_FCTT_COM_DEVICE,

		/// <summary>
		/// 3
		/// </summary>
		EE_FCTT_4_WAY_SCREEN,

		/// <summary>
		/// 4
		/// </summary>
		EE_FCTT_8_WAY_SCREEN
	}
}
