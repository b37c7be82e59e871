/*
 * Drives the activity feed end to end through a FeedHost against the shared networks fixture. Each
 * test connects a network and acts through the feed's Ext and Interaction methods, its menu
 * handlers or its interaction forms. It then checks both the JSON the fixture holds and the HTML
 * the host renders. Each test builds its own FeedHost in a using block, so that host's state ends
 * with the test. The fixture is shared by the whole "networks" collection, so posts from earlier
 * tests may still be held, and assertions search by unique text rather than by count or position.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ActivityFeed.Tests
{
    /// <summary>
    /// Membership in the "networks" collection lets xUnit inject the same NetworksFixture here and
    /// into FormTests, and xUnit runs the tests of one collection one after another.
    /// </summary>
    [Collection("networks")]
    public class FeedTests
    {
        private readonly NetworksFixture networks;

        public FeedTests(NetworksFixture networks)
        {
            this.networks = networks;
        }

        [Fact]
        public void FacebookNotePublishedAppearsInTheNextFeedPage()
        {
            // The config fragment sets SHOWOWNACTIVITIES to 2, the value FormTests sees saved
            // after AlwaysShow is chosen, so the user's own note may appear in the feed page.
            using (FeedHost host = new FeedHost("<SHOWOWNACTIVITIES>2</SHOWOWNACTIVITIES>"))
            {
                // host.Log is the assertion message, so a failed connect reports what the host
                // logged.
                Assert.True(host.Run(host.Feed.ExtConnectFacebook), host.Log);
                Assert.True(host.Feed.ExtGetConnectedStatusFacebook());
                host.Feed.ExtCreateFacebookNote("Trip", "Back from the mountains");
                // The note is first confirmed as held by the fixture, so a failure at the page
                // check below points at fetching or rendering rather than at publishing.
                Assert.True(host.WaitFor(() => host.Run(() => networks.Held)["facebookPosts"].Any(p => (string)p["message"] == "Back from the mountains")));
                // The Facebook update menu handler is called directly with null sender and event
                // args, and the page HTML is then waited on for the note's text.
                host.Call("MenuItemUpdateActivitiesFB_Click", null, null);
                Assert.True(host.WaitFor(() => host.Html.Contains("Back from the mountains")), host.Html);
                // an item posted by an id takes its owner's names as they are
                ListItem item = new ActivityFeed.SocialNetworks.Facebook.FacebookItem("100002", "", "", "status"), owner = new ActivityFeed.SocialNetworks.Facebook.FacebookItem("100002", "Mary Ann", "Lee", "status");
                // SetOwner is non-public, so it is reached by reflection; the item starts with
                // empty names and must end with the owner's names unchanged, including the space
                // in "Mary Ann".
                typeof(ListItem).GetMethod("SetOwner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(item, new object[] { owner });
                Assert.Equal(new[] { "Mary Ann", "Lee" }, new[] { item.UserFirstName, item.UserLastName });
            }
        }
    
        [Fact]
        public void TwitterDirectMessageIsSentAndAnEmptyOneGetsTheFormsMessage()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectTwitter), host.Log);
                // The direct message is sent only after more than one Twitter contact is loaded,
                // and host.Log explains a timeout.
                Assert.True(host.WaitFor(() => host.Feed.SocialNetworkMap["tw"].GetContactListWithoutWebRequest().Count > 1), host.Log);
                host.Feed.ExtSendTwitterDirectMessage(new List<string> { "9002" });
                // The send form is read from the host's DirectMessageFormTw property, which the
                // call above must have filled.
                Form form = (Form)host.Property("DirectMessageFormTw");
                DevExpress.XtraEditors.TextEdit message = FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbMessage");
                // Sending with the message still empty must not publish; it only sets the field's
                // ErrorText, which is checked next.
                FeedHost.Click(form, "btnSend_Click");
                Assert.Equal("Please insert a message", message.ErrorText);
                message.Text = "See you at eight";
                FeedHost.Click(form, "btnSend_Click");
                // After a successful send, CloseMessageBox yields the shown text, which must
                // report success.
                Assert.Contains("Successfully published to Twitter.", host.CloseMessageBox());
                // The fixture must hold a direct message with this text addressed to id_str 9002,
                // the id passed to ExtSendTwitterDirectMessage.
                Assert.True(host.Run(() => networks.Held)["directMessages"].Any(m => (string)m["text"] == "See you at eight" && (string)m["recipient"]["id_str"] == "9002"));
                form.Close();
            }
        }

        [Fact]
        public void LinkedInMessageIsHeldByTheServer()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectLinkedIn), host.Log);
                // GetContactListWithoutWebRequest may return null here, so null counts as an empty
                // list until contacts arrive.
                Assert.True(host.WaitFor(() => (host.Feed.SocialNetworkMap["li"].GetContactListWithoutWebRequest() ?? new List<Account>()).Count > 1), host.Log);
                host.Feed.ExtSendMessageToLinkedInUser("li-tom");
                Form form = (Form)host.Property("MailBoxFormLi");
                FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbSubject").Text = "Offer";
                FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbMessage").Text = "Here is the offer.";
                FeedHost.Click(form, "btnSend_Click");
                Assert.Contains("Successfully published to LinkedIn.", host.CloseMessageBox());
                // recipients is a JSON array, and it must list li-tom, the id given to
                // ExtSendMessageToLinkedInUser.
                Assert.True(host.Run(() => networks.Held)["linkedInMessages"].Any(m => (string)m["subject"] == "Offer" && m["recipients"].Any(r => (string)r == "li-tom")));
                form.Close();
            }
        }
    
        [Fact]
        public void LinkedInStatusPublishedAppearsInTheNextFeedPageAlsoAfterTheMailboxWasOpened()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectLinkedIn), host.Log);
                Assert.True(host.WaitFor(() => (host.Feed.SocialNetworkMap["li"].GetContactListWithoutWebRequest() ?? new List<Account>()).Count > 1), host.Log);
                // the mailbox leaves the signed-in user out of its recipients, not out of the network's accounts
                host.Call("MenuItemMailboxLI_Click", null, null);
                ((Form)host.Property("MailBoxFormLi")).Close();
                // The status form gets the host's network map with only li selected, so the status
                // is published to LinkedIn alone, after the mailbox has been opened and closed.
                InteractionFormSetStatus form = new InteractionFormSetStatus(host.Feed.SocialNetworkMap, new List<string> { "li" });
                form.Show();
                form.Status = "Looking for a new project";
                FeedHost.Click(form, "btnSend_Click");
                Assert.Contains("Successfully published to LinkedIn.", host.CloseMessageBox());
                // The next LinkedIn page must contain the new status.
                host.Call("MenuItemUpdateActivitiesLI_Click", null, null);
                Assert.True(host.WaitFor(() => host.Html.Contains("Looking for a new project")), host.Log);
            }
        }

        [Fact]
        public void FacebookPostIsLikedUnlikedCommentedAndDeleted()
        {
            using (FeedHost host = new FeedHost("<SHOWOWNACTIVITIES>2</SHOWOWNACTIVITIES>"))
            {
                Assert.True(host.Run(host.Feed.ExtConnectFacebook), host.Log);
                host.Feed.ExtCreateFacebookNote("Plan", "Meet on Friday");
                JToken post = null;
                // post is assigned inside the WaitFor lambda, so after the wait it holds the
                // matching held post, whose id drives every step below.
                Assert.True(host.WaitFor(() => (post = host.Run(() => networks.Held)["facebookPosts"].FirstOrDefault(p => (string)p["message"] == "Meet on Friday")) != null));
                string id = (string)post["id"];
                host.Call("MenuItemUpdateActivitiesFB_Click", null, null);
                Assert.True(host.WaitFor(() => host.Html.Contains("Meet on Friday")), host.Log);
                // The rendered post must carry an InteractionDelete call with the fixture's id,
                // tying the HTML to the id used by the interactions that follow.
                Assert.Contains("InteractionDelete('" + id + "')", host.Html);

                // The like and unlike calls are wrapped in lambdas returning true to fit host.Run,
                // and the held likes must go from 0 to 1 and back to 0.
                host.Run(() => { host.Feed.InteractionLikeIt(id); return true; });
                Assert.Equal(1, (int)Post(host, id)["likes"]);
                host.Run(() => { host.Feed.InteractionUnLikeIt(id); return true; });
                Assert.Equal(0, (int)Post(host, id)["likes"]);

                host.Feed.InteractionAddComment(id, "fb");
                // InteractionAddComment must open exactly one InteractionFormComment, and Single
                // fails otherwise.
                InteractionFormComment comment = Application.OpenForms.OfType<InteractionFormComment>().Single();
                comment.Comment = "Friday suits me";
                FeedHost.Click(comment, "btnSend_Click");
                // The comment must reach the fixture as the first entry of comments.data and also
                // show in the page HTML.
                Assert.Equal("Friday suits me", (string)Post(host, id)["comments"]["data"][0]["message"]);
                Assert.Contains("Friday suits me", host.Html);

                // InteractionDelete must return true, and afterwards Post finds no held post with
                // that id.
                Assert.True(host.Run(() => host.Feed.InteractionDelete(id)));
                Assert.Null(Post(host, id));
            }
        }

        /// <summary>
        /// Returns the held Facebook post with this id, or null when none matches, which the delete
        /// check relies on.
        /// </summary>
        private JToken Post(FeedHost host, string id)
        {
            return host.Run(() => networks.Held)["facebookPosts"].FirstOrDefault(p => (string)p["id"] == id);
        }

        [Fact]
        public void FacebookLogoutEndsTheSession()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectFacebook), host.Log);
                // The session counts as begun when either a cookieFb file exists in the data
                // folder or the feed reports Facebook as connected.
                Assert.True(File.Exists(Path.Combine(host.DataPath, "cookieFb")) || host.Feed.ExtGetConnectedStatusFacebook());
                host.Call("MenuItemLogoutFB_Click", null, null);
                // After the logout handler runs, both the connected status and the cookie file
                // must be gone.
                Assert.False(host.Feed.ExtGetConnectedStatusFacebook());
                Assert.False(File.Exists(Path.Combine(host.DataPath, "cookieFb")));
            }
        }
    }
}
