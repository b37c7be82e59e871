using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ActivityFeed.Base;
using Xunit;

namespace ActivityFeed.Tests
{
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
            using (FeedHost host = new FeedHost("<SHOWOWNACTIVITIES>2</SHOWOWNACTIVITIES>"))
            {
                Assert.True(host.Run(host.Feed.ExtConnectFacebook), host.Log);
                Assert.True(host.Feed.ExtGetConnectedStatusFacebook());
                host.Feed.ExtCreateFacebookNote("Trip", "Back from the mountains");
                Assert.True(host.WaitFor(() => host.Run(() => networks.Held)["facebookPosts"].Any(p => (string)p["message"] == "Back from the mountains")));
                host.Call("MenuItemUpdateActivitiesFB_Click", null, null);
                Assert.True(host.WaitFor(() => host.Html.Contains("Back from the mountains")), host.Html);
            }
        }
    
        [Fact]
        public void TwitterDirectMessageIsSentAndAnEmptyOneGetsTheFormsMessage()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectTwitter), host.Log);
                Assert.True(host.WaitFor(() => host.Feed.SocialNetworkMap["tw"].GetContactListWithoutWebRequest().Count > 1), host.Log);
                host.Feed.ExtSendTwitterDirectMessage(new List<string> { "9002" });
                Form form = (Form)host.Property("DirectMessageFormTw");
                DevExpress.XtraEditors.TextEdit message = FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbMessage");
                FeedHost.Click(form, "btnSend_Click");
                Assert.Equal("Please insert a message", message.ErrorText);
                message.Text = "See you at eight";
                FeedHost.Click(form, "btnSend_Click");
                Assert.Contains("Successfully published to Twitter.", host.CloseMessageBox());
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
                Assert.True(host.WaitFor(() => (host.Feed.SocialNetworkMap["li"].GetContactListWithoutWebRequest() ?? new List<Account>()).Count > 1), host.Log);
                host.Feed.ExtSendMessageToLinkedInUser("li-tom");
                Form form = (Form)host.Property("MailBoxFormLi");
                FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbSubject").Text = "Offer";
                FeedHost.FormField<DevExpress.XtraEditors.TextEdit>(form, "tbMessage").Text = "Here is the offer.";
                FeedHost.Click(form, "btnSend_Click");
                Assert.Contains("Successfully published to LinkedIn.", host.CloseMessageBox());
                Assert.True(host.Run(() => networks.Held)["linkedInMessages"].Any(m => (string)m["subject"] == "Offer" && m["recipients"].Any(r => (string)r == "li-tom")));
                form.Close();
            }
        }
    }
}
