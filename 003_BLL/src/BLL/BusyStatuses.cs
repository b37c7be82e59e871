/*
 * Names four busy states, numbered 0 to 3 from Free to Away.
 */
namespace BLL
{
	public enum BusyStatuses
	{
		Free,
		Tentative,
		Busy,
		Away
	}
}
