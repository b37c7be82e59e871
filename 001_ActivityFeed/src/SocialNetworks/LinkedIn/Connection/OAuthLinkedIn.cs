using System;
using System.Configuration;
using System.Windows.Forms;
using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.LinkedIn.Connection
{
    /// <summary>
    /// LinkedIn's OAuth 1.0a: token paths under the API address (setting LinkedInApiAddress);
    /// the application's keys come from the settings LinkedInConsumerKey/LinkedInConsumerSecret.
    /// </summary>
    public class OAuthLinkedIn : OAuthClient
    {
        protected override string ApiAddress { get { return Tools.LinkedInApiAddress; } }
        protected override string RequestTokenPath { get { return "/uas/oauth/requestToken"; } }
        protected override string AuthorizePath { get { return "/uas/oauth/authorize"; } }
        protected override string AccessTokenPath { get { return "/uas/oauth/accessToken"; } }
        protected override string ConsumerKey { get { return ConfigurationManager.AppSettings["LinkedInConsumerKey"] ?? ""; } }
        protected override string ConsumerSecret { get { return ConfigurationManager.AppSettings["LinkedInConsumerSecret"] ?? ""; } }

        /// <summary>
        /// Lets the user authorize the request token: at once when LinkedIn sends the user back
        /// without asking, else in the sign-in window (the verifier comes with the callback).
        /// </summary>
        public void authorizeToken(LinkedInNetwork network)
        {
            if (AuthorizeWithoutWindow()) return;
            using (Form window = new Form())
            using (WebBrowser browser = new WebBrowser())
            {
                window.Text = "LinkedIn";
                window.ClientSize = new System.Drawing.Size(757, 502);
                window.StartPosition = FormStartPosition.CenterScreen;
                browser.Dock = DockStyle.Fill;
                browser.ScriptErrorsSuppressed = true;
                window.Controls.Add(browser);
                browser.Navigated += (s, e) =>
                {
                    if (!e.Url.ToString().StartsWith(Callback)) return;
                    var query = System.Web.HttpUtility.ParseQueryString(e.Url.Query);
                    Token = query["oauth_token"] ?? Token;
                    Verifier = query["oauth_verifier"];
                    window.Close();
                };
                browser.Navigate(AuthorizationLink);
                window.ShowDialog();
            }
        }
    }
}
