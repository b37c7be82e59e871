using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DevExpress.Xpo;
using WCFChatClient;
using WCFChatClient.ChatService;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// Anna chats in the chat client (021 ChatClient with its ChatView) against 022's service; Ben, on another computer,
    /// is played by the client's own proxy.
    /// </summary>
    public class ChatClientTests
    {
        internal static bool WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 200; i++) { if (condition()) return true; Thread.Sleep(50); }
            return false;
        }

        /// <summary>Closes the chat windows and the chat's message boxes left open, so their threads end before the run does.</summary>
        internal static void CloseChatWindows()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is ChatView || f.Text == "Chat Client").ToArray())
                form.Invoke(new Action(form is ChatView ? (Action)form.Dispose : form.Close));
        }

        internal class Peer : IChatServiceCallback
        {
            public readonly List<string> Lines = new List<string>();
            public void UserEnter(string u) { lock (Lines) Lines.Add("join " + u); }
            public void UserLeave(string u) { lock (Lines) Lines.Add("leave " + u); }
            public void ReceiveMessage(string m, string u) { lock (Lines) Lines.Add(m + " from " + u); }
            public bool WaitFor(string line) { return WaitUntil(() => { lock (Lines) return Lines.Contains(line); }); }
        }

        /// <summary>Takes, at each line logged from the chat client's open, how many of its opens are on the stack.</summary>
        class OpenDepths : System.Diagnostics.TraceListener
        {
            public readonly List<int> Depths = new List<int>();
            public override void Write(string message) { }
            public override void WriteLine(string message)
            {
                int depth = new System.Diagnostics.StackTrace().GetFrames().Count(f => f.GetMethod().Name == "OpenLoop");
                if (depth > 0) lock (Depths) Depths.Add(depth);
            }
        }

        [Fact]
        public void TwoUsersEnterMessageEachOtherAndAllBuzzLeaveAndADoubleLoginEndsTheOlderClient()
        {
            const int port = 18093;
            var binding = new NetTcpBinding();
            binding.Security.Mode = SecurityMode.None;
            var host = new ServiceHost(typeof(WCFChatService.ChatService));
            host.AddServiceEndpoint(typeof(WCFChatService.IChatService), binding, new Uri("net.tcp://localhost:" + port));
            var uow = new UnitOfWork();
            User anna = new User(uow), ben = new User(uow);
            anna.FirstName = "Anna";
            ben.FirstName = "Ben";
            var annaClient = new ChatClient("localhost", port, anna);
            var annaSees = new List<string>();
            annaClient.chatEvent += (s, e) =>
            {
                lock (annaSees) annaSees.Add(e.callbackType == WCFChatEventArgs.CallbackType.Join ? "join " + e.userJoin
                    : e.callbackType == WCFChatEventArgs.CallbackType.Leave ? "leave " + e.userLeave : e.message + " from " + e.messageUser);
            };
            Func<string, bool> annaSaw = line => WaitUntil(() => { lock (annaSees) return annaSees.Contains(line); });
            Peer benPeer = new Peer(), annaElsewhere = new Peer();
            var benClient = new ChatServiceClient(new InstanceContext(benPeer), binding, new EndpointAddress("net.tcp://localhost:" + port + "/"));
            var annaSecond = new ChatServiceClient(new InstanceContext(annaElsewhere), binding, new EndpointAddress("net.tcp://localhost:" + port + "/"));
            var opens = new OpenDepths();
            System.Diagnostics.Trace.Listeners.Add(opens);
            try
            {
                // Anna's client starts before the server: it tries again every 5 s, and enters once the server is up
                annaClient.Start();
                Assert.True(WaitUntil(() => { lock (opens.Depths) return opens.Depths.Count >= 2; }));
                host.Open();
                lock (opens.Depths) Assert.Equal(new[] { 1, 1 }, opens.Depths.Take(2));
                Assert.True(WaitUntil(() => annaClient.IsUserOnline(anna.OID)));
                Assert.Contains(anna.OidString, benClient.EnterChat(ben.OidString));
                Assert.True(annaSaw("join " + ben.OidString));
                Assert.True(annaClient.IsUserOnline(ben.OID));

                benClient.sendMessage("hello Anna", anna.OidString);
                Assert.True(annaSaw("hello Anna from " + ben.OidString));
                annaClient.chatProxy.sendMessage("hello Ben", ben.OidString);
                Assert.True(benPeer.WaitFor("hello Ben from " + anna.OidString));
                annaClient.chatProxy.sendMessage("hello all", null);
                Assert.True(benPeer.WaitFor("hello all from " + Guid.Empty));
                benClient.sendMessage(ChatView.BuzzRtf, anna.OidString);
                Assert.True(annaSaw(ChatView.BuzzRtf + " from " + ben.OidString));

                benClient.LeaveChat(false);
                Assert.True(annaSaw("leave " + ben.OidString));
                Assert.False(annaClient.IsUserOnline(ben.OID));

                // Anna logs in on a second computer: the older client is told and leaves
                annaSecond.EnterChat(anna.OidString);
                Assert.True(annaSaw("leave " + anna.OidString));
                Assert.False(annaClient.IsUserOnline(anna.OID));
                Assert.True(WaitUntil(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Chat Client")), "no box");
                annaSecond.LeaveChat(false);
            }
            finally
            {
                System.Diagnostics.Trace.Listeners.Remove(opens);
                foreach (ICommunicationObject channel in new ICommunicationObject[] { annaClient.chatProxy, benClient, annaSecond })
                    if (channel != null) channel.Abort();
                CloseChatWindows(); // the older client's window and its box
                // the host stays open until the run ends: Mono's net.tcp listener, closed while an accept
                // is pending, throws on a pool thread and ends the whole test process
                System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind
            }
        }
    }
}
