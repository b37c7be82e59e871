using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Specialized;
using System.Text;
using ActivityFeed.Base.Observer;
using ActivityFeed.Base;
using ActivityFeed.SocialNetworks.Facebook;
using static ActivityFeed.SocialNetworks.Facebook.Connection.GraphAPI;
using ActivityFeed.SocialNetworks;
using ActivityFeed.SocialNetworks.Twitter;
using ActivityFeed.SocialNetworks.LinkedIn;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ActivityFeed.Resources;
using BLL;

namespace ActivityFeed.Forms
{
    public partial class ActivityFeedForm : UserControl, IObserver
    {
        #region delegates
        private delegate void FinishConnectionOperationDelegate();
        private delegate bool ConnectSocialNetworkDelegate(string fbid);
        private delegate void UpdateContactListDelegate(string snKey);
        private delegate void UpdateInterfaceDelegate(string snKey);
        private delegate void UpdateActivitiesDelegate(string snKey, int days);
        private delegate void UpdateConnectionsDelegate(string userid);
        private delegate void UpdateAlbumsFromWebDelegate(string userid);
        private delegate void UpdateGroupsDelegate(string userid);
        private delegate void UpdateMailboxDataDelegate();
        private delegate bool PublishDelegate(List<string> userid, GraphPublish type, NameValueCollection param);
        private delegate List<Account> UpdateContactlistDelegate();
        #endregion

        #region Properties

        /// <summary>
        /// A list with the actual shown activities
        /// </summary>
        public List<ListItem> ActualActivitys { get; set; }
        /// <summary>
        /// A list with all existing contacts
        /// </summary>
        public List<Contact> ContactList { get; set; }

        /// <summary>
        /// Time, when last Update was
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        /// <summary>
        /// Map with all activated social networks
        /// </summary>
        public Dictionary<string, SocialNetwork> SocialNetworkMap { get; set; }
        /// <summary>
        /// All three locks are initialised with the same interned string literal "", so they are
        /// one object. Locking any of them also blocks the other two.
        /// </summary>
        public static object lockvarActivities = "";
        public static object lockvarBrowser = "";
        public static object lockvarContactList = "";
        #endregion

        #region html function generator

        private string HTMLGenerateSiteHeader()
        {
            string html;

            // The X-UA-Compatible meta comes first so the embedded browser renders in IE8 mode.
            // The three config files are pasted inline into the head.
            html = "<meta http-equiv=\"X-UA-Compatible\" content=\"IE=8\" />\r\n" +
                    "<html>\r\n" +
                        "<head>\r\n" +
                            "<script>\r\n";
            // A missing file is only logged and its block stays empty, so the page still renders.
            // Other IO errors, such as a missing directory, are not caught here and propagate.
            try
            {
                html += System.IO.File.ReadAllText(ActivityFeed.Base.Tools.SourcePath + @"\config\csharpfunctions.cs");
            }
            catch (FileNotFoundException e)
            {
                ActivityFeed.Base.Logger.ErrorInstance.WriteLog(e.Message);
            }
            html += "</script>\r\n" +
            "<style type='text/css'>\r\n";

            try
            {
                html += System.IO.File.ReadAllText(ActivityFeed.Base.Tools.SourcePath + @"\config\stylesheet.css");
            }
            catch (FileNotFoundException e)
            {
                ActivityFeed.Base.Logger.ErrorInstance.WriteLog(e.Message);
            }

            html += "</style>\r\n" +
            "<script>\r\n";

            try
            {
                html += System.IO.File.ReadAllText(ActivityFeed.Base.Tools.SourcePath + @"\config\jsfunctions.js");
            }
            catch (FileNotFoundException e)
            {
                ActivityFeed.Base.Logger.ErrorInstance.WriteLog(e.Message);
            }

            html += "</script>\r\n"; 
                    

            // Only one publish bar is added: the one for the selected network tab, provided that
            // tab is visible. On the ALL tab it appears only if at least one network tab is
            // visible.
            html += String.Format("{0}\r\n</head>\r\n<body style='display:block;'>{0}", Environment.NewLine);
            // The onclick handlers call back into PublishForm through window.external, using the
            // keys 'fb', 'li', 'tw' or 'all'.
            if (tabFB.PageVisible && tabControl.SelectedTabPage.Name == "tabFB")
            {
                html += String.Format("<div class=\"activities\">{1}"
                                           + "<div class=\"topwhiteform\">{1}"
                                                    + "<div class=\"statusupdateform\" onclick=\"window.external.PublishForm('fb');\">{0}</div>{1}" 
                     + "</div>{1}", @Strings.PUBLISH_TEXT_FB, Environment.NewLine);        
            }else if (tabLI.PageVisible && tabControl.SelectedTabPage.Name == "tabLI")
            {
                html += String.Format("<div class=\"activities\">{1}"
                                           + "<div class=\"topwhiteform\">{1}"
                                                    + "<div class=\"statusupdateform\" onclick=\"window.external.PublishForm('li');\">{0}</div>{1}"
                         + "</div>{1}", @Strings.PUBLISH_TEXT_LI, Environment.NewLine);        
            }
            else if (tabTW.PageVisible && tabControl.SelectedTabPage.Name == "tabTW")
            {
                html += String.Format("<div class=\"activities\">{1}"
                                          + "<div class=\"topwhiteform\">{1}"
                                                   + "<div class=\"statusupdateform\" onclick=\"window.external.PublishForm('tw');\">{0}</div>{1}"
                    + "</div>{1}", @Strings.PUBLISH_TEXT_TW, Environment.NewLine);        
            }else if (tabLI.PageVisible || tabFB.PageVisible || tabTW.PageVisible)
            {
                if (tabControl.SelectedTabPage.Name == "tabALL")
                {
                    html += String.Format("<div class=\"activities\">{1}"
                                               + "<div class=\"topwhiteform\">{1}"
                                                        + "<div class=\"statusupdateform\" onclick=\"window.external.PublishForm('all');\">{0}</div>{1}"
                        + "</div>{1}", @Strings.PUBLISH_TEXT_ALL, Environment.NewLine);
                }
            }
            return html;
        }

