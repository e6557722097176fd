namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Edes input configuration for TPSA
	/// </summary>
	public enum EInputConfigurationTpsa : uint
	{
		/// <summary>
		/// 66
		/// </summary>
		EE_TPSA_NO_MPI_DEVICE_CONNECTED_TPSA = 66,

		/// <summary>
		/// 64
		/// </summary>
		EE_TPSA_PROPORTIONAL_JOYSTICK_TPSA = 64,

		/// <summary>
		/// 65
		/// </summary>
		EE_TPSA_SWITCHED_JOYSTICK_TPSA = 65
	}
}
