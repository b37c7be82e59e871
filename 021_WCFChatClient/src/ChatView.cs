/*
 * Shows chat conversations as tab pages keyed by partner Id, with Guid.Empty for the all-users
 * page, beside a list of the other users who are online. The constructor fills that list from
 * every User in the acting user's session, creates the all-users page and subscribes to the
 * client's chatEvent. Each event is queued with BeginInvoke to HandleChatEvent on the form's
 * thread, which updates online states, the list and the pages. A close by the user only hides the
 * form, so the pages and their history stay.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using BLL.Trace;
using DevExpress.Xpo;
using DevExpress.XtraTab;

namespace WCFChatClient
{
    /// <summary>
    /// The chat window: one ConversationControl page per partner, the first one ("All Users") for messages to everyone.
    /// </summary>
    public class ChatView : Form
    {
        /// <summary>
        /// The message text sent by the buzz button; receiving it shakes the window.
        /// </summary>
        public const string BuzzRtf = @"{\rtf1\ansi {\b Buzz!}\par}";

        private readonly ChatClient client;
        private readonly User actingUser;
        private readonly XtraTabControl tabControl;
        private readonly ListBox userList = new ListBox();
        /// <summary>
        /// One page per partner Id, created on demand by GetConversation and never removed.
        /// </summary>
        private readonly Dictionary<Guid, ConversationControl> conversations = new Dictionary<Guid, ConversationControl>();

        public ChatView(ChatClient client, User actingUser)
        {
            this.client = client;
            this.actingUser = actingUser;
            this.Text = "Chat - " + actingUser.FullName;
            this.Size = new Size(600, 440);
            this.tabControl = new XtraTabControl();
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.SelectedPageChanged += delegate
            {
                ConversationControl page = tabControl.SelectedTabPage as ConversationControl;
                if (page != null) page.HideUnreadMarker();
            };
            this.Controls.Add(tabControl);
            this.userList.Dock = DockStyle.Right;
            this.userList.Width = 160;
            this.userList.DisplayMember = "FullName";
            this.userList.DoubleClick += delegate
            {
                User user = userList.SelectedItem as User;
                if (user != null) client.ShowConversation(user.OID);
            };
            this.Controls.Add(userList);
            // ListUser skips the acting user and adds only the users the client reports online.
            foreach (User user in new XPCollection<User>(actingUser.Session)) ListUser(user.OID, client.IsUserOnline(user.OID));
            // Created first, so the all-users page is always the first tab.
            GetConversation(Guid.Empty);
            this.client.chatEvent += client_chatEvent;
            this.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // Cancelling the close and hiding keeps the form and its pages alive; other
                    // close reasons, such as the application exiting, still close it.
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>
        /// Shows the window with the conversation of the given user (Guid.Empty: all users).
        /// </summary>
        public void ShowConversation(Guid userId)
        {
            // Reached from another thread, the call runs again synchronously on the form's thread.
            if (InvokeRequired)
            {
                Invoke(new Action<Guid>(ShowConversation), userId);
                return;
            }
            tabControl.SelectedTabPage = GetConversation(userId);
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Show();
            Activate();
        }

        private ConversationControl GetConversation(Guid userId)
        {
            ConversationControl page;
            if (conversations.TryGetValue(userId, out page)) return page;

            // The partner comes from the acting user's session; the all-users page has no partner.
            User partner = userId == Guid.Empty ? null : actingUser.Session.GetObjectByKey<User>(userId);
            page = new ConversationControl(partner);
            // Both handlers capture userId, so each page always sends to its own partner.
            page.SendShortcutPressed += delegate { Send(userId, page.GetSendMessageRtf()); };
            page.SendBuzz += delegate { Send(userId, BuzzRtf); };
            // A page opened for an offline user starts marked offline; the all-users page never
            // does.
            if (userId != Guid.Empty && !client.IsUserOnline(userId)) page.SetOffline();
            conversations.Add(userId, page);
            tabControl.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// The list beside the pages shows the other users who are online; a double click opens the conversation with one.
        /// </summary>
        private void ListUser(Guid userId, bool online)
        {
            // The acting user is never listed, and an Id with no User does nothing.
            User user = userId == actingUser.OID ? null : actingUser.Session.GetObjectByKey<User>(userId);
            if (user == null) return;
            if (!online) userList.Items.Remove(user);
            else if (!userList.Items.Contains(user)) userList.Items.Add(user);
        }

        private void Send(Guid userId, string rtf)
        {
            try
            {
                if (userId == Guid.Empty)
                {
                    // everyone, the sender included, gets it back from the server
                    client.chatProxy.sendMessage(rtf, null);
                }
                else
                {
                    // A private message is sent with the partner's Id as text and is written into
                    // its page here at once, with false where received messages pass true.
                    client.chatProxy.sendMessage(rtf, userId.ToString());
                    conversations[userId].SetMessageTextRtf(rtf, false);
                }
            }
            catch (Exception ex)
            {
                // Send errors are only traced; a private message whose send threw is not written
                // into its page.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        private void client_chatEvent(object sender, WCFChatEventArgs e)
        {
            // BeginInvoke needs a window handle, which a form that was never shown lacks; creating
            // it here lets events be queued before the window first opens.
            if (!IsHandleCreated) CreateHandle();
            BeginInvoke(new EventHandler<WCFChatEventArgs>(HandleChatEvent), sender, e);
        }

        private void HandleChatEvent(object sender, WCFChatEventArgs e)
        {
            try
            {
                ConversationControl page;
                switch (e.callbackType)
                {
                    case WCFChatEventArgs.CallbackType.Join:
                        // User names from the events are turned into Ids with
                        // ChatClient.GetGuidForString.
                        if (conversations.TryGetValue(ChatClient.GetGuidForString(e.userJoin), out page)) page.SetOnline();
                        ListUser(ChatClient.GetGuidForString(e.userJoin), true);
                        break;
                    case WCFChatEventArgs.CallbackType.Leave:
                        Guid left = ChatClient.GetGuidForString(e.userLeave);
                        // Guid.Empty is skipped so that it cannot mark the all-users page offline.
                        if (left != Guid.Empty && conversations.TryGetValue(left, out page)) page.SetOffline();
                        ListUser(left, false);
                        break;
                    case WCFChatEventArgs.CallbackType.Message:
                        // A message from a partner without a page opens a new page for them.
                        page = GetConversation(ChatClient.GetGuidForString(e.messageUser));
                        page.SetMessageTextRtf(e.message, true);
                        // The buzz is recognised only when the whole RTF text equals BuzzRtf.
                        if (e.message == BuzzRtf) Buzz();
                        // A hidden window comes up at the sender's page, while a visible one keeps
                        // its current tab.
                        if (!Visible) ShowConversation(ChatClient.GetGuidForString(e.messageUser));
                        break;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        private void Buzz()
        {
            // Ten moves alternating 8 pixels right and left of the start, 20 ms apart, with
            // DoEvents so that each one is painted. This holds the UI thread for about 200 ms and
            // then restores the position.
            Point start = Location;
            for (int i = 0; i < 10; i++)
            {
                Location = new Point(start.X + (i % 2 == 0 ? 8 : -8), start.Y);
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Location = start;
        }
    }
}
