namespace Jalvetia.Edes.Output
{
	/// <summary>
	/// <p>Documentation of Estd Var EECOT04</p>
	/// </summary>
	public enum EStartmanagerObject : uint
	{
		/// <summary>
		/// <p>Unknown object</p>
		/// </summary>
		EE_STARTMANAGER_OBJECT_UNKNOWN = 0,

		/// <summary>
		/// <p>Describes the state in which the Startmanager is operating.</p>
		/// </summary>
		EE_STARTMANAGER_OBJECT_STATUS = 1,

		/// <summary>
		/// <p>Handles adaptions requested by the user.</p>
		/// </summary>
		EE_STARTMANAGER_OBJECT_COMMAND = 2,

		/// <summary>
		/// <p>Handles the adaptable data transfer between OBVONO and Startmanager as documented in Estd Var EECRT15.</p>
		/// </summary>
		EE_STARTMANAGER_OBJECT_DATA = 3,

		/// <summary>
		/// <p>Used to configure the software file size.</p>
		/// </summary>
		EE_STARTMANAGER_OBJECT_DATASIZE = 4,

		/// <summary>
		/// <p>Used to configure the blocksize used in the software updates so the startmanager knows how many blocks of data to expect.</p>
		/// </summary>
		EE_STARTMANAGER_OBJECT_TRANSFER_BLOCKSIZE = 5
	}
}