        /// <summary>
        /// Opens the publish dialog for the given social network key
        /// </summary>
        public void PublishForm(string snKey)
        {
            // connectedList must contain "li", "fb" and "tw", otherwise the lookups below throw
            // KeyNotFoundException.
            List<string> listConnectedAccounts = new List<string>();
            InteractionFormSetStatus publishForm=null;

            if (snKey.Equals("fb"))
            {
                PublishToFbForm = new InteractionFormPublishToFacebook();
                PublishToFbForm.AddObserver(this);

                PublishToFbForm.BringToFront();
                PublishToFbForm.Focus();
                // ShowDialog blocks until the dialog closes. While it is open, its observer events
                // arrive in Update through AddObserver.
                PublishToFbForm.ShowDialog();
            }
            else if(snKey.Equals("li"))      
            {  
                if (connectedList["li"])
                {
                    //publish to LinkedIn
                    listConnectedAccounts.Add("li");
                    publishForm = new InteractionFormSetStatus(SocialNetworkMap, listConnectedAccounts);
                    publishForm.ShowDialog();
                }
            }
            else if(snKey.Equals("tw"))
            {
                if (connectedList["tw"])
                {
                    //publish to twitter
                    listConnectedAccounts.Add("tw");
                    publishForm = new InteractionFormSetStatus(SocialNetworkMap, listConnectedAccounts);
                    publishForm.ShowDialog();
                }
            }
            else if(snKey.Equals("all"))
            {
                if (connectedList["li"])
                {
                    //publish to linkedin
                    listConnectedAccounts.Add("li");
                }
                if (connectedList["fb"]){
                    //publish to facebook
                    listConnectedAccounts.Add("fb");
                }
                if(connectedList["tw"]){
                    //publish to twitter
                    listConnectedAccounts.Add("tw");
                }

                // With no connected network, no dialog opens for "all".
                if (listConnectedAccounts.Count > 0)
                {
                    publishForm = new InteractionFormSetStatus(SocialNetworkMap, listConnectedAccounts);
                    publishForm.ShowDialog();
                }
            }

            // After any publish dialog has closed, the Twitter feed is refreshed if Twitter is
            // connected, so a new tweet shows up.
            if (connectedList["tw"])
            {
                this.UpdateDataThreadTwitter();
            }
        }

