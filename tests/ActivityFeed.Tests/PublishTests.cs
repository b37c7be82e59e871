/*
 * Publishes through the feed's publish forms and checks both the networks fixture's held posts and
 * the feed page HTML the host renders afterwards. The Facebook test reads the form's current
 * attachment panel by reflection, fills link, photo and event panels by clicking their fields,
 * sends each with the subject, and closes one success box per send. It then publishes a photo to
 * two friends directly, matches every field of the held posts, downloads the stored photo and
 * compares its bytes to the file sent, and finally refreshes the feed until all three show. The
 * Twitter test does the same for a status from the set-status form, and the last test checks that
 * logging out clears cookie files and contact lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Forms;
using ActivityFeed.Forms.AttachmentPanels;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ActivityFeed.Tests
{
    [Collection("networks")]
    public class PublishTests
    {
        private readonly NetworksFixture networks;

        public PublishTests(NetworksFixture networks)
        {
            this.networks = networks;
        }

        /// <summary>
        /// Reads the non-public AttachmentControl property, the panel the last link, photo or event
        /// click put in the form; callers cast it to the panel type that click opens.
        /// </summary>
        private static object Attachment(InteractionFormBase form)
        {
            return typeof(InteractionFormBase).GetProperty("AttachmentControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void FacebookLinkPhotoAndEventFromThePublishFormAppearInTheNextFeedPage()
        {
            using (FeedHost host = new FeedHost("<SHOWOWNACTIVITIES>2</SHOWOWNACTIVITIES>"))
            {
                Assert.True(host.Run(host.Feed.ExtConnectFacebook), host.Log);
                string photoFile = Path.Combine(host.DataPath, "beach.png");
                // Writes an 8 by 8 PNG that is later compared byte for byte with what the server
                // serves at the photo's picture address.
                using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(photoFile, ImageFormat.Png);
                // InDialog shows the Facebook publish form and runs the steps below on it; every
                // message box those steps raise is closed inside this block.
                FeedHost.InDialog<InteractionFormPublishToFacebook>(() => host.Feed.PublishForm("fb"), form =>
                {
                    TextEdit subject = FeedHost.FormField<TextEdit>(form, "tbSubject");
                    FeedHost.Click(form, "btnLink_Click");
                    AttachmentLink link = (AttachmentLink)Attachment(form);
                    // ClickAt returns the control it clicked, so the text is set on the field that
                    // now has the focus.
                    FeedHost.ClickAt(FeedHost.FormField<TextEdit>(link, "teUrl")).Text = "http://example.org/trip";
                    FeedHost.ClickAt(FeedHost.FormField<TextEdit>(link, "tePicture")).Text = "http://example.org/trip.png";
                    subject.Text = "Our trip report";
                    // Send clicked again before the first post is back: both are reported as sent
                    FeedHost.Click(form, "btnSend_Click");
                    FeedHost.Click(form, "btnSend_Click");
                    // Each of the two sends raises its own box, so two are closed in order and
                    // both must report success.
                    Assert.Contains("Success", host.CloseMessageBox());
                    Assert.Contains("Success", host.CloseMessageBox());

                    // The photo panel lists the user's albums from the server; a click on its photo box asks for the file.
                    FeedHost.Click(form, "btnPhoto_Click");
                    AttachmentPhoto photoPanel = (AttachmentPhoto)Attachment(form);
                    CheckedListBoxControl albums = FeedHost.FormField<CheckedListBoxControl>(photoPanel, "clAlbums");
                    // The album list arrives from the server after the panel opens, hence the wait
                    // for more than one entry.
                    Assert.True(host.WaitFor(() => albums.Items.Count > 1), host.Log);
                    // The album is checked by its index in the list bound as the data source,
                    // matched on its name.
                    albums.SetItemChecked(((List<ActivityFeed.SocialNetworks.Facebook.FacebookAlbum>)albums.DataSource).FindIndex(a => a.ItemName == "Wall photos"), true);
                    // InFileDialog answers the file dialog that the click on the photo box opens
                    // with the PNG path, which the panel then keeps as PhotoBitmapPath.
                    FeedHost.InFileDialog(photoFile, () => FeedHost.ClickAt(photoPanel.peImage));
                    Assert.Equal(photoFile, photoPanel.PhotoBitmapPath);
                    subject.Text = "At the beach";
                    FeedHost.Click(form, "btnSend_Click");
                    Assert.Contains("Success", host.CloseMessageBox());

                    FeedHost.Click(form, "btnEvent_Click");
                    AttachmentEvent party = (AttachmentEvent)Attachment(form);
                    // Three days ahead in short date form; with the 18:00 start time it must
                    // become the event's start_time asserted further down.
                    string day = DateTime.Today.AddDays(3).ToShortDateString();
                    // each field takes what is typed where a click on it lands (the start's time before its day)
                    foreach (string[] field in new[] { new[] { "teEventName", "Summer party" }, new[] { "teLocation", "Harbour" }, new[] { "timeStart", DateTime.Today.AddHours(18).ToShortTimeString() },
                        new[] { "dateStart", day }, new[] { "dateEnd", day }, new[] { "timeEnd", DateTime.Today.AddHours(23).ToShortTimeString() } })
                        FeedHost.ClickAt(FeedHost.FormField<Control>(party, field[0])).Text = field[1];
                    subject.Text = "Bring your friends";
                    FeedHost.Click(form, "btnSend_Click");
                    Assert.Contains("Success", host.CloseMessageBox());
                });

                // a photo for two friends goes to each friend's photos, not twice into the user's own
                Assert.True(host.Run(() => ((ActivityFeed.SocialNetworks.Facebook.FacebookNetwork)host.Feed.SocialNetworkMap["fb"]).Publish(new List<string> { "100002", "100003" },
                    ActivityFeed.SocialNetworks.Facebook.Connection.GraphAPI.GraphPublish.photos, new System.Collections.Specialized.NameValueCollection { { "message", "For you both" }, { "media", photoFile } })));
                JArray posts = (JArray)host.Run(() => networks.Held)["facebookPosts"];
                // A post id is split at '_' and its first part taken as the owner, so the two
                // posts must belong to the two friends, in this order, and no other post may carry
                // this message.
                Assert.Equal(new[] { "100002", "100003" }, posts.Where(p => (string)p["message"] == "For you both").Select(p => ((string)p["id"]).Split('_')[0]));
                Assert.Contains(posts, p => (string)p["type"] == "link" && (string)p["link"] == "http://example.org/trip" && (string)p["picture"] == "http://example.org/trip.png" && (string)p["message"] == "Our trip report");
                JToken photo = posts.Single(p => (string)p["type"] == "photo" && (string)p["message"] == "At the beach");
                using (System.Net.WebClient client = new System.Net.WebClient())
                    Assert.Equal(File.ReadAllBytes(photoFile), host.Run(() => client.DownloadData((string)photo["picture"])));
                Assert.Contains(posts, p => (string)p["type"] == "event" && (string)p["name"] == "Summer party" && (string)p["location"] == "Harbour"
                    && (DateTime)p["start_time"] == DateTime.Today.AddDays(3).AddHours(18));
                host.Call("MenuItemUpdateActivitiesFB_Click", null, null);
                // Refreshes the Facebook feed and waits until the page holds the link post's text,
                // the photo's address and the event's name.
                Assert.True(host.WaitFor(() => host.Html.Contains("Our trip report") && host.Html.Contains((string)photo["picture"]) && host.Html.Contains("Summer party")), host.Html);
            }
        }

        [Fact]
        public void TwitterStatusFromThePublishBarAppearsInTheFeedPage()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectTwitter), host.Log);
                // the publish bar's form, shown without its modal loop (a modal loop nested in Mono's timer could hang)
                InteractionFormSetStatus form = new InteractionFormSetStatus(host.Feed.SocialNetworkMap, new List<string> { "tw" });
                form.Show();
                form.Status = "Off to the conference";
                // Sending on the non-modal form must still raise the success box closed next and
                // store the tweet in the held state.
                FeedHost.Click(form, "btnSend_Click");
                Assert.Contains("Successfully published to Twitter.", host.CloseMessageBox());
                Assert.Contains(host.Run(() => networks.Held)["tweets"], t => (string)t["text"] == "Off to the conference");
                // The Twitter tab is selected before the update, and the wait then looks for the
                // status in the page HTML.
                host.SelectTab("tabTW");
                host.Call("MenuItemUpdateActivitiesTW_Click", null, null);
                Assert.True(host.WaitFor(() => host.Html.Contains("Off to the conference")), host.Log);
            }
        }

        [Fact]
        public void LinkedInAndTwitterLogOut()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectLinkedIn), host.Log);
                Assert.True(host.Run(host.Feed.ExtConnectTwitter), host.Log);
                // Both contact lists must be filled before the cookie files are checked, so each
                // login has fully finished.
                Assert.True(host.WaitFor(() => (host.Feed.SocialNetworkMap["li"].GetContactListWithoutWebRequest() ?? new List<Account>()).Count > 1
                    && host.Feed.SocialNetworkMap["tw"].GetContactListWithoutWebRequest().Count > 1), host.Log);
                Assert.True(File.Exists(Path.Combine(host.DataPath, "cookieLi")) && File.Exists(Path.Combine(host.DataPath, "cookieTw")));

                // After logout both connections report disconnected and their cookie files are
                // gone.
                host.Call("MenuItemLogoutLI_Click", null, null);
                host.Call("MenuItemLogoutTW_Click", null, null);
                Assert.False(host.Feed.ExtGetConnectedStatusLinkedIn());
                Assert.False(host.Feed.ExtGetConnectedStatusTwitter());
                Assert.False(File.Exists(Path.Combine(host.DataPath, "cookieLi")));
                Assert.False(File.Exists(Path.Combine(host.DataPath, "cookieTw")));
                // A logged-out LinkedIn returns null for its contact list while Twitter returns an
                // empty list, and each case is asserted as it is.
                Assert.Null(host.Feed.SocialNetworkMap["li"].GetContactListWithoutWebRequest());
                Assert.Empty(host.Feed.SocialNetworkMap["tw"].GetContactListWithoutWebRequest());
            }
        }
    }
}
