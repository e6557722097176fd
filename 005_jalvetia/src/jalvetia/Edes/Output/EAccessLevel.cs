namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// Values are gapped and ordered, so a higher value presumably grants more; keep the numbers
	/// fixed when adding levels.
	/// </summary>
	public enum EAccessLevel : uint
	{
		EE_AL_USER = 0,
		EE_AL_SERVICE = 3,
		EE_AL_DEALER = 6,
		EE_AL_SUBSIDIARY = 8,
		EE_AL_OEM = 10,
		EE_AL_FACTORY = 13,
		EE_AL_DEVELOPER = 15
	}
}