        /// <summary>
        /// Saves the vertical scrollbar position in a variable
        /// </summary>
        /// <param name="y_pos">vertical scroll position</param>
        public void SaveScrollbarPosition(string y_pos)
        {
            this.ScrollbarYOffset = y_pos;
        }
        
       
        /// <summary>
        /// Stores all collapsed date and source groups (if a group is collapsed, all activities in this group are set to hidden)
        /// </summary>
        /// <param name="classesIn">collapsed and expanded classes</param>
        public void StoreDisplayStatus(string classesIn)
        {
            // Input is "collapsed;expanded" with comma-separated class names in each half; without
            // a ';' there is no classes[1] and this throws IndexOutOfRangeException. Either half
            // may be empty.
            string[] classes = classesIn.Split(new char[] { ';' });
            string[] collapsedClasses = classes[0].Split(new char[] { ',' });
            string[] expandedClasses = classes[1].Split(new char[] { ',' });

            //hide new classes
            foreach (string cssClass in collapsedClasses)
            {
                // Empty names come from trailing or doubled commas and are skipped; the Contains
                // check keeps hiddenClasses free of duplicates, so one Remove below is enough to
                // show a class again.
                if (!String.IsNullOrEmpty(cssClass) 
                    && !this.hiddenClasses.Contains(cssClass))
                {
                    this.hiddenClasses.Add(cssClass);
                }
            }

            //show expanded classes
            foreach (string cssClass in expandedClasses)
            {
                // Expanding runs after collapsing, so a class named in both halves ends up
                // visible.
                if (!String.IsNullOrEmpty(cssClass) 
                    && this.hiddenClasses.Contains(cssClass))
                {
                    this.hiddenClasses.Remove(cssClass);
                }
            }
        }      

        /// <summary>
        /// Generates the html code for a tabpage without activities.
        /// </summary>
        /// <returns>html code</returns>
        private String HTMLGenerateBlankSite()
        {
            if (connected)
            {
                return "<div class='noActivities'>" + ActivityFeed.Resources.Strings.BROWSER_NO_ACTIVITIES_TO_DISPLAY + "</div>";
            }
            else
            {
                return "<div class='noActivities'>" + ActivityFeed.Resources.Strings.NOT_CONNECTED + "</div>";
            }
           
        }
        /// <summary>
        /// Generates the html code for a anchor tag
        /// </summary>
        /// <param name="title">mouse-over title (tooltip)</param>
        /// <param name="url">url for the anchor tag</param>
        /// <param name="target">target for the anchor tag</param>
        /// <returns></returns>
        private string htmlOpenTagA(string title, string url, string target)
        {
            return htmlOpenTagA("", title, url, target);
        }

        /// <summary>
        /// Generates the html code for a anchor tag
        /// </summary>
        /// <param name="title">mouse-over title (tooltip)</param>
        /// <param name="cssClass">defines a css class in the tag [class='css']</param>
        /// <param name="url">url for the anchor tag</param>
        /// <param name="target">target for the anchor tag</param>
        /// <returns></returns>
        private string htmlOpenTagA(string cssClass, string title, string url, string target)
        {
            if (!String.IsNullOrEmpty(cssClass))
            {
                cssClass = String.Format(@"class='{0}'", cssClass);
            }
            // {3} holds the optional class attribute, or nothing at all when no css class was
            // given.
            string link = @"<a {3} title='{0}' onclick=""window.external.OpenFileInBrowser('{1}');"" target={2}>";
            // HtmlEncode does not encode the single quote, yet the attribute uses single quotes,
            // so ' is turned into &#39; by hand. The ?? keeps a null title from breaking Replace.
            string encodedTitle = (HttpUtility.HtmlEncode(title) ?? "").Replace("'", "&#39;");
            // Order matters. The URL sits in a JS string inside an HTML attribute, and the browser
            // HTML-decodes the attribute before the script parses it. So it is JS-escaped first,
            // then HTML-encoded. Example: a'b becomes a\'b, then a\&#39;b in the markup, and the
            // script sees a\'b again.
            string encodedUrl = (HttpUtility.HtmlEncode(JsStringEncode(url)) ?? "").Replace("'", "&#39;");
            return String.Format(link, encodedTitle, encodedUrl, target, String.IsNullOrEmpty(cssClass) ? "" : cssClass);
        }

