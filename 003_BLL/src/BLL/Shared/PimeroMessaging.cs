/*
 * Sends a typed request with a string argument and returns an untyped answer.
 */
namespace BLL.Shared
{
	public interface ISharedMessage
	{
		object SendMessage( MessageTypes type, string value );
	}

	public enum MessageTypes
	{
		Unknown,
		GetPartnershipInfos,
		DeletePartnership,
		GetDataBaseDir,
		UpdateConfig
	}
}
