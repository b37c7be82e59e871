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
        static T OnView<T>(Form view, Func<T> read) { return (T)view.Invoke(read); }

        [Fact]
        public void AnnaStartsAPrivateChatFromTheUserListBuzzesGetsAPrivatePageStaysListedAndTheGoneBenIsThrownOut()
        {
            var uow = new UnitOfWork();
            User anna = new User(uow), ben = new User(uow), carl = new User(uow);
            anna.FirstName = "Anna"; ben.FirstName = "Ben"; carl.FirstName = "Carl";
            anna.LastName = ben.LastName = carl.LastName = "Room";
            uow.CommitChanges();
            var binding = new NetTcpBinding();
            binding.Security.Mode = SecurityMode.None;
            var address = new EndpointAddress("net.tcp://localhost:" + ServiceFixture.ChatPort + "/");
            Peer benPeer = new Peer(), carlPeer = new Peer(), benLater = new Peer();
            var benClient = new ChatServiceClient(new InstanceContext(benPeer), binding, address);
            var carlClient = new ChatServiceClient(new InstanceContext(carlPeer), binding, address);
            var benAgain = new ChatServiceClient(new InstanceContext(benLater), binding, address);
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
                System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind
            }
        }
    }
}
