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
		EE_AL_DEVELOPER = 15,

		/// <summary>
		/// The names the cloud client uses for the same levels; NoAccess lies above every level a
		/// user can hold, and AL_MAX above that.
		/// </summary>
		User = EE_AL_USER,
		Service = EE_AL_SERVICE,
		Dealer = EE_AL_DEALER,
		Subsidiary = EE_AL_SUBSIDIARY,
		OEM = EE_AL_OEM,
		Factory = EE_AL_FACTORY,
		Developer = EE_AL_DEVELOPER,
		NoAccess = 16,
		AL_MAX = 17
	}
}
