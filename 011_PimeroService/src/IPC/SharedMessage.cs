/*
 * A remotely shared object: clients call SendMessage through a proxy and get back whatever the
 * subscribed handler returns, or null when no handler is attached.
 */
using System;

using BLL.Shared;

namespace PimeroService.IPC
{
    public class SharedMessage : MarshalByRefObject, ISharedMessage
    {
        /// <summary>
        /// An explicit backing field, so SendMessage can invoke the event directly.
        /// </summary>
        private OnMessageReceivedDelegate OnMessageReceivedEvent;

        public event OnMessageReceivedDelegate OnMessageReceived
        {
            add
            {
                OnMessageReceivedEvent += value;
            }
            remove
            {
                OnMessageReceivedEvent -= value;
            }
        }

        public SharedMessage()
		{
		}

        public object SendMessage(MessageTypes message, string sender)
        {
            if (OnMessageReceivedEvent != null && OnMessageReceivedEvent.GetInvocationList().Length > 0)
            {
                // With several handlers, a multicast call returns only the last handler's result.
                return OnMessageReceivedEvent(message, sender);
            }
            else
            {
                return null;
            }
        }

        public override object InitializeLifetimeService()
        {
            // A null lease never expires, so the marshalled object stays reachable for the whole
            // life of the process.
            return null;
        }
    }
}
