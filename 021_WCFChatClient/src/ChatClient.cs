/*
 * Keeps a duplex WCF session with a chat server over net.tcp and turns the server's callbacks into
 * chatEvent notifications for the chat window. Start launches a background thread running DoStart.
 * DoStart builds the binding, opens the proxy through OpenLoop's retry loop, enters the chat,
 * fills the online-user set, starts a 20 s ping timer and shows the ChatView once. The callback
 * methods, Stop and IsUserOnline share onlineUsers, a set of user Guids. A failed ping calls
 * Stop(false), which raises Leave for everyone, empties the set and runs DoStart again on the
 * timer's thread, so the existing window is reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel;
using System.Threading;
using BLL;
using BLL.Trace;
using WCFChatClient.ChatService;
using System.Timers;
using System.Net.Security;
using System.ServiceModel.Channels;
using BLL.Resources;
using DevExpress.XtraEditors;

namespace WCFChatClient
{
    #region Chat Event Arguments
    /// <summary>
    /// This class defines the event parameters for chat events.
    /// </summary>
    public class WCFChatEventArgs : EventArgs
    {
        #region Constructors
        
        /// <summary>
        /// Creates a new Chat event parameter.
        /// </summary>
        public WCFChatEventArgs(CallbackType _type, string _userJoin, string _userLeave, string _message, string _messageUser)
        {
            callbackType = _type;
            userJoin = _userJoin;
            userLeave = _userLeave;
            message = _message;
            messageUser = _messageUser;
        }

        #endregion

        /// <summary>
        /// Defines the type of callback.
        /// </summary>
        public enum CallbackType
        {
            Join,
            Leave,
            Message
        }

        /// <summary>
        /// Only the fields that match callbackType are filled. Join sets userJoin, Leave sets
        /// userLeave, and Message sets message and messageUser; the others stay null.
        /// </summary>
        public CallbackType callbackType;
        public string userJoin;
        public string userLeave;
        public string message;
        public string messageUser;
    }
    #endregion

    #region Chat client class

    /// <summary>
    /// This class is the actual chat client. It connects to the chat service
    /// and handles all tasks regarding chat.
    /// </summary>
    public class ChatClient : IChatServiceCallback
    {
        #region Variables declaration

        /// <summary>
        /// Service proxy.
        /// </summary>
        public ChatServiceClient chatProxy;

        /// <summary>
        /// Raised for every join, leave and message, including the Leave events made up for all
        /// known users on Stop or on a double login. It is raised on whatever thread reached that
        /// point and is not marshalled here.
        /// </summary>
        public event EventHandler<WCFChatEventArgs> chatEvent;

        /// <summary>
        /// Created on the first successful DoStart only; later reconnects find it non-null and keep
        /// the same window.
        /// </summary>
        private ChatView view;

        private User actingUser;
        private string serverName = "";
        private int serverPort = 8083;
        private Thread chatThread;
        /// <summary>
        /// Set of online users, keyed by the Guid parsed from the server's user strings; the bool
        /// is always true. DoStart recreates it empty for every session.
        /// </summary>
        private Dictionary<Guid, bool> onlineUsers;
        System.Timers.Timer pingTimer;
        /// <summary>
        /// True from Stop until the next accepted EnterChat; meanwhile IsUserOnline reports every
        /// user offline.
        /// </summary>
        private bool chatStopping;
        private Control uiThread; // made on the starting window's UI thread, where the chat window runs

        #endregion

        #region Constructor

        /// <summary>
        /// This creates a new instance of the chat client.
        /// </summary>
        /// <param name="_serverName">Server name.</param>
        /// <param name="_serverPort">Server port.</param>
        public ChatClient(string _serverName, int _serverPort, User actingUser)
        {
            this.serverName = _serverName;
            this.serverPort = _serverPort;
            this.actingUser = actingUser;
        }

        #endregion

        #region Public channel methods

        public void Start()
        {
            // With no host, or with port 0, nothing starts and no thread is created.
            if (string.IsNullOrEmpty(serverName) || serverPort == 0)
            {
                return;
            }
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                uiThread = new Control(); // Mono's contexts all post to the thread that made the first one
                // CreateControl forces the handle to exist on the calling thread, so later Invoke
                // calls from the chat thread run on this thread.
                uiThread.CreateControl();
            }
            chatThread = new Thread(DoStart);
            // Copying the caller's cultures makes resource strings and formatting on the chat
            // thread match the caller's.
            chatThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            chatThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // A background thread, so a thread blocked in Application.Run or in a retry loop does
            // not keep the process alive.
            chatThread.IsBackground = true;
            chatThread.Name = "Gartarel Chat Thread";
            chatThread.Start();
        }

        /// <summary>
        /// With reallyStop false this is a reconnect: pinging stops, Leave is raised for every
        /// known user, the set is emptied, and DoStart runs synchronously on the caller's thread.
        /// With true, the server is told through LeaveChat(false) instead. Exceptions are only
        /// traced.
        /// </summary>
        public void Stop(bool reallyStop)
        {
            try
            {
                chatStopping = true;
                if (pingTimer != null)
                {
                    pingTimer.Stop();
                }
                // If DoStart has never run, onlineUsers is null; the resulting exception is caught
                // and traced below.
                foreach (Guid token in onlineUsers.Keys)
                {
                    if (chatEvent != null)
                    {
                        chatEvent(this, new WCFChatEventArgs(WCFChatEventArgs.CallbackType.Leave, null, token.ToString(), null, null));
                    }
                }
                onlineUsers.Clear();
                if (!reallyStop)
                {
                    DoStart();
                }
                else
                {
                    if (chatProxy != null)
                    {
                        chatProxy.LeaveChat(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Runs on the chat thread when called from Start, or on the caller's thread when called
        /// from Stop(false). It recreates onlineUsers, so each session starts with an empty set.
        /// </summary>
        private void DoStart()
        {
            try
            {
                onlineUsers = new Dictionary<Guid, bool>();
                //Create the duplex service client.
                InstanceContext cContext = new InstanceContext(this);
                // The InstanceContext above routes server calls to this object's UserEnter,
                // UserLeave and ReceiveMessage. The binding is built entirely in code rather than
                // read from configuration.
                NetTcpBinding binding = new NetTcpBinding();
                binding.Name = "ChatClientBinding";
                // Opening gives up after 10 s; OpenLoop then retries.
                binding.OpenTimeout = new TimeSpan(0, 0, 0, 10);
                // One-minute receive timeout. The 20 s ping keeps traffic well inside both this
                // limit and the reliable-session inactivity timeout.
                binding.ReceiveTimeout = new TimeSpan(0, 1, 0);
                binding.TransactionFlow = false;
                binding.TransferMode = TransferMode.Buffered;
                binding.TransactionProtocol = TransactionProtocol.OleTransactions;
                binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
                binding.ListenBacklog = 10;

                // maximum number of bytes that can be buffered on the receiver
                binding.MaxBufferPoolSize = int.MaxValue;

                // maximum number of bytes that can be used to buffer a received message
                binding.MaxBufferSize = int.MaxValue;

                // maximum size for a message that can be processed by the binding
                binding.MaxReceivedMessageSize = int.MaxValue;

                binding.MaxConnections = 500;
                // Every reader quota is lifted so that large RTF messages and long user lists are
                // not rejected.
                binding.ReaderQuotas.MaxDepth = int.MaxValue;
                binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                if (binding.ReliableSession != null) // null under Mono, which has no reliable sessions
                {
                    binding.ReliableSession.Enabled = true;
                    binding.ReliableSession.Ordered = true;
                    binding.ReliableSession.InactivityTimeout = new TimeSpan(0, 1, 0);
                }
                binding.Security.Mode = SecurityMode.None;
                binding.Security.Message.ClientCredentialType = MessageCredentialType.Windows;
                binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
                binding.Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;
                EndpointAddress epAddress = new EndpointAddress(String.Format("net.tcp://{0}:{1}/", serverName, serverPort));
                chatProxy = new ChatServiceClient(cContext, binding, epAddress);

                // Blocks until the channel is open. It may replace chatProxy, so chatProxy must
                // not be read before this call.
                OpenLoop();

                // Returns the users already in the room as strings; this client enters under the
                // acting user's OidString.
                object[] userNames = chatProxy.EnterChat(actingUser.OidString);
                if (userNames == null)
                {
                    Tracer.WriteLine("Chat-Error: Server returned null from EnterChat()", Tracer.MessageTypes.Error);
                    chatProxy.Abort(); // tries again in a new session, as OpenLoop does
                    Thread.Sleep(5000);
                    // The retry recurses into DoStart, which rebuilds the binding, the proxy and
                    // the user set; each null reply adds one stack frame.
                    DoStart();
                    return;
                }
                // Cleared only here, after the server has accepted the entry.
                chatStopping = false;

                ArrayList users = new ArrayList(userNames);
                // Each listed user raises Join even when its Guid is already in the set, so a name
                // listed twice raises Join twice.
                foreach (string user in users)
                {
                    // Names that do not parse all map to Guid.Empty and so share one entry.
                    if (!onlineUsers.ContainsKey(GetGuidForString(user)))
                    {
                        onlineUsers.Add(GetGuidForString(user), true);
                    }
                    if (chatEvent != null)
                    {
                        chatEvent(this, new WCFChatEventArgs(WCFChatEventArgs.CallbackType.Join, user, null, null, null));
                    }
                }

                //Start ping timer
                pingTimer = new System.Timers.Timer(20000);
                // A new timer is made for each session; Stop halts the previous one before DoStart
                // runs again.
                pingTimer.Elapsed += pingTimer_Elapsed;
                pingTimer.Start();

                //Create an instance of the form to be displayed.
                if (view == null && uiThread != null)
                {
                    // Mono's X11 driver hangs scrolling a text box on a second UI thread: the window runs on the client's
                    uiThread.Invoke(new MethodInvoker(delegate { view = new ChatView(this, actingUser); view.Show(); }));
                }
                else if (view == null)
                {
                    view = new ChatView(this, actingUser);
                    // With no captured UI thread, the chat thread itself becomes the window's UI
                    // thread. Application.Run blocks here until the view closes, so on this path
                    // DoStart does not return while the window is open.
                    Application.Run(view);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Returns only once chatProxy is Opened and never throws. It loops forever if the server
        /// stays unreachable.
        /// </summary>
        private void OpenLoop()
        {
            while (true) // tries again every 5 s until the channel is open
            {
                try
                {
                    if (chatProxy.State != CommunicationState.Opened)
                    {
                        chatProxy.Open();
                        System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind
                    }
                    return;
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Warning);
                    // Only a faulted proxy is aborted. Either way, a new ChatServiceClient with
                    // the same binding and address and a new InstanceContext replaces it, because
                    // a communication object that failed cannot be opened again.
                    if (chatProxy.State == CommunicationState.Faulted)
                    {
                        chatProxy.Abort();
                    }
                    Thread.Sleep(5000);
                    chatProxy = new ChatServiceClient(new InstanceContext(this), chatProxy.Endpoint.Binding, chatProxy.Endpoint.Address);
                }
            }
        }

        /// <summary>
        /// Runs every 20 s on a thread-pool thread, because the timer has no synchronizing object.
        /// </summary>
        void pingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                chatProxy.Ping();
            }
            catch(CommunicationObjectFaultedException)
            {
                Tracer.WriteLine("CommunicationObjectFaultedException -> Chat Server nicht mehr erreichbar", Tracer.MessageTypes.Warning);
                // Only a faulted channel starts the reconnect; other errors are traced and the
                // next tick tries again.
                Stop(false);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        #endregion

        #region Notify Clients Delegate Methods

        /// <summary>
        /// This method notifies the client that a new user has entered the chat room.
        /// </summary>
        /// <param name="user">User that has entered the chat room.</param>
        public void UserEnter(string user)
        {
            // Called by the service. The set ignores duplicates, but Join is raised on every call.
            if (!onlineUsers.ContainsKey(GetGuidForString(user)))
            {
                onlineUsers.Add(GetGuidForString(user), true);
            }
            if (chatEvent != null)
            {
                chatEvent(this, new WCFChatEventArgs(WCFChatEventArgs.CallbackType.Join, user, null, null, null));
            }
        }

        /// <summary>
        /// This method notifies the client when a user left the chat room.
        /// </summary>
        /// <param name="user">User that has left the chat room.</param>
        public void UserLeave(string user)
        {
            // Leave is raised even for users that were not in the set.
            if (onlineUsers.ContainsKey(GetGuidForString(user)))
            {
                onlineUsers.Remove(GetGuidForString(user));
            }
            if (chatEvent != null)
            {
                chatEvent(this, new WCFChatEventArgs(WCFChatEventArgs.CallbackType.Leave, null, user, null, null));
            }
        }

        /// <summary>
        /// This method receives messages from the service and 
        /// sends them to the user.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="user">User that the message was sent to.</param>
        public void ReceiveMessage(string message, string user)
        {
            //Special handling for system messages
            if (user == "System" && message == "DoubleUserLogin")
            {
                // Only the exact pair of user "System" and message "DoubleUserLogin" takes this
                // path. Pinging stops, the session is left with LeaveChat(true), every known user
                // gets Leave, and a modal box is shown; no reconnect follows.
                Tracer.WriteLine("ChatClient: User logged in from another PC - removing this instance", Tracer.MessageTypes.Information);
                //User logged in from another PC -> disconnect and remove open user entry in client list
                pingTimer.Stop();
                chatProxy.LeaveChat(true);
                foreach (Guid token in onlineUsers.Keys)
                {
                    if(chatEvent != null)
                    {
                        chatEvent(this, new WCFChatEventArgs(WCFChatEventArgs.CallbackType.Leave, null, token.ToString(), null, null));
                    }
                }
                onlineUsers.Clear();
                XtraMessageBox.Show(Strings.CHAT_DOUBLE_LOGIN, "Chat Client");
                return;
            }

            //Regular message
            if (user != null)
            {
                // A non-null sender is passed on as given, including "System" with any other text.
                if (chatEvent != null)
                {
                    chatEvent(this, new WCFChatEventArgs(WCFChatEventArgs.CallbackType.Message, null, null, message, user));
                }
            }
            else
            {
                //System message
                if (chatEvent != null)
                {
                    // A null sender is reported under a fixed system sender name.
                    chatEvent(this, new WCFChatEventArgs(WCFChatEventArgs.CallbackType.Message, null, null, message, "GartarelNet"));
                }
            }
        }
        
        #endregion

        #region External calls

        /// <summary>
        /// Opens a conversation with a specified user.
        /// </summary>
        /// <param name="userId">The user to open a conversation with.</param>
        public void ShowConversation(Guid userId)
        {
            try
            {
                // Requests made before the window exists are dropped.
                if (view == null)
                {
                    return;
                }
                view.ShowConversation(userId);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        public void OpenChatWindow()
        {
            // A minimized window is restored before it is shown.
            if (view.WindowState == FormWindowState.Minimized)
            {
                view.WindowState = FormWindowState.Normal;
            }
            view.Show();
        }

        public bool IsUserOnline(Guid guid)
        {
            try
            {
                // During a stop or reconnect, every user is reported offline.
                if (chatStopping)
                {
                    return false;
                }
                if (onlineUsers != null)
                {
                    return onlineUsers.ContainsKey(guid);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return false;
            }
        }

        public static Guid GetGuidForString(string guidString)
        {
            try
            {
                // Null, empty and "System" give Guid.Empty. So does any string the Guid
                // constructor rejects: "abc" throws FormatException, which is caught below. A
                // string such as "0f8fad5b-d9cb-469f-a165-70867728950e" parses to that Guid.
                if (string.IsNullOrEmpty(guidString) || guidString == "System")
                {
                    return Guid.Empty;
                }
                else
                {
                    return new Guid(guidString);
                }
            }
            catch (Exception)
            {
                return Guid.Empty;
            }
        }

        #endregion

    }
    #endregion
}
