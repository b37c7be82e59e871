/*
 * Drives the main window with social features on, against the networks fixture. A contact is made
 * through the edit dialog, and the feed form on the ribbon's fourth page connects to Facebook. The
 * contact grid is then focused on that contact. The Facebook submenu's "Connect with" dialog links
 * the contact to an account, and "Create wall post" posts to that account's wall. The results are
 * read from the contact, the feed's account map and the posts the fixture holds. AllowSocial is
 * reset in a finally, so it is off again whether or not an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Forms;
using ActivityFeed.Tests;
using BLL;
using ContactControls;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using Xunit;
using static Client.Tests.ClientTests;

namespace Client.Tests
{
    /// <summary>The feed page and the contacts page as the main window joins them, against the networks' stand-in.</summary>
    [Collection("client")]
    public class SocialTests : IClassFixture<NetworksFixture>
    {
        /// <summary>
        /// Shared by the class's tests; its Held value is where the wall post is looked for at the
        /// end.
        /// </summary>
        readonly NetworksFixture networks;

        public SocialTests(NetworksFixture networks)
        {
            this.networks = networks;
        }

        /// <summary>
        /// Pumps the window's messages every 50 ms for up to 20 seconds until the condition holds,
        /// then evaluates it once more. A condition that turns true on the last pump is still
        /// reported true. Handlers and BeginInvoke callbacks of the window only run while DoEvents
        /// pumps here, because the test thread is the window's thread.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (Stopwatch watch = Stopwatch.StartNew(); !condition() && watch.ElapsedMilliseconds < 20000; System.Threading.Thread.Sleep(50))
                Application.DoEvents();
            return condition();
        }

        [Fact]
        public void ContactsPageLinksTheFocusedContactWithAnAccountAndPostsToItsWall()
        {
            // Logs in only when no user is acting yet, so the test works whether or not an earlier
            // test of the "client" collection already logged in.
            if (App.Instance.GetActingUser(App.Instance.GetAppSession()) == null)
                ClientTests.LogInAs("zoe", "pw");
            // The queued answers fill the contact dialog's text fields in order, so "Lee" must
            // land in the last-name field for the lookup below to find the contact.
            ClientTests.Answer("Tom", "Lee", "", "");
            Assert.True(Dialogs.EditContact(null));
            FolderContactItem tom = App.Instance.GetAppSession().FindObject<FolderContactItem>(CriteriaOperator.Parse("Lastname = 'Lee'"));
            // Set before the window is built, and reset in the finally below.
            App.Instance.CurrentLocalConfig.AllowSocial = true;
            try
            {
                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    RibbonControl ribbon = window.Controls.OfType<RibbonControl>().Single();
                    // Selecting the fourth page and pumping messages creates the feed form looked
                    // up next; that page must also hold the "Communicate" group used below.
                    ribbon.SelectedPage = ribbon.Pages[3];
                    Application.DoEvents();
                    ActivityFeedForm feed = All(window).OfType<ActivityFeedForm>().Single();
                    // The connect runs on a worker task so this thread stays free to pump messages
                    // while it works; it must finish and return true.
                    System.Threading.Tasks.Task<bool> connect = System.Threading.Tasks.Task.Run(() => feed.ExtConnectFacebook());
                    Assert.True(WaitFor(() => connect.IsCompleted) && connect.Result);
                    // Waits until the Facebook network's contact list, read without a web request,
                    // holds more than one account; a null list counts as empty.
                    Assert.True(WaitFor(() => (feed.SocialNetworkMap["fb"].GetContactListWithoutWebRequest() ?? new List<Account>()).Count > 1));
                    // The menu actions below work on the focused contact, so the contact must be
                    // focused before they are clicked.
                    All(window).OfType<ContactGridView>().Single().SetFocusedContact(tom);

                    // Items are found by caption; Single throws if the Facebook submenu or a
                    // caption is missing or appears twice.
                    BarSubItem facebook = (BarSubItem)ribbon.Pages[3].Groups["Communicate"].ItemLinks.Cast<BarItemLink>().Single(l => l.Caption == "Facebook").Item;
                    Func<string, BarItem> menu = caption => facebook.ItemLinks.Cast<BarItemLink>().Single(l => l.Caption == caption).Item;
                    List<string> offered = null;
                    // The click opens UserMergeForm, and the second delegate works it while it is
                    // shown.
                    FeedHost.InDialog<UserMergeForm>(() => menu("Connect with").PerformClick(), form =>
                    {
                        ListBox accounts = FeedHost.FormField<ListBox>(form, "accountList");
                        offered = accounts.Items.Cast<Account>().Select(a => a.UserID).ToList();
                        // IndexOf gives -1 when 100002 is not offered, which leaves no account
                        // selected.
                        accounts.SelectedIndex = offered.IndexOf("100002");
                        // "Link" opens the confirm form, and its simpleButton1 confirms the link.
                        FeedHost.InDialog<UserMergeConfirmForm>(() => FeedHost.Click(form, "Link_Click"), confirm => FeedHost.Click(confirm, "simpleButton1_Click"));
                    });

                    // Exactly one account, 100002, may have been offered.
                    Assert.Equal(new[] { "100002" }, offered);
                    // Reload re-reads the contact from the data store, so the FacebookId the link
                    // wrote is seen in this object.
                    tom.Reload();
                    Assert.Equal("100002", tom.FacebookId);
                    Account linked = feed.SocialNetworkMap["fb"].GetUser("100002");
                    // The link is kept on both sides: on the contact as FacebookId, and on the
                    // account as GartarelID, which holds the contact's OID as text.
                    Assert.Equal(tom.OID.ToString(), linked.GartarelID);
                    Assert.True(linked.Connected);

                    // The wall post goes through the feed's form to the linked account's wall.
                    FeedHost.InDialog<InteractionFormPublishToFacebook>(() => menu("Create wall post").PerformClick(), form =>
                    {
                        FeedHost.FormField<TextEdit>(form, "tbSubject").Text = "Happy birthday, Tom";
                        FeedHost.Click(form, "btnSend_Click");
                        Form box = null;
                        // Sending shows a message box; the lambda stores the box it finds, so box
                        // is set once the wait succeeds.
                        Assert.True(WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
                        // BeginInvoke runs Close on the box's own thread, whichever thread shows
                        // it.
                        box.BeginInvoke(new MethodInvoker(box.Close));
                    });
                    // Held is read on a worker task while messages keep being pumped. Its
                    // facebookPosts must hold the message addressed, in to.data[0].id, to account
                    // 100002.
                    System.Threading.Tasks.Task<JObject> held = System.Threading.Tasks.Task.Run(() => networks.Held);
                    Assert.True(WaitFor(() => held.IsCompleted));
                    Assert.Contains(held.Result["facebookPosts"], p => (string)p["message"] == "Happy birthday, Tom" && (string)p["to"]["data"][0]["id"] == "100002");
                    window.Close();
                }
            }
            finally
            {
                // Runs even when an assertion above throws.
                App.Instance.CurrentLocalConfig.AllowSocial = false;
            }
        }
    }
}
