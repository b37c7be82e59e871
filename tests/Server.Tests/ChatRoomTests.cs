using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using BLL;
using DevExpress.Xpo;
using DevExpress.XtraTab;
using WCFChatClient;
using WCFChatClient.ChatService;
using Xunit;
using static Server.Tests.ChatClientTests;

namespace Server.Tests
{
    /// <summary>
    /// Users of the server's data chat through the service 011 started with its chat 022: Anna in the chat client (021
    /// ChatClient with its ChatView, pinging by itself), Ben and Carl on other computers played by the client's proxy.
    /// </summary>
    [Collection("server")]
    public class ChatRoomTests
    {
        static T OnView<T>(Form view, Func<T> read)
        {
            IAsyncResult call = view.BeginInvoke(read);
            Assert.True(call.AsyncWaitHandle.WaitOne(20000), view.Text + " is frozen");
            return (T)view.EndInvoke(call);
        }

        /// <summary>A client on another computer, played by the chat client's proxy.</summary>
        static ChatServiceClient Proxy(Peer peer)
        {
            var binding = new NetTcpBinding();
            binding.Security.Mode = SecurityMode.None;
            return new ChatServiceClient(new InstanceContext(peer), binding, new EndpointAddress("net.tcp://localhost:" + ServiceFixture.ChatPort + "/"));
        }

        /// <summary>Users of the server's data of those first names and the last name.</summary>
        static User[] Users(string lastName, params string[] firstNames)
        {
            var uow = new UnitOfWork();
            User[] users = firstNames.Select(name => new User(uow) { FirstName = name, LastName = lastName }).ToArray();
            uow.CommitChanges();
            return users;
        }

        [Fact]
        public void AnnaStartsAPrivateChatFromTheUserListBuzzesGetsAPrivatePageStaysListedAndTheGoneBenIsThrownOut()
        {
            User[] room = Users("Room", "Anna", "Ben", "Carl");
            User anna = room[0], ben = room[1], carl = room[2];
            Peer benPeer = new Peer(), carlPeer = new Peer(), benLater = new Peer();
            ChatServiceClient benClient = Proxy(benPeer), carlClient = Proxy(carlPeer), benAgain = Proxy(benLater);
            var annaClient = new ChatClient("localhost", ServiceFixture.ChatPort, anna);
            var annaSees = new System.Collections.Generic.List<string>();
            annaClient.chatEvent += (s, e) => { lock (annaSees) annaSees.Add(e.callbackType + " " + e.userJoin + e.userLeave + e.messageUser); };
            try
            {
                annaClient.Start();
                Assert.True(WaitUntil(() => annaClient.IsUserOnline(anna.OID)));
                Form view = null;
                Assert.True(WaitUntil(() => (view = Application.OpenForms.OfType<ChatView>().FirstOrDefault(f => f.Text == "Chat - Anna Room")) != null));
                ListBox users = OnView(view, () => view.Controls.OfType<ListBox>().Single());
                XtraTabControl tabs = OnView(view, () => view.Controls.OfType<XtraTabControl>().Single());
                Assert.NotNull(benClient.EnterChat(ben.OidString));
                Assert.NotNull(carlClient.EnterChat(carl.OidString));
                Assert.True(WaitUntil(() => OnView(view, () => users.Items.Contains(ben) && users.Items.Contains(carl))));

                // a double click on Ben in the user list opens the conversation with him; its Buzz lies in its panel
                OnView(view, () => { users.SelectedItem = ben; return users.GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(users, new object[] { EventArgs.Empty }); });
                XtraTabPage benPage = OnView(view, () => tabs.SelectedTabPage);
                Assert.Equal("Ben Room", OnView(view, () => benPage.Text));
                Button buzz = OnView(view, () => benPage.Controls.Find("simpleButtonBuzz", true).Single() as Button);
                Assert.True(OnView(view, () => buzz.Parent.ClientRectangle.Contains(buzz.Bounds)), "Buzz outside its panel");
                OnView(view, () => { buzz.PerformClick(); return 0; });
                Assert.True(benPeer.WaitFor(ChatView.BuzzRtf + " from " + anna.OidString));

                // Carl's private message opens his page beside the others while Anna types to Ben
                Assert.True(OnView(view, () => benPage.Controls.Find("richTextBox2", true).Single().Focus()));
                carlClient.sendMessage("hello Anna", anna.OidString);
                Assert.True(WaitUntil(() => OnView(view, () => tabs.TabPages.Count == 3 && tabs.TabPages[2].Text.StartsWith("Carl"))));

                // Ben's computer is gone without leaving; Anna and Carl ping on past a minute: the service throws out Ben only
                benClient.Abort();
                Func<bool> benLeft = () => { lock (annaSees) return annaSees.Contains("Leave " + ben.OidString); };
                for (int i = 0; i < 9 && !WaitUntil(benLeft); i++)
                    carlClient.Ping();
                Assert.True(benLeft());
                Assert.DoesNotContain("Leave " + carl.OidString, annaSees);
                // the room is static, shared with the other chat tests: only our users count
                string[] ours = { anna.OidString, carl.OidString, ben.OidString };
                Assert.Equal(ours, benAgain.EnterChat(ben.OidString).Cast<string>().Where(ours.Contains));
                Assert.True(OnView(view, () => view.Visible) && annaClient.IsUserOnline(ben.OID));
            }
            finally
            {
                // each leaves as a closed client does, one after the other (the room's lists are static and unlocked), so no
                // dead channel stays in the room for the other chat tests
                annaClient.Stop(true);
                carlPeer.WaitFor("leave " + anna.OidString);
                if (carlClient.State == CommunicationState.Opened) carlClient.LeaveChat(false);
                benLater.WaitFor("leave " + carl.OidString);
                if (benAgain.State == CommunicationState.Opened) benAgain.LeaveChat(false);
                foreach (ICommunicationObject channel in new ICommunicationObject[] { annaClient.chatProxy, benClient, carlClient, benAgain })
                    if (channel != null) channel.Abort();
                CloseChatWindows();
                System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind
            }
        }

