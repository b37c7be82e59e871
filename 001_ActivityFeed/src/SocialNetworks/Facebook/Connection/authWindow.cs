using System;
using System.Configuration;
using System.Net;
using System.Web;
using System.Windows.Forms;
using ActivityFeed.Base;

namespace ActivityFeed.SocialNetworks.Facebook.Connection
{
    /// <summary>
    /// Facebook's sign-in (OAuth user-agent flow): opens the authorization page, optionally
    /// asking for extended permissions, and takes the access token from the address Facebook
    /// sends the browser back to. When Facebook sends it back at once (signed in before), no
    /// window is needed. The logout form signs the browser out of Facebook.
    /// </summary>
    public class authWindow : Form
    {
        private readonly WebBrowser browser = new WebBrowser();
        private readonly string startUrl;

        private static string RedirectUri { get { return Tools.FacebookGraphAddress + "/oauth/login_success.html"; } }

        private static string AppId { get { return ConfigurationManager.AppSettings["FacebookAppId"] ?? ""; } }

        public authWindow() : this("") { }

        /// <summary>Asks for the given extended permissions (comma separated).</summary>
        public authWindow(string permissions)
        {
            startUrl = string.Format("{0}/oauth/authorize?client_id={1}&redirect_uri={2}&type=user_agent&display=popup&scope={3}",
                Tools.FacebookGraphAddress, AppId, HttpUtility.UrlEncode(RedirectUri), HttpUtility.UrlEncode(permissions ?? ""));
            Text = "Facebook";
            ClientSize = new System.Drawing.Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            browser.Navigated += Browser_Navigated;
            Controls.Add(browser);
        }

        /// <summary>Signs the browser out of Facebook (the form is not shown).</summary>
        public authWindow(bool logout) : this("")
        {
            if (logout) browser.Navigate(Tools.FacebookGraphAddress + "/logout.php?next=" + HttpUtility.UrlEncode(RedirectUri));
        }

        public string access_token { get; private set; }

        public new DialogResult ShowDialog()
        {
            string redirect = RedirectWithoutWindow();
            if (redirect != null && TakeToken(redirect)) return DialogResult.OK;
            browser.Navigate(startUrl);
            return base.ShowDialog();
        }

        /// <summary>The address the authorization page sends back to at once, or null.</summary>
        private string RedirectWithoutWindow()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(startUrl);
                request.AllowAutoRedirect = false;
                using (HttpWebResponse response = (HttpWebResponse)Tools.OffWindowThread(request.GetResponse))
                    return response.Headers["Location"];
            }
            catch (WebException)
            {
                return null;
            }
        }

        private bool TakeToken(string url)
        {
            if (!url.StartsWith(RedirectUri)) return false;
            int hash = url.IndexOf('#');
            if (hash >= 0) access_token = HttpUtility.ParseQueryString(url.Substring(hash + 1))["access_token"];
            return true;
        }

        private void Browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (TakeToken(e.Url.ToString())) Close();
        }
    }
}
