/*
 * Declares the duplex chat contract and a thin proxy that forwards each call to its channel.
 * Because the contract requires a session, EnterChat must come first, LeaveChat ends the session,
 * and the other one-way calls are valid only in between. The server talks back through
 * IChatServiceCallback.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace WCFChatClient.ChatService
{
    // Client side of 022's contract WCFChatService.IChatService (same names, namespace http://tempuri.org/ and flags).

    [ServiceContract(Name = "IChatService", ConfigurationName = "ChatService.IChatService",
        SessionMode = SessionMode.Required, CallbackContract = typeof(IChatServiceCallback))]
    public interface IChatService
    {
        /// <summary>
        /// The only call that waits for a reply; it opens the session.
        /// </summary>
        [OperationContract(IsInitiating = true)]
        object[] EnterChat(string username);

        [OperationContract(IsInitiating = false, IsOneWay = true)]
        void sendMessage(string message, string username);

        /// <summary>
        /// After this terminating call the session is over, and the same client cannot call
        /// EnterChat again.
        /// </summary>
        [OperationContract(IsInitiating = false, IsTerminating = true, IsOneWay = true)]
        void LeaveChat(bool initiatedFromServer);

        [OperationContract(IsInitiating = false, IsOneWay = true)]
        void Ping();
    }

    public interface IChatServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void UserEnter(string username);

        [OperationContract(IsOneWay = true)]
        void UserLeave(string username);

        [OperationContract(IsOneWay = true)]
        void ReceiveMessage(string message, string username);
    }

    public class ChatServiceClient : DuplexClientBase<IChatService>, IChatService
    {
        /// <summary>
        /// The callback instance receives the server's UserEnter, UserLeave and ReceiveMessage
        /// calls.
        /// </summary>
        public ChatServiceClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        public object[] EnterChat(string username)
        {
            return Channel.EnterChat(username);
        }

        public void sendMessage(string message, string username)
        {
            Channel.sendMessage(message, username);
        }

        public void LeaveChat(bool initiatedFromServer)
        {
            Channel.LeaveChat(initiatedFromServer);
        }

        public void Ping()
        {
            Channel.Ping();
        }
    }
}