        [Fact]
        public void AKilledClientLeavesNoOneBehindAndChatsAgainWhenRestartedBesideAWindowThatScrolls()
        {
            User[] room = Users("Killed", "Dora", "Emil", "Fritz");
            User dora = room[0], emil = room[1], fritz = room[2];
            Peer fritzPeer = new Peer();
            ChatServiceClient emilClient = Proxy(new Peer()), fritzClient = Proxy(fritzPeer);
            var doraClient = new ChatClient("localhost", ServiceFixture.ChatPort, dora);
            var emilRestarted = new ChatClient("localhost", ServiceFixture.ChatPort, emil);
            // the client's window starts the chat on its UI thread when it loads, as the client's MainWindow does
            Form main = null;
            var ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                main = new Form { Text = "Client" };
                main.Load += delegate { doraClient.Start(); };
                Application.Run(main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            Func<string, Form> view = title => Application.OpenForms.OfType<ChatView>().FirstOrDefault(f => f.Text == title);
            Func<Form, User, string> conversation = (form, partner) => OnView(form, () => string.Concat(form.Controls.Find(partner.OidString, true).Select(page => page.Controls.Find("richTextBox1", true).Single().Text)));
            try
            {
                ui.Start();
                Assert.True(WaitUntil(() => view("Chat - Dora Killed") != null));
                Form doraView = view("Chat - Dora Killed");
                Assert.Equal(ui, OnView(doraView, () => Thread.CurrentThread));
                Assert.NotNull(emilClient.EnterChat(emil.OidString));
                Assert.True(WaitUntil(() => doraClient.IsUserOnline(emil.OID)));

                // Emil writes more lines than Dora's open conversation shows: it scrolls, and the window goes on answering
                doraClient.ShowConversation(emil.OID);
                for (int i = 1; i <= 20; i++)
                    emilClient.sendMessage(@"{\rtf1\ansi line " + i + @"\par}", dora.OidString);
                Assert.True(WaitUntil(() => conversation(doraView, emil).Contains("line 20")));

                // Emil's client is killed: Fritz enters beside his dead channel and Dora's messages to all reach Fritz
                emilClient.Abort();
                Assert.Contains(dora.OidString, fritzClient.EnterChat(fritz.OidString).Cast<string>());
                doraClient.chatProxy.sendMessage("hello all", null);
                Assert.True(fritzPeer.WaitFor("hello all from " + Guid.Empty));
                Assert.True(WaitUntil(() => doraClient.IsUserOnline(fritz.OID)));

                // Emil starts his client again: he is in the room and chats with Dora, Fritz is told when he leaves
                main.Invoke(new Action(emilRestarted.Start));
                Assert.True(WaitUntil(() => emilRestarted.IsUserOnline(emil.OID) && emilRestarted.IsUserOnline(dora.OID)));
                Form emilView = null;
                Assert.True(WaitUntil(() => (emilView = view("Chat - Emil Killed")) != null));
                doraClient.chatProxy.sendMessage(@"{\rtf1\ansi Emil again\par}", emil.OidString);
                Assert.True(WaitUntil(() => conversation(emilView, dora).Contains("Emil again")));
                emilRestarted.chatProxy.sendMessage(@"{\rtf1\ansi Dora again\par}", dora.OidString);
                Assert.True(WaitUntil(() => conversation(doraView, emil).Contains("Dora again")));
            }
            finally
            {
                emilRestarted.Stop(true);
                fritzPeer.WaitFor("leave " + emil.OidString);
                doraClient.Stop(true);
                fritzPeer.WaitFor("leave " + dora.OidString);
                if (fritzClient.State == CommunicationState.Opened) fritzClient.LeaveChat(false);
                foreach (ICommunicationObject channel in new ICommunicationObject[] { doraClient.chatProxy, emilRestarted.chatProxy, emilClient, fritzClient })
                    if (channel != null) channel.Abort();
                if (main != null) main.BeginInvoke(new Action(() => { foreach (Form form in Application.OpenForms.OfType<ChatView>().Where(f => !f.InvokeRequired).ToArray()) form.Dispose(); main.Close(); }));
                System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind
            }
        }

        [Fact]
        public void ClosingTheOlderClientAfterADoubleLoginLeavesTheNewerOneChattingInTheRoom()
        {
            User[] room = Users("Twice", "Greta", "Hans");
            User greta = room[0], hans = room[1];
            Peer gretaPeer = new Peer(), hansPeer = new Peer();
            ChatServiceClient gretaNew = Proxy(gretaPeer), hansClient = Proxy(hansPeer);
            var gretaOld = new ChatClient("localhost", ServiceFixture.ChatPort, greta);
            try
            {
                gretaOld.Start();
                Assert.True(WaitUntil(() => gretaOld.IsUserOnline(greta.OID)));
                Assert.NotNull(hansClient.EnterChat(hans.OidString));

                // Greta logs in on a second computer: the older client shows its box, she clicks OK and closes that client
                Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                Assert.Contains(hans.OidString, gretaNew.EnterChat(greta.OidString).Cast<string>());
                Form box = null;
                Assert.True(WaitUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Chat Client" && !before.Contains(f))) != null));
                OnView(box, () => { box.Close(); return 0; });
                gretaOld.Stop(true);

                // the newer instance chats on, privately and in the room, and Hans is never told that Greta left
                hansClient.sendMessage("hello Greta", greta.OidString);
                Assert.True(gretaPeer.WaitFor("hello Greta from " + hans.OidString));
                gretaNew.sendMessage("hello Hans", hans.OidString);
                Assert.True(hansPeer.WaitFor("hello Hans from " + greta.OidString));
                hansClient.sendMessage("hello room", null);
                Assert.True(gretaPeer.WaitFor("hello room from " + Guid.Empty));
                gretaNew.sendMessage("hello all", null);
                Assert.True(hansPeer.WaitFor("hello all from " + Guid.Empty));
                lock (hansPeer.Lines) Assert.DoesNotContain("leave " + greta.OidString, hansPeer.Lines);
            }
            finally
            {
                if (gretaNew.State == CommunicationState.Opened) gretaNew.LeaveChat(false);
                hansPeer.WaitFor("leave " + greta.OidString);
                if (hansClient.State == CommunicationState.Opened) hansClient.LeaveChat(false);
                foreach (ICommunicationObject channel in new ICommunicationObject[] { gretaOld.chatProxy, gretaNew, hansClient })
                    // closed as a client closes, aborted only if that fails: aborted at once, they left Mono's sockets
                    // in a state where a later HTTP client in this process could miss its response (WebServerTests hung)
                    if (channel != null) { try { channel.Close(TimeSpan.FromSeconds(5)); } catch (Exception) { channel.Abort(); } }
                CloseChatWindows(); // the closed client's window, and its thread, end
                System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind
            }
        }
    }
}
