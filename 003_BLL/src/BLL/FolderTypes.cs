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
		ContactFolder
	}
}
