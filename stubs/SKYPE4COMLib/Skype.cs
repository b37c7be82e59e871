// Stand-in for SKYPE4COMLib (the Skype desktop client's COM interface). No Skype client exists on
// this machine: the client never runs, and attaching fails as it does when the client is absent.
using System;
using System.Runtime.InteropServices;

namespace SKYPE4COMLib
{
    public enum TAttachmentStatus
    {
        apiAttachUnknown = -1, apiAttachSuccess = 0, apiAttachPendingAuthorization = 1, apiAttachRefused = 2,
        apiAttachNotAvailable = 3, apiAttachAvailable = 4
    }

    public enum TOnlineStatus
    {
        olsUnknown = -1, olsOffline = 0, olsOnline = 1, olsAway = 2, olsNotAvailable = 3, olsDoNotDisturb = 4,
        olsSkypeOut = 5, olsSkypeMe = 6
    }

    public class Client
    {
        public bool IsRunning { get { return false; } }

        /// <summary>
        /// There is no client program to start.
        /// </summary>
        public void Start(bool minimized, bool nosplash) { }

        public void Focus()
        {
            throw new COMException("Skype client is not running.");
        }
    }

    public class User
    {
        public TOnlineStatus OnlineStatus { get { return TOnlineStatus.olsOffline; } }
    }

    public class Chat { }

    public class Call { }

    public class Skype
    {
        readonly Client client = new Client();

        public Client Client { get { return client; } }
        public TAttachmentStatus AttachmentStatus { get { return TAttachmentStatus.apiAttachNotAvailable; } }
        public int Timeout { get; set; }
        public User CurrentUser { get { return null; } }

        public void Attach(int protocol, bool wait)
        {
            throw new COMException("Skype client is not running: can't attach.");
        }

        public Call PlaceCall(string target, string target2, string target3, string target4)
        {
            throw new COMException("Skype client is not attached.");
        }

        public Chat CreateChatWith(string userHandle)
        {
            throw new COMException("Skype client is not attached.");
        }
    }
}
