/*
 * Builds the feed page from the current activities and handles the form's menu and contact-grid
 * events. UpdateBrowser and the two message pages may be called from any thread. Each one re-posts
 * itself to the UI thread, composes HTML and hands it to SetBrowserPage, the one place that sets
 * the browser's document. While the page is built, the activity list is read under
 * lockvarActivities, and each network's items go to its own HTMLGenerateActivityHeader overload,
 * with comments added for Facebook and LinkedIn. Item and comment blocks start hidden when their
 * CSS class is in hiddenClasses, which is the set the menu bar's toggles reflect.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.SocialNetworks.Facebook;
using ActivityFeed.SocialNetworks.LinkedIn;
using ActivityFeed.SocialNetworks.Twitter;

namespace ActivityFeed.Forms
{
    /// <summary>
    /// The feed page (UpdateBrowser and the Facebook item and comment HTML), the events for the
    /// host (contacts needed, picture, birthday, contact to open) and the menu and
    /// grid handlers the designer wires.
    /// </summary>
    public partial class ActivityFeedForm
    {
        /// <summary>The host fills PimeroContacts (EventType "GetGartarelContacts").</summary>
        public event EventHandler<ObserverEventArgs> GartarelContactsNeeded;

        /// <summary>A picture from the user info popup ("ext_send_image": userid, image).</summary>
        public event EventHandler<ObserverEventArgs> ExtSendImage;

        /// <summary>A birthday from the user info popup ("ext_send_birthday": userid, birthday).</summary>
        public event EventHandler<ObserverEventArgs> ExtSendBirthday;

        /// <summary>A contact chosen in the list ("ext_send_user": FbUserid, LiUserid, TwUserid).</summary>
        public event EventHandler<ObserverEventArgs> ExtSendUser;

        /// <summary>The page last given to the browser.</summary>
        private string browserHtml = "";

        #region Browser
        /// <summary>Shows the actual activities (at most MAXACTIVITIES) with their comments.</summary>
        internal void UpdateBrowser()
        {
            // Off the UI thread the call is queued with BeginInvoke and returns at once; the page
            // is then built on the UI thread, which owns ActivityBrowser.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateBrowser));
                return;
            }
            StringBuilder items = new StringBuilder();
            // The lock is held only while the item HTML is built; the browser is updated after it
            // is released.
            Monitor.Enter(lockvarActivities);
            try
            {
                int count = 0;
                foreach (ListItem item in ActualActivitys)
                {
                    // Every item counts before the check, matched or not: with MAXACTIVITIES at
                    // 200, the first 200 items are considered and the loop stops at the 201st.
                    if (count++ >= UserOptions.MAXACTIVITIES) break;
                    // Twitter items get no comment block. An item of any other type adds nothing
                    // but still counts toward the limit.
                    if (item is FacebookItem) items.Append(HTMLGenerateActivityHeader((FacebookItem)item)).Append(HTMLGenerateComments(item, "fb"));
                    else if (item is LinkedInItem) items.Append(HTMLGenerateActivityHeader((LinkedInItem)item)).Append(HTMLGenerateComments(item, "li"));
                    else if (item is TwitterItem) items.Append(HTMLGenerateActivityHeader((TwitterItem)item));
                }
            }
            finally
            {
                Monitor.Exit(lockvarActivities);
            }
            // With no items, the blank-site content takes their place, still wrapped in header,
            // menu bar and footer.
            SetBrowserPage(HTMLGenerateSiteHeader() + HTMLGenerateMenuBar()
                + (items.Length > 0 ? items.ToString() : HTMLGenerateBlankSite()) + HTMLGenerateSiteFooter());
        }

        /// <summary>A page with only the message (e.g. that a network can't be reached).</summary>
        private void UpdateBrowserMessage(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(UpdateBrowserMessage), message);
                return;
            }
            // The message is inserted as given, not HTML-encoded, so it may carry markup.
            SetBrowserPage(HTMLGenerateSiteHeader() + "<div class='noActivities'>" + message + "</div>" + HTMLGenerateSiteFooter());
        }

        /// <summary>A page telling that an update is running.</summary>
        private void SetBrowserToRunningUpdate(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetBrowserToRunningUpdate), message);
                return;
            }
            SetBrowserPage(HTMLGenerateSiteHeader() + "<div class='runningUpdate'><img src='file:///" + Tools.SourcePath.Replace('\\', '/')
                + "/pics/loading.gif' alt='' /> " + WebUtility.HtmlEncode(message) + "</div>" + HTMLGenerateSiteFooter());
        }

        private void SetBrowserPage(string html)
        {
            // Keeps browserHtml and the document actually set in step when pages are set from more
            // than one call.
            lock (lockvarBrowser)
            {
                browserHtml = html;
                ActivityBrowser.DocumentText = html;
            }
        }

        /// <summary>A Facebook post: poster, text, attachment (picture, link, caption), time and actions.</summary>
        private string HTMLGenerateActivityHeader(FacebookItem item)
        {
            // Hidden item types are rendered with display:none rather than left out, so they can
            // be shown again without rebuilding the page.
            string display = hiddenClasses.Contains(item.ItemType) ? "none" : "block";
            StringBuilder html = new StringBuilder();
            html.AppendFormat("<div id='fb_{0}' class='{1}' style=\"display:{2};\">{3}", WebUtility.HtmlEncode(item.ItemId), WebUtility.HtmlEncode(item.ItemType), display, Environment.NewLine);
            html.Append("<div class='userpic'>" + htmlOpenTagA(item.UserDisplayName, item.UserLink, "_blank")
                + "<img width='45' height='45' alt='Bild' src='" + WebUtility.HtmlEncode(item.UserPicture) + "' /></a></div>" + Environment.NewLine);
            html.Append("<div class='activity'>" + Environment.NewLine);
            html.Append("<div class='name'>" + htmlOpenTagA(item.UserDisplayName, item.UserLink, "_blank") + WebUtility.HtmlEncode(item.UserDisplayName) + "</a>");
            // Only wall-to-wall posts show "poster > target".
            if (item.ItemType == "walltowall")
                html.Append(" &gt; " + htmlOpenTagA(item.ToDisplayName, item.ToLink, "_blank") + WebUtility.HtmlEncode(item.ToDisplayName) + "</a>");
            html.Append("</div>" + Environment.NewLine);
            string message = item.ItemMessage ?? "";
            // For example, with MESSAGELENGTH at 300, a 350-character message keeps its first 300
            // characters plus " ...".
            if (UserOptions.SHORTENMESSAGE && message.Length > UserOptions.MESSAGELENGTH) message = message.Substring(0, UserOptions.MESSAGELENGTH) + " ...";
            html.Append("<div class='typemessage'>" + Tools.GetHtmlString(message) + "</div>" + Environment.NewLine);
            // The attachment block appears only when there is a picture or a name; caption and
            // description are then added when present.
            if (!string.IsNullOrEmpty(item.ItemPicture) || !string.IsNullOrEmpty(item.ItemName))
            {
                html.Append("<div class='attachment'>");
                if (!string.IsNullOrEmpty(item.ItemPicture))
                    html.Append(htmlOpenTagA(item.ItemName, item.ItemLink, "_blank") + "<img class='attachmentpic' alt='' src='" + WebUtility.HtmlEncode(item.ItemPicture) + "' /></a>");
                if (!string.IsNullOrEmpty(item.ItemName))
                    html.Append("<div class='attachmentname'>" + htmlOpenTagA(item.ItemName, item.ItemLink, "_blank") + WebUtility.HtmlEncode(item.ItemName) + "</a></div>");
                if (!string.IsNullOrEmpty(item.ItemCaption))
                    html.Append("<div class='caption'>" + Tools.GetHtmlString(item.ItemCaption) + "</div>");
                string description = item.ItemDescription ?? "";
                if (UserOptions.SHORTENDESCRIPTION && description.Length > UserOptions.DESCRIPTIONLENGTH) description = description.Substring(0, UserOptions.DESCRIPTIONLENGTH) + " ...";
                if (description.Length > 0) html.Append("<div class='description'>" + Tools.GetHtmlString(description) + "</div>");
                html.Append("</div>" + Environment.NewLine);
            }
            // The id is escaped for a single-quoted script string inside a double-quoted
            // attribute, then used in the onclick handlers, which call methods on the browser's
            // host object.
            string id = JsAttributeString(item.ItemId);
            html.Append("<div class='timestamp'>" + WebUtility.HtmlEncode(item.Timestamp.ToString(UserOptions.DISPLAYDATETIMEFORMAT)));
            html.Append(" - <a onclick=\"window.external.InteractionAddComment('" + id + "','fb');\">Comment</a>");
            html.Append(" - <a onclick=\"window.external.InteractionLikeIt('" + id + "');\">Like</a>");
            html.Append(" - <a onclick=\"window.external.InteractionUnLikeIt('" + id + "');\">Unlike</a>");
            // Delete is offered only for posts by the user connected to the "fb" network.
            if (item.UserID == SocialNetworkMap["fb"].ConnectedUserID)
                html.Append(" - <a onclick=\"window.external.InteractionDelete('" + id + "');\">Delete</a>");
            if (item.ItemLikes > 0) html.Append(" - " + item.ItemLikes + " Likes");
            // Closes the timestamp, activity and item divs, in that order.
            html.Append("</div>" + Environment.NewLine + "</div>" + Environment.NewLine + "</div>" + Environment.NewLine);
            return html.ToString();
        }

        /// <summary>The comments of an item (at most MAXCOMMENTCOUNT, when SHOWCOMMENTS is set).</summary>
        private string HTMLGenerateComments(ListItem item, string snKey)
        {
            // Returns an empty string when comments are off or the item has none, so nothing is
            // added to the page.
            if (!UserOptions.SHOWCOMMENTS || item.Comments == null || item.Comments.Count == 0) return "";
            string cssClass = snKey + "comment";
            StringBuilder html = new StringBuilder();
            // The class is "fbcomment" or "licomment", the same names the menu bar's comment
            // toggles look for in hiddenClasses.
            html.AppendFormat("<div class='{0}' style=\"display:{1};\">{2}", cssClass, hiddenClasses.Contains(cssClass) ? "none" : "block", Environment.NewLine);
            // Shows the last MAXCOMMENTCOUNT entries. With 8 comments and a limit of 5, start is 3
            // and indices 3 to 7 are shown; with 3 comments, start clamps to 0.
            int start = Math.Max(0, item.Comments.Count - UserOptions.MAXCOMMENTCOUNT);
            for (int k = start; k < item.Comments.Count; k++)
            {
                ListItem comment = item.Comments[k];
                html.Append("<div class='comment'><img width='30' height='30' alt='' src='" + WebUtility.HtmlEncode(comment.UserPicture) + "' />"
                    + htmlOpenTagA(comment.UserDisplayName, comment.UserLink, "_blank") + WebUtility.HtmlEncode(comment.UserDisplayName) + "</a> "
                    + Tools.GetHtmlString(comment.ItemMessage) + "</div>" + Environment.NewLine);
            }
            html.Append("</div>" + Environment.NewLine);
            return html.ToString();
        }
        #endregion

        #region Menu and grid handlers
        private void MenuItemConnectFB_Click(object sender, EventArgs e) { ConnectOrDisconnect("fb"); }
        private void MenuItemConnectLI_Click(object sender, EventArgs e) { ConnectOrDisconnect("li"); }
        private void MenuItemConnectTW_Click(object sender, EventArgs e) { ConnectOrDisconnect("tw"); }

        /// <summary>The connect item is checked while connected: clicking it then logs out.</summary>
        private void ConnectOrDisconnect(string snKey)
        {
            // connectedList has to hold the key. Clicking a connected network logs it out;
            // otherwise it connects.
            if (connectedList[snKey]) FinishLogoutOperation(snKey);
            else ConnectSocialNetwork(snKey);
        }

        private void MenuItemLogoutFB_Click(object sender, EventArgs e) { FinishLogoutOperation("fb"); }
        private void MenuItemLogoutLI_Click(object sender, EventArgs e) { FinishLogoutOperation("li"); }
        private void MenuItemLogoutTW_Click(object sender, EventArgs e) { FinishLogoutOperation("tw"); }

        /// <summary>
        /// All three items refresh every contact list, not just one network's.
        /// </summary>
        private void MenuItemUpdateContactlistFB_Click(object sender, EventArgs e) { UpdateContactLists(); }
        private void MenuItemUpdateContactlistLI_Click(object sender, EventArgs e) { UpdateContactLists(); }
        private void MenuItemUpdateContactlistTW_Click(object sender, EventArgs e) { UpdateContactLists(); }

        private void MenuItemUpdateActivitiesFB_Click(object sender, EventArgs e) { UpdateDataThreadFacebook(); }

        private void MenuItemUpdateActivitiesLI_Click(object sender, EventArgs e)
        {
            // Set before the update starts, so a manual LinkedIn update runs with the flag on.
            LinkedInUpdateAllowed = true;
            UpdateDataThreadLinkedIn();
        }

        private void MenuItemUpdateActivitiesTW_Click(object sender, EventArgs e) { UpdateDataThreadTwitter(); }

        private void MenuItemMailboxFB_Click(object sender, EventArgs e)
        {
            // Reuses the mailbox form while it lives. A closed form is disposed, so a new one is
            // built and this control is registered as its observer.
            if (MailBoxFormFb == null || MailBoxFormFb.IsDisposed)
            {
                MailBoxFormFb = new MailBoxFormFacebook(ref ((FacebookNetwork)SocialNetworkMap["fb"]).Mailbox);
                MailBoxFormFb.AddObserver(this);
            }
            MailBoxFormFb.Show();
            MailBoxFormFb.BringToFront();
        }

        private void MenuItemMailboxLI_Click(object sender, EventArgs e)
        {
            ExtSendMessageToLinkedInUser(new List<string>());
        }

        private void MenuSettings_Click(object sender, EventArgs e)
        {
            using (UserOptionsForm options = new UserOptionsForm())
            {
                options.ShowDialog();
            }
            // Checked after the modal dialog closes. The cache is cleared once and the flag reset,
            // and the page is redrawn so that changed display options take effect.
            if (UserOptions.CLEARCACHE)
            {
                ClearCache();
                UserOptions.CLEARCACHE = false;
            }
            UpdateBrowser();
        }

        /// <summary>Shows the networks' menu when the mouse rests on it.</summary>
        private void MenuSocialNetwork_MouseHover(object sender, EventArgs e)
        {
            MenuItemSocialNetwork.ShowDropDown();
        }

        private void tbSearch_Enter(object sender, EventArgs e)
        {
            tbSearch.SelectAll();
        }

        private void gridControlContacts_Enter(object sender, EventArgs e)
        {
            // The grid taking focus, or a click on it, sets tbSearch.Tag to false.
            tbSearch.Tag = false;
        }

        private void gridViewContacts_Click(object sender, EventArgs e)
        {
            tbSearch.Tag = false;
        }
        #endregion
    }
}
