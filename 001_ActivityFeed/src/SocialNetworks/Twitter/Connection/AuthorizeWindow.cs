/*
 * Runs the Twitter authorization step in an embedded WebBrowser. The constructor opens the
 * authorization link of the given OAuthTwitter, and every completed navigation passes through
 * Browser_Navigated. That handler closes the window once the browser leaves the authorization
 * flow. Before closing it may read oauth_token and oauth_verifier from a callback query into Token
 * and Verifier, hand certain pages to Tools.OpenUrlInBrowser, or call Logout on the network
 * object. Token starts as the OAuthTwitter token, so it keeps that value when the callback brings
 * none; Verifier stays null in that case.
 */
using ActivityFeed.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

using BLL;

using System.Web;

namespace ActivityFeed.SocialNetworks.Twitter.Connection
{
	/// <summary>
	/// Browser window for the Twitter authorization.
	/// </summary>
	public class AuthorizeWindow : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.TextEdit tbStatus;
		private System.Windows.Forms.WebBrowser browser;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		void InitializeComponent() {
            this.tbStatus = new DevExpress.XtraEditors.TextEdit();
			this.browser = new System.Windows.Forms.WebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.tbStatus.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Top;
			this.browser.Location = new System.Drawing.Point(0, 0);
			this.browser.MinimumSize = new System.Drawing.Size(20, 20);
			this.browser.Name = "browser";
			this.browser.ScriptErrorsSuppressed = true;
			this.browser.ScrollBarsEnabled = false;
			this.browser.Size = new System.Drawing.Size(757, 523);
			this.browser.TabIndex = 2;

			this.tbStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tbStatus.Location = new System.Drawing.Point(0,
			                                                  484);
			this.tbStatus.Name = "tbStatus";
			this.tbStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tbStatus.Properties.ReadOnly = true;
			this.tbStatus.Size = new System.Drawing.Size(757, 18);
			this.tbStatus.TabIndex = 3;
			// 
			// AuthorizeWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(757, 502);
			this.Controls.Add(this.tbStatus);
			this.Controls.Add(this.browser);
			this.Name = "AuthorizeWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Twitter AuthorizeWindow";
			((System.ComponentModel.ISupportInitialize)(this.tbStatus.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		
		// IMPLEMENTATION
		
		private string token;
		private string verifier;
		
		private OAuthTwitter oauth;
		private string tokenSecret;
        /// <summary>
        /// Used only to call Logout when a logout or user-agreement settings page is reached.
        /// </summary>
        private TwitterNetwork lin;
    /// <summary>
    /// Initializes a new instance of the AuthorizeWindow class.
    /// </summary>
        public AuthorizeWindow(OAuthTwitter o, TwitterNetwork lin)
        {
            this.lin = lin;
			oauth = o;
			token = null;
			
			// Must run before the browser is wired up, since it creates the browser control.
			InitializeComponent();
			
			Token = oauth.Token;
			tokenSecret = oauth.TokenSecret;
			
			// Subscribed before Navigate so the first page load is seen by the handler.
			this.browser.Navigated +=
				new System.Windows.Forms.WebBrowserNavigatedEventHandler(Browser_Navigated);
			browser.Navigate(new System.Uri(oauth.AuthorizationLink));


            // Navigate returns before the page loads, so this placeholder is overwritten by the
            // first Navigated event.
            this.tbStatus.Text = "URL: about: _blank";
        }

		void Browser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
		{
            // Checks run in order and the first match wins; Contains is case-sensitive, and the
            // callback host test must stay ahead of the generic close at the end.
            if (e.Url.ToString().Contains("gartarel.com"))
            {
                string qs = e.Url.Query;

                if (qs.Length > 0)
                {
                    // Query keeps its leading '?', which ParseQueryString skips; a key absent from
                    // the query leaves the current Token or Verifier unchanged.
                    System.Collections.Specialized.NameValueCollection returned = HttpUtility.ParseQueryString(qs);

                    if (returned["oauth_token"] != null)
                    {
                        this.Token = returned["oauth_token"];
                    }

                    if (returned["oauth_verifier"] != null)
                    {
                        this.Verifier = returned["oauth_verifier"];
                    }
                }

                this.Close();
            }
            else if (e.Url.ToString().Contains("www.linkedin.com/home"))
            {
                Tools.OpenUrlInBrowser(e.Url.ToString());
                this.Close();
            }
            else if (e.Url.ToString().Contains("/reg/join"))
            {
                Tools.OpenUrlInBrowser(e.Url.ToString());
                this.Close();
            }
            else if (e.Url.ToString().Contains("passwordReset"))
            {
                Tools.OpenUrlInBrowser(e.Url.ToString());
                this.Close();
            }
            else if (e.Url.ToString().Contains("user_agreement"))
            {
                Tools.OpenUrlInBrowser(e.Url.ToString());
                this.Close();
            }
            else if (e.Url.ToString().Contains("myprofile"))
            {
                Tools.OpenUrlInBrowser(e.Url.ToString());
                this.Close();
            }
            else if (e.Url.ToString().Contains("uas-logout"))
            {
                lin.Logout();
                this.Close();
            }
            else if (e.Url.ToString().Contains("settings?userAgree="))
            {
                lin.Logout();

                this.Close();
            }
            else if (!e.Url.ToString().Contains("spacer.gif") && !e.Url.ToString().Contains("auth"))
            {
                this.Close();
            }

            // Runs even after Close above, so the status box shows the last URL reached.
            tbStatus.Text = "URL: " + browser.Url.ToString();
		}

		public string Token
		{
			get { return token; }
            set { token = value; }
		}

		public string Verifier
		{
			get { return verifier; }
            set { verifier = value; }
		}

        /// <summary>
        /// Setting it replaces only the field; the Navigated handler and the Controls entry stay on
        /// the control built in InitializeComponent.
        /// </summary>
        public System.Windows.Forms.WebBrowser Browser
        {
            get { return browser; }
            set { browser = value; }
        }
    }
}
