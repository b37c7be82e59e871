namespace BLL
{
	/// <summary>
	/// Member order fixes the stored integer values.
	/// </summary>
	public enum FolderTypes
	{
		General,
		AppointmentFolder,
		TaskFolder,
		NoteFolder,
		ContactFolder,
		/// <summary>No folder type chosen yet (020's custom field control before it is given one).</summary>
		Any
	}
}
