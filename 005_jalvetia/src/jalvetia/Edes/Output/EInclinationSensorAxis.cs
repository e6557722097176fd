namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Inclination sensor axis type
	/// </summary>
	public enum EInclinationSensorAxis : uint
	{
		/// <summary>
		/// 0
		/// </summary>
		EE_ISA_UNDEFINED,

		/// <summary>
		/// 1
		/// </summary>
		EE_ISA_XPOS_YPOS,

		/// <summary>
		/// 2
		/// </summary>
		EE_ISA_XPOS_YNEG,

		/// <summary>
		/// 3
		/// </summary>
		EE_ISA_XPOS_ZPOS,

		/// <summary>
		/// 4
		/// </summary>
		EE_ISA_XPOS_ZNEG,

		/// <summary>
		/// 5
		/// </summary>
		EE_ISA_XNEG_YPOS,

		/// <summary>
		/// 6
		/// </summary>
		EE_ISA_XNEG_YNEG,

		/// <summary>
		/// 7
		/// </summary>
		EE_ISA_XNEG_ZPOS,

		/// <summary>
		/// 8
		/// </summary>
		EE_ISA_XNEG_ZNEG,

		/// <summary>
		/// 9
		/// </summary>
		EE_ISA_YPOS_XPOS,

		/// <summary>
		/// 10
		/// </summary>
		EE_ISA_YPOS_XNEG,

		/// <summary>
		/// 11
		/// </summary>
		EE_ISA_YPOS_ZPOS,

		/// <summary>
		/// 12
		/// </summary>
		EE_ISA_YPOS_ZNEG,

		/// <summary>
		/// 13
		/// </summary>
		EE_ISA_YNEG_XPOS,

		/// <summary>
		/// 14
		/// </summary>
		EE_ISA_YNEG_XNEG,

		/// <summary>
		/// 15
		/// </summary>
		EE_ISA_YNEG_ZPOS,

		/// <summary>
		/// 16
		/// </summary>
		EE_ISA_YNEG_ZNEG,

		/// <summary>
		/// 17
		/// </summary>
		EE_ISA_ZPOS_XPOS,

		/// <summary>
		/// 18
		/// </summary>
		EE_ISA_ZPOS_XNEG,

		/// <summary>
		/// 19
		/// </summary>
		EE_ISA_ZPOS_YPOS,

		/// <summary>
		/// 20
		/// </summary>
		EE_ISA_ZPOS_YNEG,

		/// <summary>
		/// 21
		/// </summary>
		EE_ISA_ZNEG_XPOS,

		/// <summary>
		/// 22
		/// </summary>
		EE_ISA_ZNEG_XNEG,

		/// <summary>
		/// 23
		/// </summary>
		EE_ISA_ZNEG_YPOS,

		/// <summary>
		/// 24
		/// </summary>
		EE_ISA_ZNEG_YNEG
	}
}
