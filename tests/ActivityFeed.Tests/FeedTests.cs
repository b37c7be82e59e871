using System.Linq;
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
                Assert.True(host.Feed.ExtConnectFacebook());
                Assert.True(host.Feed.ExtGetConnectedStatusFacebook());
                host.Feed.ExtCreateFacebookNote("Trip", "Back from the mountains");
                Assert.True(host.WaitFor(() => networks.Server.FacebookPosts.Any(p => (string)p["message"] == "Back from the mountains")));
                host.Call("MenuItemUpdateActivitiesFB_Click", null, null);
                Assert.True(host.WaitFor(() => host.Html.Contains("Back from the mountains")), host.Html);
            }
        }
    }
}
