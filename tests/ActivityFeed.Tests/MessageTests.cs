/*
 * Drives the mailbox windows of a running feed host end to end and checks their effect on the
 * networks fixture's held JSON state. The Facebook test connects, waits for a known thread to
 * reach the folder tree, sends a reply through the window's own controls, then polls the held
 * thread until the reply lands and a refresh shows the new count. It then swaps the host's
 * observer for a thread-safe counter and hammers the Update button, so a refresh that stays marked
 * busy stalls the count. The LinkedIn test sends with no recipients and expects a failure box and
 * nothing stored.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.SocialNetworks.Facebook;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ActivityFeed.Tests
{
    /// <summary>
    /// Sharing the "networks" collection gives every class in it the same NetworksFixture instance,
    /// and xUnit runs tests of one collection one after another, so their held state is not written
    /// concurrently.
    /// </summary>
    [Collection("networks")]
    public class MessageTests
    {
        private readonly NetworksFixture networks;

        public MessageTests(NetworksFixture networks)
        {
            this.networks = networks;
        }

        [Fact]
        public void FacebookMailboxShowsTheInboxAndAReplyJoinsTheThreadOnTheServer()
        {
            using (FeedHost host = new FeedHost(""))
            {
                host.Call("MenuItemConnectFB_Click", null, null);
                Assert.True(host.Feed.ExtGetConnectedStatusFacebook(), host.Log);
                host.Call("MenuItemMailboxFB_Click", null, null);
                Form mailbox = (Form)host.Property("MailBoxFormFb");
                TreeList folders = FeedHost.FormField<TreeList>(mailbox, "treeListFolders");
                TreeListNode node = null;
                // Polls until the tree has a root whose children include the thread holding the
                // lunch message; the node is assigned inside the lambda, so the later steps act on
                // the node found here.
                Assert.True(host.WaitFor(() => folders.Nodes.Count > 0 && (node = folders.Nodes[0].Nodes.Cast<TreeListNode>().FirstOrDefault(n =>
                    ((FacebookMessageThread)n.Tag).Messages.Any(m => m.Body == "Are we still on for lunch on Friday?"))) != null), host.Log);

                Assert.True(folders.Columns["Folder"].Visible, "the tree shows no thread");
                folders.FocusedNode = node;
                // the reply box and Send lie in the window: typed into and clicked there
                FeedHost.ClickAt(FeedHost.FormField<DevExpress.XtraEditors.MemoEdit>(mailbox, "te_message")).Text = "Yes, at noon";
                // Send runs on the thread that the tree's focused node selects, so the focus set
                // above must come before this click.
                FeedHost.ClickAt(FeedHost.FormField<Control>(mailbox, "btnSend"));
                // The id is read from the node's tag before any refresh can rebuild the tree and
                // replace its nodes.
                string threadId = ((FacebookMessageThread)node.Tag).ThreadId.ToString();
                JToken thread = null;
                // Reads the held state on the host's thread through Run on every poll, until the
                // thread with this id holds two messages: the original and the reply; the match is
                // kept for the asserts that follow.
                Assert.True(host.WaitFor(() => (thread = host.Run(() => networks.Held)["facebookThreads"].Single(t => (string)t["thread_id"] == threadId))["messages"].Count() == 2), host.Log);
                // Index 1 is the newer message, so this author id and body belong to the reply
                // just sent.
                Assert.Equal("100001", (string)thread["messages"][1]["author_id"]);
                Assert.Equal("Yes, at noon", (string)thread["messages"][1]["body"]);

                FeedHost.Click(mailbox, "UpdateMailboxButton_Click");
                // After a refresh the folder text of some thread node must carry "(2)", the two
                // messages counted in the shown tree.
                Assert.True(host.WaitFor(() => folders.Nodes.Count > 0 && folders.Nodes[0].Nodes.Cast<TreeListNode>().Any(n => ((string)n.GetValue("Folder")).Contains("(2)"))), host.Log);

                // a refresh that ends at once, before the click's own thread marks it running, still lets the next one start
                ((IObservable)mailbox).RemoveObserver(host.Feed);
                // From here only the counter observes the mailbox, so each notification it gets is
                // one finished refresh.
                Refreshes refreshes = new Refreshes();
                ((IObservable)mailbox).AddObserver(refreshes);
                Stopwatch watch = Stopwatch.StartNew();
                while (refreshes.Count < 2000 && watch.ElapsedMilliseconds < 20000) FeedHost.Click(mailbox, "UpdateMailboxButton_Click");
                Assert.True(refreshes.Count >= 2000, refreshes.Count + " refreshes, then the mailbox stayed busy");
                mailbox.Close();
            }
        }

        /// <summary>
        /// Counts update notifications from the mailbox; Interlocked is used because a refresh can
        /// notify from a thread other than the one reading Count.
        /// </summary>
        private class Refreshes : IObserver
        {
            public int Count;

            public bool Update(object subject, ObserverEventArgs args)
            {
                Interlocked.Increment(ref Count);
                return true;
            }
        }

        [Fact]
        public void LinkedInMessageTheServerRefusesIsReportedAsFailed()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectLinkedIn), host.Log);
                // A null contact list counts as empty, so the wait ends only once LinkedIn has
                // returned more than one contact.
                Assert.True(host.WaitFor(() => (host.Feed.SocialNetworkMap["li"].GetContactListWithoutWebRequest() ?? new List<Account>()).Count > 1), host.Log);
                // The mailbox menu opens the form with nobody chosen: the server takes no message without recipients.
                host.Call("MenuItemMailboxLI_Click", null, null);
                Form form = (Form)host.Property("MailBoxFormLi");
                FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbSubject").Text = "Nobody";
                FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbMessage").Text = "To no one.";
                FeedHost.Click(form, "btnSend_Click");
                // The refused send must be reported through a message box, which is closed here
                // and its text checked.
                Assert.Contains("Publishing to LinkedIn failed.", host.CloseMessageBox());
                // The subject is unique to this test, so its absence proves the server stored
                // nothing for the refused message.
                Assert.DoesNotContain(host.Run(() => networks.Held)["linkedInMessages"], m => (string)m["subject"] == "Nobody");
                form.Close();
            }
        }
    }
}
