/*
 * Declares the session-based duplex contract: a client opens its session with EnterChat, may then
 * send messages and pings, and ends it with LeaveChat, while the server calls back through
 * IChatServiceCallback.
 */
using System.Collections;
using System.ServiceModel;

namespace WCFChatService
{
    [ServiceContract(SessionMode = SessionMode.Required,
          CallbackContract = typeof(IChatServiceCallback))]
    public interface IChatService
    {
        [OperationContract(IsInitiating = true)]
        ArrayList EnterChat(string username);
        
        [OperationContract(IsInitiating = false, IsOneWay = true)]
        void sendMessage(string message, string username);

        /// <summary>
        /// IsTerminating closes the session after LeaveChat, so no further operation can follow on
        /// that channel.
        /// </summary>
        [OperationContract(IsInitiating = false, IsTerminating = true, IsOneWay = true)]
        void LeaveChat(bool initiatedFromServer);
        
        [OperationContract(IsInitiating = false, IsOneWay = true)]
        void Ping();
    }

    public interface IChatServiceCallback
    {
        /// <summary>
        /// Callbacks are one-way, so the server never waits for a client's reply.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UserEnter(string username);

		[OperationContract(IsOneWay = true)]
		void UserLeave(string username);

        [OperationContract(IsOneWay = true)]
        void ReceiveMessage(string message, string username);
    }
    
}
