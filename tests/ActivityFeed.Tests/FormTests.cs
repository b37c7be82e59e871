/*
 * Exercises the feed's dialogs and user-info controls through a FeedHost. One test changes options
 * in UserOptionsForm, then checks userconfig.xml and the next Facebook page. The other opens a
 * contact's info popup from the contacts grid and fills a UserInfoTabControl for two contacts in
 * turn. Like FeedTests, it shares the networks fixture, and it reaches private handlers, fields
 * and form controls by name through FeedHost helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Forms;
using ActivityFeed.SocialNetworks.Facebook;
using DevExpress.XtraEditors;
using Xunit;

namespace ActivityFeed.Tests
{
    [Collection("networks")]
    public class FormTests
    {
        private readonly NetworksFixture networks;

        public FormTests(NetworksFixture networks)
        {
            this.networks = networks;
        }

        [Fact]
        public void OptionChangedInTheOptionsDialogIsSavedAndTakesEffect()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectFacebook), host.Log);
                host.Feed.ExtCreateFacebookNote("Own", "Only shown when always shown");
                Assert.True(host.WaitFor(() => host.Run(() => networks.Held)["facebookPosts"].Any(p => (string)p["message"] == "Only shown when always shown")));
                // InDialog takes the action that opens the settings dialog and a callback that
                // works on the UserOptionsForm; the callback ends by pressing OK.
                FeedHost.InDialog<UserOptionsForm>(() => host.Call("MenuSettings_Click", null, null), form =>
                {
                    // AlwaysShow must be saved as SHOWOWNACTIVITIES 2 and make the user's own
                    // note, posted above, appear in the feed.
                    FeedHost.FormField<RadioGroup>(form, "rgShowOwnActivities").SelectedIndex = UserOptions.SHOWOWNACTIVITIESOPTIONS.AlwaysShow;
                    // the timeout typed anew, digit by digit, into the cleared field
                    TextEdit timeout = FeedHost.FormField<TextEdit>(form, "teNetworkTimeout");
                    // The field is clicked and focused before its text is cleared, and 3000 is
                    // then built up one character at a time; the saved NETWORKTIMEOUT must come
                    // out as exactly 3000.
                    FeedHost.ClickAt(timeout).Focus();
                    timeout.Text = "";
                    foreach (char digit in "3000") timeout.Text += digit;
                    FeedHost.Click(form, "btnOk_Click");
                });

                // Both options are checked in the saved userconfig.xml under the host's data path,
                // not only in memory.
                Assert.Contains("<SHOWOWNACTIVITIES>2</SHOWOWNACTIVITIES>", File.ReadAllText(Path.Combine(host.DataPath, "config", "userconfig.xml")));
                Assert.Contains("<NETWORKTIMEOUT>3000</NETWORKTIMEOUT>", File.ReadAllText(Path.Combine(host.DataPath, "config", "userconfig.xml")));
                host.Call("MenuItemUpdateActivitiesFB_Click", null, null);
                Assert.True(host.WaitFor(() => host.Html.Contains("Only shown when always shown")), host.Log);
            }
        }

        [Fact]
        public void UserInfoPopupAndTabControlShowTheContactsNetworkInfo()
        {
            using (FeedHost host = new FeedHost(""))
            {
                Assert.True(host.Run(host.Feed.ExtConnectFacebook), host.Log);
                Assert.True(host.Run(host.Feed.ExtConnectLinkedIn), host.Log);
                // The contacts grid view is read from a private field, and its rows are Contact
                // objects.
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)host.Field("gridViewContacts");
                host.SelectTab("tabLI");
                // A row matches Tom when the contact has an li account and the last name Lee; rows
                // arrive only after connecting, hence the wait.
                Func<int, bool> tomOnLinkedIn = i => ((Contact)view.GetRow(i)).Accounts.ContainsKey("li") && ((Contact)view.GetRow(i)).LastName == "Lee";
                Assert.True(host.WaitFor(() => Enumerable.Range(0, view.DataRowCount).Any(tomOnLinkedIn)), host.Log);
                // the popup: a click on the contact's network indicator
                int row = Enumerable.Range(0, view.DataRowCount).First(tomOnLinkedIn);
                view.FocusedRowHandle = row;
                // The handler receives a left click on the SnIndicator column of Tom's row, which
                // must open exactly one UserInfoForm.
                host.Call("gridViewContacts_RowCellClick", view, new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(
                    new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0), row, view.Columns["SnIndicator"], null));
                UserInfoForm popup = Application.OpenForms.OfType<UserInfoForm>().Single();
                // The popup must show the full name Tom Lee and the headline Engineer.
                Assert.Equal("Tom Lee", FeedHost.FormField<Control>(popup, "userName").Text);
                Assert.Equal("Engineer", FeedHost.FormField<Control>(popup, "userHeadlineValue").Text);
                popup.Close();

                // the tab control of 019's split view, for the contact's ids as the split view asks for them
                Contact tom = host.Feed.GetUserInfo(new List<string> { "li-tom", "100002" });
                // One work entry is added so that Tom's job panel later holds exactly one control,
                // and the birthday must be shown as dd.MM.yyyy.
                tom.Accounts["li"].WorkInfo.Add(new WorkInfo("Acme", new DateTime(2001, 1, 1), DateTime.Today, "Engineer", ""));
                UserInfoTabControl tabs = new UserInfoTabControl(tom);
                Assert.Equal(new DateTime(1975, 11, 3).ToString("dd.MM.yyyy"), tabs.piBirthdayValue.Text);
                // With this data, RecommendedHeight must be at least 260.
                Assert.True(tabs.RecommendedHeight >= 260);
                // the same control filled for a contact with no birthday and no job keeps none of Tom's
                tabs.FullUpdate(host.Feed.GetUserInfo(new List<string> { "li-eva", "100003" }));
                // Eva's update shows "-" and an empty job panel, and updating back to Tom restores
                // his birthday and exactly one job control, so FullUpdate replaces rather than
                // appends.
                Assert.Equal("-", tabs.piBirthdayValue.Text);
                Assert.Empty(tabs.panelJobInfo.Controls);
                tabs.FullUpdate(tom);
                Assert.Equal(new DateTime(1975, 11, 3).ToString("dd.MM.yyyy"), tabs.piBirthdayValue.Text);
                Assert.Single(tabs.panelJobInfo.Controls);
                // albums an observer delivers from its worker thread go into the grid's list on the window's thread
                host.Window.Controls.Add(tabs);
                List<FacebookAlbum> albums = ((FacebookAccount)tom.Accounts["fb"]).Albums;
                FacebookAlbum album = new FacebookAlbum();
                System.Threading.Tasks.Task.Run(() => tabs.UpdateCompleted(new List<FacebookAlbum> { album })).Wait();
                // Right after the worker call returns, the album must not be in Tom's list yet; it
                // appears only later, which WaitFor allows for.
                Assert.DoesNotContain(albums, a => ReferenceEquals(a, album));
                Assert.True(host.WaitFor(() => albums.Any(a => ReferenceEquals(a, album))));
            }
        }
    }
}
