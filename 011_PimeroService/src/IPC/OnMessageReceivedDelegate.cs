/*
 * Signature for IPC handlers: a message type and a sender string go in, and an object result comes
 * out.
 */
using BLL.Shared;

namespace PimeroService.IPC
{
    public delegate object OnMessageReceivedDelegate(MessageTypes message, string sender);
}
