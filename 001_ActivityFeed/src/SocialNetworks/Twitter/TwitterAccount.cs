/*
 * Represents a Twitter user as an Account tagged with the network code "tw" that also carries the
 * screen name.
 */
using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.Twitter
{
    /// <summary>A Twitter user.</summary>
    public class TwitterAccount : Account
    {
        public TwitterAccount()
        {
            SocialNetwork = "tw";
        }

        /// <summary>The @name.</summary>
        public string ScreenName { get; set; }
    }
}