        /// <summary>
        /// Escapes a value for use inside a single- or double-quoted javascript string literal
        /// </summary>
        private static string JsStringEncode(string value)
        {
            // Null and empty both give "", so callers can pass a missing URL without checking.
            if (String.IsNullOrEmpty(value))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    // Angle brackets become \x3c and \x3e so a value containing "</script>" cannot
                    // end an enclosing script block.
                    case '<': sb.Append("\\x3c"); break;
                    case '>': sb.Append("\\x3e"); break;
                    // U+2028 and U+2029 end a line in older JavaScript, so inside a literal they
                    // would end the string too early.
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        #endregion

        #region activity generator

        /// <summary>
        /// Opens a file
        /// </summary>
        /// <param name="url"></param>
        public void OpenFileInBrowser(string url)
        {
            ActivityFeed.Base.Tools.OpenUrlInBrowser(url);
        }

        #endregion  

        #region connection/update operations

        /// <summary>
        /// Connects the account, when the options say so
        /// </summary>
        private void AutoConnect()
        {
            //facebook
            if (ActivityFeed.Base.UserOptions.CONNECTONSTARTUPFACEBOOK && !ActivityFeed.Base.UserOptions.FIRSTRUN)
            {
                // A network that needs a login connects synchronously on the calling thread, since
                // login may need interaction. Otherwise the connect runs on a thread-pool thread
                // through BeginInvoke, and no EndInvoke follows.
                if (this.SocialNetworkMap["fb"].LoginRequired
                    || ActivityFeed.Base.UserOptions.FIRSTRUN)
                {
                    this.ConnectSocialNetwork("fb");
                }
                else
                {
                    connectFacebookDelegate = new ConnectSocialNetworkDelegate(this.ConnectSocialNetwork);
                    connectFacebookDelegate.BeginInvoke("fb", null, null);
                }
            }

            //linkedin 
            if (ActivityFeed.Base.UserOptions.CONNECTONSTARTUPLINKEDIN && !ActivityFeed.Base.UserOptions.FIRSTRUN)
            {
                if (this.SocialNetworkMap["li"].LoginRequired
                    || ActivityFeed.Base.UserOptions.FIRSTRUN)
                {
                    this.ConnectSocialNetwork("li");
                }
                else
                {
                    connectLinkedInDelegate = new ConnectSocialNetworkDelegate(this.ConnectSocialNetwork);
                    connectLinkedInDelegate.BeginInvoke("li", null, null);
                }
            }

            //twitter
            if (ActivityFeed.Base.UserOptions.CONNECTONSTARTUPTWITTER && !ActivityFeed.Base.UserOptions.FIRSTRUN)
            {
                if (this.SocialNetworkMap["tw"].LoginRequired
                    || ActivityFeed.Base.UserOptions.FIRSTRUN)
                {
                    this.ConnectSocialNetwork("tw");
                }
                else
                {
                    this.connectTwitterDelegate = new ConnectSocialNetworkDelegate(this.ConnectSocialNetwork);
                    this.connectTwitterDelegate.BeginInvoke("tw", null, null);
                }
            }

        }

        #endregion

        

        #region custom link handling
        /// <summary>
        /// Loads a configfile with hidden classes
        /// </summary>
        private void LoadBrowserConfig()
        {
            try
            {
                // Every line of the file becomes one hidden class, appended to what is already
                // there. Calling this twice therefore adds each line twice.
                TextReader confi = new StreamReader(String.Format(@"{0}\config\browserconfig.cfg", ActivityFeed.Base.Tools.DataPath));
                if (this.hiddenClasses == null)
                {
                    this.hiddenClasses = new List<string>();
                }
                try
                {
                    // A read error is logged only in DEBUG mode. Close still runs because the
                    // inner catch handles the exception.
                    while (confi.Peek() >= 0)
                    {
                        this.hiddenClasses.Add(confi.ReadLine());
                    }
                }
                catch (Exception e)
                {
                    if (ActivityFeedForm.DEBUG)
                    {
                        ActivityFeed.Base.Logger.InfoInstance.WriteLog("FileNotFound: browserconfig.cfg | "+e.Message);
                    }
                }
                confi.Close();
            }
            catch (System.IO.FileNotFoundException e)
            {
                if (ActivityFeedForm.DEBUG)
                {
                    ActivityFeed.Base.Logger.InfoInstance.WriteLog("FileNotFound: browserconfig.cfg | "+e.Message);
                }
            }
            //configfile for browser display values

        }

        #endregion

        #region observer

        /// <summary>
        /// Receiver function for updates from observable objects (Like user mailbox, Fb user albums, ...)
        /// </summary>
        /// <param name="subject">object which calls this function</param>
        /// <param name="args">EventArgs with params object</param>
        public bool Update(object subject, ObserverEventArgs args)
        {
            #region from Facebook Mailbox
            // Events are routed by the runtime type of the sender, and the first matching branch
            // wins. Most branches cast SocialNetworkMap entries directly, so the "fb", "li" or
            // "tw" key must exist for those senders.
            if (this.MailBoxFormFb != null && typeof(MailBoxFormFacebook) == subject.GetType())
            {   
                if (args.EventType.Equals("UpdateMailbox"))
                {
                    FacebookNetwork Network = (FacebookNetwork)this.SocialNetworkMap["fb"];
                    bool success = Network.UpdateMailbox();
                    if (success)
                    {
                        this.MailBoxFormFb.UpdateData();
                    }
                    
                    // Only the mailbox, Facebook publish, LinkedIn message and Twitter direct
                    // message branches return their real result; every other event falls through to true.
                    return success;
                }
                else if (args.EventType.Equals("SendPN"))
                {   
                    FacebookNetwork Network = (FacebookNetwork)this.SocialNetworkMap["fb"];
                    bool success = Network.SendPrivateMessage(((List<string>)args.Params["uid"]).FindAll(uid => uid != Network.GetConnectedUser().UserID), (NameValueCollection)args.Params["urlParameter"]);
                    if (success)
                    {
                        this.MailBoxFormFb.UpdateData();
                    }
                return success;
                }
            }
            #endregion
            #region from Facebook connection
            else if (typeof(FacebookNetwork) == subject.GetType())
            {   
                //handle the update messages, if one of the mailboxes is opened
                if (args.EventType.Equals("ConnectionsUpdated"))
                {
                    //get the uid and connection list
                    object uid;
                    args.Params.TryGetValue("uid", out uid);
                    object connections;
                    args.Params.TryGetValue("connections", out connections);
                    List<FacebookItem> conns = (List<FacebookItem>)connections; 

                    //if the popup for this id is open
                    if (this.UserInfoPopUp != null && ((string)this.UserInfoPopUp.Tag).Equals((string)uid)) 
                    {
                        this.UserInfoPopUp.UpdateCompleted("Connections");
                    }
                    //if the popup is open but with different id
                    else if (this.UserInfoPopUp != null)  
                    {
                        // A popup open for a different id is still told the update completed, so
                        // it stops waiting.
                        this.UserInfoPopUp.UpdateCompleted("Connections");
                    }

                }
                //ALBUMS UPDATED (USER INFO)
                else if (args.EventType.Equals("AlbumsUpdated"))
                {
                    //get the uid and album list
                    object uid;
                    args.Params.TryGetValue("uid", out uid);
                    List<FacebookAlbum> albums = (List<FacebookAlbum>)args.Params["albums"];

                    //if the popup for this id is open
                    if (this.UserInfoPopUp != null && ((string)this.UserInfoPopUp.Tag).Equals((string)uid)) 
                    {
                        this.UserInfoPopUp.UpdateCompleted(albums);
                    }
                    //if the popup is open but with different id
                    else if (this.UserInfoPopUp != null)    
                    {
                        // A popup for a different id gets an empty list, not another user's
                        // albums.
                        this.UserInfoPopUp.UpdateCompleted(new List<FacebookAlbum>());
                    }
                    //if the facebook publish dialog is open 
                    else if(this.PublishToFbForm != null)
                    {
                        // The publish dialog receives albums only when no profile popup is open.
                        this.PublishToFbForm.SetAlbums(albums);
                    }
                    //end: if the facebook publish dialog is open
                }//end: ALBUMS UPDATED (USER INFO)
                //GROUPS UPDATED (USER INFO)
                else if (args.EventType.Equals("GroupsUpdated"))
                {
                    //get the uid and album list
                    object uid;
                    args.Params.TryGetValue("uid", out uid);
                    List<FacebookGroup> groups = (List<FacebookGroup>)args.Params["groups"];

                    //if the popup for this id is open
                    if (this.UserInfoPopUp != null && ((string)this.UserInfoPopUp.Tag).Equals((string)uid)) 
                    {
                        this.UserInfoPopUp.UpdateCompleted(groups);
                    }
                    //if the popup is open but with different id
                    else if (this.UserInfoPopUp != null)    
                    {
                        this.UserInfoPopUp.UpdateCompleted(new List<FacebookGroup>());
                    }
                } // UPDATE ALBUMS (FACEBOOK PUBLISH)
                else if (args.EventType.Equals("UpdateAlbums"))
                {
                    if (this.SocialNetworkMap.ContainsKey("fb"))
                    {
                        FacebookNetwork Network = (FacebookNetwork)this.SocialNetworkMap["fb"];
                        FacebookAccount user = (FacebookAccount)Network.GetConnectedUser();
                        // A user id of "0" is treated as no connected user, so no album load is
                        // started.
                        if (user != null && user.UserID != "0")
                        {
                            // Album loading runs on a thread-pool thread; the result comes back
                            // later as an "AlbumsUpdated" event.
                            UpdateAlbumsFromWebDelegate s = new UpdateAlbumsFromWebDelegate(Network.UpdatePhotoAlbumsFromWeb);
                            s.BeginInvoke(user.UserID, null, null);
                        }
                    }
                }//end: UPDATE ALBUMS (FACEBOOK PUBLISH)
            }
            #endregion

            #region from profilwindow facebook
            else if (this.UserInfoPopUp != null && subject.GetType().Equals(this.UserInfoPopUp.GetType()))
            {
                //UPDATE USER INFO
                if (args.EventType.Equals("UpdateConnections"))
                {
                    UpdateConnectionsDelegate s = new UpdateConnectionsDelegate(((FacebookNetwork)this.SocialNetworkMap["fb"]).UpdateConnections);
                    s.BeginInvoke(args.Params["userid"].ToString(), null, null);
                }
                else if (args.EventType.Equals("UpdateAlbums"))
                {
                    UpdateAlbumsFromWebDelegate s = new UpdateAlbumsFromWebDelegate(((FacebookNetwork)this.SocialNetworkMap["fb"]).UpdatePhotoAlbumsFromWeb);
                    s.BeginInvoke((String)args.Params["userid"], null, null);
                }
                else if (args.EventType.Equals("UpdateGroups"))
                {
                    UpdateGroupsDelegate s = new UpdateGroupsDelegate(((FacebookNetwork)this.SocialNetworkMap["fb"]).UpdateGroupsFromWeb);
                    s.BeginInvoke((String)args.Params["userid"], null, null);
                }
                else if (args.EventType.Equals("Closed"))
                {
                    // Clearing the reference stops later events being routed to a closed popup and
                    // makes the "popup open" checks above false.
                    this.UserInfoPopUp = null;
                }
                else if (args.EventType.Equals("ext_send_image"))
                {
                    if (this.ExtSendImage != null)
                    {
                        ExtSendImage(this, args);
                    }
                }
                else if (args.EventType.Equals("ext_send_birthday"))
                {
                    if (this.ExtSendBirthday != null)
                    {
                        ExtSendBirthday(this, args);
                    }
                }
            }
            #endregion

            #region from LinkedInInteraction
            else if (this.MailBoxFormLi != null && subject.GetType().Equals(this.MailBoxFormLi.GetType()))
            {
                if (this.SocialNetworkMap.ContainsKey("li"))
                {
                    //get contactlist
                    LinkedInNetwork Network = (LinkedInNetwork)this.SocialNetworkMap["li"];
                    //UPDATE ContactList (Interactionform)
                    if (args.EventType.Equals("UpdateAddressbook"))
                    {
                        MailBoxFormLi.SetAddressbook(Network.GetContactListWithoutWebRequest(), Network.GetConnectedUser());
                    }
                    #region handle user actions
                    //SEND MESSAGE
                    else if (args.EventType.Equals("SendMessage"))
                    {
                        // getMailCopy arrives as a string, so Boolean.Parse throws on anything but
                        // "true" or "false", in any letter case.
                        bool getMailCopy = Boolean.Parse((string)args.Params["getMailCopy"]);
                        string message = (string)args.Params["message"];
                        string messageSubject = (string)args.Params["subject"];
                        List<string> recipients = (List<string>)args.Params["recipients"];
                        return Network.SendMessage(recipients, messageSubject, message, getMailCopy);
                    }
                    #endregion
                }
            }
            #endregion

            #region from PublishToFbForm
            else if (this.PublishToFbForm != null && subject.GetType().Equals(this.PublishToFbForm.GetType()))
            {
                if (this.SocialNetworkMap.ContainsKey("fb"))
                {
                    FacebookNetwork Network = (FacebookNetwork)this.SocialNetworkMap["fb"];
                    //UPDATE ContactList (Interactionform)
                    if (args.EventType.Equals("UpdateAddressbook"))
                    {
                        PublishToFbForm.SetAddressbook(Network.GetContactListWithoutWebRequest(), Network.GetConnectedUser());
                    }
                        //PUBLISH TO FACEBOOK
                    else if (args.EventType.Equals("PublishToFacebook"))
                    {
                        List<string> userid = (List<string>)args.Params["uniqueIDs"];
                        GraphPublish type = (GraphPublish)args.Params["type"];
                        NameValueCollection param = (NameValueCollection)args.Params["parameter"];

                        return Network.Publish(userid, type, param);
                    }
                    
                    //UPDATE SOME DATA (FACEBOOK PUBLISH)
                    else if (args.EventType.Equals("GetAlbums"))
                    {
                        FacebookAccount user = (FacebookAccount)Network.GetConnectedUser();
                        if (user != null && user.UserID != "0")
                        {
                            UpdateAlbumsFromWebDelegate s = new UpdateAlbumsFromWebDelegate(Network.UpdatePhotoAlbumsFromWeb);
                            s.BeginInvoke(user.UserID, null, null);
                        }
                    }
                }
                
            }
            #endregion

            #region from UserMerge
            else if (subject.GetType().Equals(typeof(UserMergeForm)))
            {
                if (args.EventType.Equals("fbUpdateContactList"))
                {
                    // Passing true selects a different overload of the Facebook contact list call
                    // from the one used for LinkedIn and Twitter.
                    List<Account> accounts =((FacebookNetwork)this.SocialNetworkMap["fb"]).GetContactListWithoutWebRequest(true);
                    this.UserMergeFormInstance.SetDataSourceMergeUser(accounts);
                }
                else if (args.EventType.Equals("liUpdateContactList"))
                {
                    List<Account> accounts = ((LinkedInNetwork)this.SocialNetworkMap["li"]).GetContactListWithoutWebRequest();                  
                    this.UserMergeFormInstance.SetDataSourceMergeUser(accounts);
                }
                else if (args.EventType.Equals("twUpdateContactList"))
                {
                    List<Account> accounts = ((TwitterNetwork)this.SocialNetworkMap["tw"]).GetContactListWithoutWebRequest();
                    this.UserMergeFormInstance.SetDataSourceMergeUser(accounts);
                }
                else if (args.EventType.Equals("Search"))
                {
                    List<Account> accounts = ((FacebookNetwork)this.SocialNetworkMap["fb"]).Search((List<string>)args.Params["keywords"]);
                    this.UserMergeFormInstance.SetDataSourceMergeUser(accounts);
                }
                else if (args.EventType.Equals("GetFilteredAccounts"))
                {
                    string snKey = (string)args.Params["snKey"];
                    FolderContactItem fci = (FolderContactItem)args.Params["contact"];
                    List<Account> accounts = GetFilteredContacts(fci,snKey);
                    this.UserMergeFormInstance.SetDataSourceMergeUser(accounts);
                }
                else if (args.EventType.Equals("FreeSnAccount"))
                {
                    DetachGartarelContact((string)args.Params["snKey"], (string)args.Params["userId"]);
                }
                else if (args.EventType.Equals("SetGartarelId"))
                {
                    SetGartarelId((string)args.Params["snKey"], (string)args.Params["Account"], (string)args.Params["Contact"]);
                }
            }
            #endregion

            #region from Interaction Form Twitter
            else if (this.DirectMessageFormTw != null && subject.GetType().Equals(this.DirectMessageFormTw.GetType()))
            {
                if (this.SocialNetworkMap.ContainsKey("tw"))
                {
                    TwitterNetwork Network = (TwitterNetwork)this.SocialNetworkMap["tw"];
                    //get contactlist
                    //UPDATE ContactList (Interactionform)
                    if (args.EventType.Equals("UpdateAddressbook"))
                    {
                        DirectMessageFormTw.SetAddressbook(Network.GetContactListWithoutWebRequest(), Network.GetConnectedUser());
                    }
                    #region handle user actions
                    //Direct Message
                    else if (args.EventType.Equals("DirectMessage"))
                    {
                        string message = (string)args.Params["message"];
                        List<string> recipients = (List<string>)args.Params["recipients"];
                        return Network.DirectMessage(recipients, message);
                    }
                    #endregion
                }
            }
            #endregion
            return true;
        }
        #endregion


        #region GenerateTitle
        /// <summary>
        /// Collects the accounts of the connected networks matching the given user ids
        /// </summary>
        /// <param name="ids">user ids</param>
        /// <returns>contact with the matching accounts, or null if none was found</returns>
        public Contact GetUserInfo(List<string> ids)
        {
            Contact c = new Contact();

            //get facebook infos
            if (this.connectedList["fb"])
            {
                foreach(Account account in this.SocialNetworkMap["fb"].GetContactListWithoutWebRequest())
                {
                    if (ids.Contains(account.UserID))
                    {
                        // An account matching an id in both networks is added through
                        // AddOrReplaceAccount, so the LinkedIn pass can override what the Facebook
                        // pass set.
                        c.AddOrReplaceAccount(account);
                    }
                }
            }//end: get facebook infos
            //get linkedin infos
            if (this.connectedList["li"])
            {
                foreach(Account account in this.SocialNetworkMap["li"].GetContactListWithoutWebRequest())
                {
                    if (ids.Contains(account.UserID))
                    {
                        c.AddOrReplaceAccount(account);
                    }
                }
            }//end: get linkedin infos

            // Returns null, not an empty contact, when no id matched.
            return c.Accounts.Count > 0 ?  c : null;
        }

        #endregion

        #region psyncronization
        /// <summary>
        /// Removes the gartarel link from the social network account with the given id
        /// </summary>
        /// <param name="snKey">social network key</param>
        /// <param name="AccId">account id</param>
        public void DetachGartarelContact(string snKey, string AccId)
        {
            List<Account> account = this.SocialNetworkMap[snKey].GetContactListWithoutWebRequest();

            // Only the first account with this id is unlinked; an unknown id changes nothing.
            foreach (Account acc in account)
            {
                if (acc.UserID == AccId)
                {
                    acc.GartarelID = null;
                    acc.Connected = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Syncronizes Gartarel contacts with already loaded social network accounts.
        /// Using this method, we solve the problem to show gartarel contacts as connected even if theri sn account 
        /// hasn't been loaded yet.
        /// </summary>
        /// <param name="snKey">social network key</param>
        /// <param name="accounts">accounts list</param>
        /// Adding this functionality improves the load time of accouns and the frustration of the user.
        public void SyncGartarelContacts(string snKey,List<Account> accounts)
        {
            // Only "fb", "li" and "tw" are handled. Any other key, or a null list, changes nothing
            // and leaves pimeroSyncList unset.
            if (accounts != null && snKey == "fb")
            {
                foreach (FolderContactItem gartarelContact in PimeroContacts)
                {
                    if (!String.IsNullOrEmpty(gartarelContact.FacebookId))
                    {
                        // There is no break, so every account with the same user id is linked to
                        // this contact. If two contacts share an id, the later contact's OID wins.
                        foreach (var account in accounts)
                        {
                            if (account.UserID == gartarelContact.FacebookId)
                            {
                                account.GartarelID = gartarelContact.OID.ToString();
                                account.Connected = true;
                            }
                        }
                    }
                }

                // The network is marked as synced only after all contacts have been matched.
                pimeroSyncList["fb"] = true;
            }
            else if (accounts != null && snKey == "li")
            {
                foreach (FolderContactItem gartarelContact in PimeroContacts)
                {
                    if (!String.IsNullOrEmpty(gartarelContact.LinkedinId))
                    {
                        foreach (var account in accounts)
                        {
                            if (account.UserID == gartarelContact.LinkedinId)
                            {
                                account.GartarelID = gartarelContact.OID.ToString();
                                account.Connected = true;
                            }
                        }
                    }
                }

                pimeroSyncList["li"] = true;
            }
            else if (accounts != null && snKey == "tw")
            {
                foreach (FolderContactItem gartarelContact in PimeroContacts)
                {
                    if (!String.IsNullOrEmpty(gartarelContact.TwitterId))
                    {
                        foreach (var account in accounts)
                        {
                            if (account.UserID == gartarelContact.TwitterId)
                            {
                                account.GartarelID = gartarelContact.OID.ToString();
                                account.Connected = true;
                            }
                        }
                    }
                }

                pimeroSyncList["tw"] = true;
            }
        }

        /// <summary>
        /// Set the gartarel Id to the social network account from user id
        /// </summary>
        /// <param name="snKey"></param>
        /// <param name="snUserId"></param>
        /// <param name="GartarelId"></param>
        public void SetGartarelId(string snKey, string snUserId,string GartarelId)
        {
            // Any failure, such as an unknown snKey or an account GetUser could not resolve, is
            // logged and then ignored, leaving no partial change.
            try
            {   
                //Get account from social network
                Account account = this.SocialNetworkMap[snKey].GetUser(snUserId);
                // Connected and GartarelID are set together, so an account is never linked without
                // being flagged as connected.
                account.Connected = true;
                account.GartarelID = GartarelId;
            }
            catch(Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace,"SetGartarelId()");
            }
            
        }

        /// <summary>
        /// Remouve the gartarel Id to the social network account from user id
        /// </summary>
        /// <param name="snKey"></param>
        /// <param name="snUserId"></param>
        public void RemoveGartarelId(string snKey, string snUserId)
        {
            try
            {
                //Get account from social network
                Account account = this.SocialNetworkMap[snKey].GetUser(snUserId);
                // Reverses SetGartarelId, again setting both fields together.
                account.Connected = false;
                account.GartarelID = null;    
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace,"RemoveGartarelId()");
            }

        }

        #endregion

    }
}
