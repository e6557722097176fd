/*
 * Names value types by consecutive integers starting at zero, and turns off warnings about missing
 * XML documentation.
 */
#pragma warning disable 1591

namespace GalviTix.CanOpen
{
	public enum SdoType : int
	{
		/// <summary>
		/// Zero, so an SdoType field that is never assigned reads as Auto.
		/// </summary>
		Auto = 0,
		BooleanFlag,
		SignedInteger8,
		SignedInteger16,
		SignedInteger32,
		UnsignedInteger8,
		UnsignedInteger16,
		UnsignedInteger32,
		SingleFloatingPoint,
		VisibleString,
		OctetString,
		UNSUP_Unicode,
		TimeOfDay,
		TimeDifference,
		UNSUP_BitString,
		Domain
	}
}
