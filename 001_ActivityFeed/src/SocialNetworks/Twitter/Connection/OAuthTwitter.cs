using System.Configuration;
using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.Twitter.Connection
{
    /// <summary>
    /// Twitter's OAuth 1.0a: token paths under the API address (setting TwitterApiAddress); the
    /// application's keys come from the settings TwitterConsumerKey/TwitterConsumerSecret.
    /// </summary>
    public class OAuthTwitter : OAuthClient
    {
        protected override string ApiAddress { get { return Tools.TwitterApiAddress; } }
        protected override string RequestTokenPath { get { return "/oauth/request_token"; } }
        protected override string AuthorizePath { get { return "/oauth/authorize"; } }
        protected override string AccessTokenPath { get { return "/oauth/access_token"; } }
        protected override string ConsumerKey { get { return ConfigurationManager.AppSettings["TwitterConsumerKey"] ?? ""; } }
        protected override string ConsumerSecret { get { return ConfigurationManager.AppSettings["TwitterConsumerSecret"] ?? ""; } }
    }
}
