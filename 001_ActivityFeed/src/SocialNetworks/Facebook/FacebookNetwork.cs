/*
 * Connects the application to Facebook through a GraphAPI object and keeps the fetched contacts,
 * feed activities, albums, groups and message threads in memory, so later calls can serve them
 * without new web requests. Connect reads an access token from a file under the data path or asks
 * the user for one, and checks a stored token before using it. Contacts come from
 * GetContactListUpdates, and GetActivities assigns feed items to the matching account in
 * AccountList. Items whose author is not a known contact go to the Pages pseudo account. The
 * mailbox is filled by FQL queries over folders 0, 1 and 4, and album, group and connection
 * updates reach registered observers through Notify.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ActivityFeed.Base.Observer;
using System.Collections.Specialized;
using System.Xml;
using ActivityFeed.SocialNetworks.Facebook.Connection;
using System.Web;

namespace ActivityFeed.SocialNetworks.Facebook
{
    public class FacebookNetwork : Base.SocialNetwork, Base.Observer.IObservable
    {
        #region ..::: PRIVATE :::..

        /// <summary>
        /// Guard flag for UpdateMailbox: while it is true, a second call returns false at once
        /// instead of running another full mailbox refresh.
        /// </summary>
        private bool updatingMailbox { get; set; }
        private GraphAPI graphAPI { get; set; }
        /// <summary>
        /// Pseudo account with id "0" that GetContactListUpdates adds to AccountList. It collects
        /// feed items whose author is not a known contact, and GetActivitiesWithoutWebRequest
        /// handles it apart from the real contacts.
        /// </summary>
        private FacebookAccount Pages { get; set; }
        /// <summary>
        /// Cache of message authors who are not in the contact list. CreateFacebookMessagesFromXML
        /// searches it first and adds each author it fetches from GraphAPI.GetUserInfo, so an
        /// author is looked up over the network only until one fetch succeeds.
        /// </summary>
        private List<Base.Account> MessageCommunciationAccounts { get; set; }
        /// <summary>
        /// Receivers of every event sent through Notify, in the order they were added.
        /// </summary>
        private List<Base.Observer.IObserver> ObserverList { get; set; }
        /// <summary>
        /// Day range that the parameterless GetActivities passes to GraphAPI.GetHome.
        /// </summary>
        private int MaxDays { get { return 364; } }

        #endregion

        /// <summary>
        /// Message folders and their threads. CreateFacebookMessageThreatsFromXML rebuilds the
        /// thread lists, and UpdateAllMessagesOfAThreadInAFolder fills in each thread's messages.
        /// </summary>
        public FacebookMailbox Mailbox;

        #region ..::: PUBLIC :::..

        /// <summary>
        /// Constructor of facebook network
        /// </summary>
        public FacebookNetwork()
        {
            DEBUG = false;
            ObserverList = new List<Base.Observer.IObserver>();
            // Host of the Facebook API address. Every network method passes it to
            // TestInternetConnection before making web calls, and returns false or null when that
            // test fails.
            ConnectionTestPath = Base.Tools.HostOf(Base.Tools.FacebookApiAddress);
            Mailbox = new FacebookMailbox();

            cookieName = "cookieFb";
            MessageCommunciationAccounts = new List<Base.Account>();
            ObserverList = new List<Base.Observer.IObserver>();
            updatingMailbox = false;
            // The id "0" keeps this account out of UpdatePhotoAlbumsFromWeb and
            // UpdateGroupsFromWeb, which skip that id.
            Pages = new FacebookAccount("0", "Facebook", "Pages");
            Pages.SnIndicator = ActivityFeed.Properties.Resources.indicator_fb_pages_16;
            Pages.SocialNetwork = "fb";

            // File that holds the access token as its first line. GetAccessToken reads it, and
            // both GetAccessToken and StoreSession write it.
            cookiePathAndFileName = string.Format("{0}\\{1}", Base.Tools.DataPath, cookieName);


            // An existing token file only skips the login prompt here; whether the token still
            // works is checked later in GetAccessToken through CheckConnection.
            if (Base.UserOptions.STOREFACEBOOKSESSION && File.Exists(cookiePathAndFileName))
            {
                
                LoginRequired = false;
            }
            else
            {
                LoginRequired = true;
            }

            if (DEBUG)
            {
                Base.Logger.InfoInstance.WriteLog("Facebook Constructor:", "LoginRequired=" + LoginRequired.ToString());

            }
            // Created last; until this line runs, Connect and the other methods have no GraphAPI
            // to call.
            graphAPI = new GraphAPI();
        }


        #region ..:: Account Functions ::..

        /// <summary>
        /// Tries to connect to facebook by reading an stored access token
        /// </summary>
        /// <returns></returns>
        public override bool Connect()
        {            
            if(DEBUG)
            Base.Logger.InfoInstance.WriteLog("[START] Connect(fb) ");
            // The reachability test runs first, so an offline start returns false without touching
            // the token file.
            if (TestInternetConnection(ConnectionTestPath, ActivityFeed.Base.UserOptions.NETWORKTIMEOUT, "fb.connect"))
            {
                // On success graphAPI holds a working token and CurrentUser; on failure
                // GetAccessToken has already logged out.
                Connected = GetAccessToken();
                if (Connected)
                {
                    // A user id not yet in FACEBOOKUSER is treated as a first login. The code
                    // requests extended permissions, records the id, and deletes both token files
                    // so the next Connect has to fetch a new token. On that recursive call the id
                    // is found in FACEBOOKUSER, so the else branch runs and FIRSTRUN is cleared.
                    if (!Base.UserOptions.FACEBOOKUSER.Contains(graphAPI.CurrentUser.UserID) && graphAPI.CurrentUser.UserID != null)
                    {
                        GraphAPI.RequestAllExtendedPermissions();
                        Base.UserOptions.FACEBOOKUSER.Add(graphAPI.CurrentUser.UserID);                        
                        File.Delete(string.Format("{0}\\{1}", Base.Tools.DataPath, cookieName));
                        File.Delete(string.Format("{0}\\{1}", Base.Tools.DataPath, "access_token"));
                        
                        Connected = false;
                        LoginRequired = true;
                        Connect();
                        
                    }
                    else
                    {
                        Base.UserOptions.FIRSTRUN = false;
                    }
                    // Read after any recursive Connect, so it reflects the user of the newest
                    // token.
                    ConnectedUserID = graphAPI.CurrentUser.UserID;
                    if (DEBUG)
                    Base.Logger.InfoInstance.WriteLog("[END] Connect(fb) [Success]");
                    // Returns the connection state, which the recursive Connect above may have
                    // changed.
                    return Connected;
                }
                else
                {
                    if (DEBUG)
                        Base.Logger.InfoInstance.WriteLog("[END] Connect(fb) [Failure]");

                    return false;
                }
            }
            else
            {
                if (DEBUG)
                    Base.Logger.InfoInstance.WriteLog("[END] Connect(fb) [Failure]");

                return false;
            }

        }

        /// <summary>
        /// deletes the session, lists and variables
        /// </summary>
        public override void Logout()
        {
            // File.Delete does not throw when the file is missing, so Logout also works when no
            // token was ever stored.
            File.Delete(cookiePathAndFileName);
            Connected = false;
            LoginRequired = true;

            // remove cookies            
            String cookiePath =Environment.GetFolderPath(System.Environment.SpecialFolder.Cookies);
            // Deletes every file in the system cookie folder and its subfolders whose path
            // contains "facebook", so the browser login used by the auth window does not sign the
            // same user in again.
            // Mono on Linux has no cookie folder (the path is empty): there is nothing to delete.
            string[] fileNames = string.IsNullOrEmpty(cookiePath) ? new string[0] : Directory.GetFiles(cookiePath, "*facebook*", SearchOption.AllDirectories);
            foreach (var fileName in fileNames)
            {
                // Directory.GetFiles matches the pattern without regard to case on Windows, but
                // this Contains check is case-sensitive. Only paths that contain lowercase
                // "facebook" are deleted.
                if (fileName.Contains("facebook"))
                {
                    File.Delete(fileName);
                }
            }

            // Resets the in-memory state. A fresh GraphAPI drops the old token and CurrentUser.
            // The Pages account object is kept, but its activities are emptied, and
            // GetContactListUpdates can add it again later.
            AccountList = new List<Base.Account>();
            graphAPI.AccessToken = null;
            graphAPI = new GraphAPI();
            Pages.ActivityList = new List<Base.ListItem>();
            this.ConnectedUserID = "";
            new authWindow(true);
        }

        /// <summary>
        /// Writes the session to a file
        /// </summary>
        public override void StoreSession()
        {
            // Writes only when a path and a non-empty token exist and no login is pending.
            // StreamWriter replaces any earlier file content.
            if (!string.IsNullOrEmpty(cookiePathAndFileName) && !string.IsNullOrEmpty(graphAPI.AccessToken) && !LoginRequired)
            {
                TextWriter tex = new StreamWriter(cookiePathAndFileName);
                tex.WriteLine(graphAPI.AccessToken);
                tex.Close();
            }
        }

        /// <summary>
        /// Gets the access token from file or from user and checks if it works
        /// deletes the lists and cookies, when the connection is invalid.
        /// </summary>
        /// <returns></returns>
        private bool GetAccessToken()
        {
            try
            {
                // Stored-token path: the first line is taken as the token and validated online. A
                // rejected token causes a Logout, which deletes the file, so the next Connect asks
                // the user again.
                if (File.Exists(cookiePathAndFileName))
                {
                    TextReader teX;
                    teX = new StreamReader(cookiePathAndFileName);
                    string fileContent = teX.ReadLine();
                    graphAPI.AccessToken = fileContent;
                    teX.Close();
                    if (graphAPI.CheckConnection())
                    {
                        return true;
                    }
                    else
                    {
                        LoginRequired = true;
                        Logout();
                        return false;
                    }
                }
                else
                {
                    //get accesstoken from user
                    graphAPI.Connect();
                    // An empty token after the interactive step means the user did not log in;
                    // Logout clears any partial state.
                    if (string.IsNullOrEmpty(graphAPI.AccessToken))
                    {
                        LoginRequired = true;
                        Logout();
                        return false;
                    }
                    else
                    {
                            // The new token is written regardless of STOREFACEBOOKSESSION. The
                            // constructor still sets LoginRequired on the next start when that
                            // option is off.
                            TextWriter tex = new StreamWriter(cookiePathAndFileName);
                            tex.WriteLine(graphAPI.AccessToken);
                            tex.Close();
                            return true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, whether reading the file, the network check or the interactive
                // login, ends the same way as a rejected token: it is logged, a login is required
                // and the session is logged out.
                Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace, "FacebookNetwork.GetAccessToken()");
                LoginRequired = true;
                Logout();
                return false;
            }
        }

        #endregion

        #region ..:: Get activities and updates ::..

        /// <summary>
        /// gets the list of contacts without updating them
        /// </summary>
        /// <returns></returns>
        public override List<ActivityFeed.Base.Account> GetContactListWithoutWebRequest()
        {
            // Returns null rather than an empty list when no contacts are loaded, so callers must
            // check for null.
            if (this.AccountList.Count == 0)
            {
                return null;
            }            
            return this.AccountList;
        }

        /// <summary>
        /// gets the list of contacts without updating them, opts if the connected user or the page should be displayed
        /// </summary>
        /// <param name="withoutPages"></param>
        /// <returns></returns>
        public List<ActivityFeed.Base.Account> GetContactListWithoutWebRequest(bool withoutPages, bool withoutConnectedUser)
        {
            if (this.AccountList.Count == 0)
            {
                return null;
            }
            else
            {
                // Works on a copy, so removing Pages or the connected user never changes
                // AccountList itself.
                List<ActivityFeed.Base.Account> accounts = new List<ActivityFeed.Base.Account>();
                accounts.AddRange(this.AccountList);
                if (withoutPages)
                {
                    // List.Remove compares with Equals and removes only the first match; nothing
                    // is removed when Pages is not in the list.
                    accounts.Remove(Pages);
                }
                if (withoutConnectedUser)
                {
                    // The connected user is removed only if an object equal to
                    // graphAPI.CurrentUser is in the list.
                    accounts.Remove(graphAPI.CurrentUser);
                }
                return accounts;
            }
        }

        /// <summary>
        /// gets the list of contacts without updating them
        /// </summary>
        /// <returns></returns>
        public List<ActivityFeed.Base.Account> GetContactListWithoutWebRequest(bool withoutPages)
        {
            return GetContactListWithoutWebRequest(withoutPages, false);
        }

        /// <summary>
        /// to get the new and the updated contacts
        /// </summary>
        /// <returns></returns>
        public override List<ActivityFeed.Base.Account> GetContactListUpdates()
        {
            if (DEBUG)
            Base.Logger.InfoInstance.WriteLog("[START] GetContactListUpdates(fb)");
            if (TestInternetConnection(ConnectionTestPath, ActivityFeed.Base.UserOptions.NETWORKTIMEOUT, "fb.GetContactListUpdates"))
            {
                List<ActivityFeed.Base.Account> accounts;
                List<ActivityFeed.Base.Account> returnAccounts = new List<Base.Account>();
                // Returns only accounts that are new to AccountList. Accounts already present are
                // left untouched rather than refreshed. Example: AccountList holds A and the fetch
                // returns A and B; B is added and returned. Pages is appended on every call but is
                // added only the first time, because id "0" is found after that.
                accounts = graphAPI.GetContactList();
                accounts.Add(Pages);
                foreach (var acc in accounts)
                {
                    if (GetUserFromContactList(acc.UserID) == null)
                    {
                        // The cast expects every account from GraphAPI.GetContactList to be a
                        // FacebookAccount.
                        FacebookAccount faAcc = (FacebookAccount)acc;
                        if (faAcc != null && faAcc != new FacebookAccount())
                        {
                            // Skips an account flagged IsMe that has no UserID; every other
                            // account passes.
                            if (!faAcc.IsMe || !string.IsNullOrEmpty(faAcc.UserID))
                            {
                                this.AccountList.Add(faAcc);
                                returnAccounts.Add(faAcc);
                            }
                        }                        
                    }
                }
                if (DEBUG)
                Base.Logger.InfoInstance.WriteLog("[END] GetContactListUpdates(fb)");
                return returnAccounts;
            }
            else{
                if (DEBUG)
                Base.Logger.InfoInstance.WriteLog("[END] GetContactListUpdates(fb)");
                // Null, not an empty list, signals that the connection test failed.
                return null;
            }
        }

        /// <summary>
        /// getActivities from web
        /// </summary>
        /// <returns></returns>
        public override List<ActivityFeed.Base.ListItem> GetActivities(int relatedDays)
        {
            
            if(DEBUG)
            Base.Logger.InfoInstance.WriteLog("[START] GetActivities(fb)");
            // A null result from GetHome makes the whole method return null, and no account lists
            // are changed.
            List<Base.ListItem> list = graphAPI.GetHome(relatedDays);
            if (list != null)
            {
                // Page comments were hidden on an earlier run and are now wanted. Clearing the
                // page items lets this run add them again with their comments, and the flag is
                // reset.
                if (ActivityFeed.Base.UserOptions.PAGECOMMENTSWHEREHIDDEN && !ActivityFeed.Base.UserOptions.HIDEPAGECOMMENTS)
                {
                    Base.UserOptions.PAGECOMMENTSWHEREHIDDEN = false;
                    Pages.ActivityList.Clear();
                }
                //sortieren der einträge
                foreach (FacebookItem item in list)
                {                                        
                    // Items are matched to contacts by author UserID. An equal item already in the
                    // account's list is replaced by the new copy, so refreshed comments and likes
                    // win over the cached ones.
                    FacebookAccount actor= GetUserFromContactList(item.UserID);
                    if (actor != null)
                    {
                        if (actor.ActivityList.Contains(item))
                        {
                            actor.ActivityList.Remove(item);
                        }

                        item.UserPicture = actor.PictureURL;
                        item.UserPicture = actor.PictureURL;
                        item.UserLink = actor.ProfileUrl;
                        actor.ActivityList.Add(item);
                    }
                    else 
                            if(Base.UserOptions.SHOWPAGEACTIVITIES)
                        {
                            if (Pages.ActivityList.Contains(item))
                            {
                                Pages.ActivityList.Remove(item);
                            }                                                        
                            // Page items get a picture path built from the author id with the
                            // "fbuser_" prefix, because no contact account supplies one.
                            item.UserPicture = GraphAPI.GetPicturePath(item.UserID, "fbuser_");
                            item.ItemIsFromPage = true;
                            Pages.ActivityList.Add(item);
                        }
                }
                // With page comments hidden, every page item loses its comments and sorts by its
                // own time. The flag remembers this, so a later run can restore the comments.
                if (ActivityFeed.Base.UserOptions.HIDEPAGECOMMENTS)
                {
                    foreach (var item in Pages.ActivityList)
                    {
                        item.Comments.Clear();
                        item.SortOrder = item.Timestamp;
                    }                    
                    Base.UserOptions.PAGECOMMENTSWHEREHIDDEN = true ;
                }
                List<ActivityFeed.Base.ListItem> returnlist = new List<Base.ListItem>();
                // The merged list is built from the cached account lists, so it also contains
                // items from earlier calls that are still within MAXACTIVITYDAYS.
                returnlist = GetActivitiesWithoutWebRequest();                
                if (DEBUG)
                Base.Logger.InfoInstance.WriteLog("[END] GetActivities(fb) ");
                returnlist.Sort();                
                // Comments are reloaded for the first MAXACTIVITYSFORALLCOMMENTS items that have
                // comments. Each item without comments extends the loop by one, capped at the list
                // length so the index stays in range. Example: limit 2, comment counts [0,3,0,1].
                // Index 0 raises count to 3, index 1 is reloaded, index 2 raises count to 4, and
                // index 3 is reloaded.
                int count = (returnlist.Count < Base.UserOptions.MAXACTIVITYSFORALLCOMMENTS) ? returnlist.Count : Base.UserOptions.MAXACTIVITYSFORALLCOMMENTS;
                for (int i = 0; i < count; i++)
                {
                    if (returnlist[i].Comments.Count > 0)
                    {
                        returnlist[i].Comments.Clear();
                        // The comment list is replaced with the full set from the web, because the
                        // feed copy may hold only some of the comments.
                        returnlist[i].Comments.AddRange(graphAPI.GetComments(returnlist[i].ItemId));
                        returnlist[i].Comments.Sort();
                        if (returnlist[i].Comments.Count > 0)
                        {
                            // The item moves up to the time of its first comment after sorting,
                            // but only when that time is later and both SHOWCOMMENTS and
                            // SORTACTIVITIESBYLATESTCOMMENT are on.
                            if (returnlist[i].SortOrder < returnlist[i].Comments[0].Timestamp && Base.UserOptions.SHOWCOMMENTS && Base.UserOptions.SORTACTIVITIESBYLATESTCOMMENT)
                            {
                                returnlist[i].SortOrder = returnlist[i].Comments[0].Timestamp;
                            }
                        }
                    }
                    else
                    {
                        count++;
                        count = (returnlist.Count < count) ? returnlist.Count : count;
                    }
                }
                return returnlist;
            }
            return null;
        }

        public override List<ActivityFeed.Base.ListItem> GetActivities()
        {
            return GetActivities(MaxDays);
        }

        /// <summary>
        /// Gets the Lists of Activities without a new webrequest
        /// </summary>
        /// <returns></returns>
        public override List<ActivityFeed.Base.ListItem> GetActivitiesWithoutWebRequest()
        {
            List<ActivityFeed.Base.ListItem> returnlist = new List<ActivityFeed.Base.ListItem>();
            // The loop casts every account to FacebookAccount, and skips Pages here so that page
            // items are handled only by the SHOWPAGEACTIVITIES block below.
            foreach (FacebookAccount account in AccountList)
            {
                if (!account.Equals(Pages))
                {
                    foreach (FacebookItem item in account.ActivityList)
                    {
                        // Own items ignore MAXACTIVITYDAYS. Hide drops them, ShowWhenActive keeps
                        // only items that have comments, and AlwaysShow keeps all of them.
                        if (item.UserID == graphAPI.CurrentUser.UserID)
                        {
                            if (Base.UserOptions.SHOWOWNACTIVITIES != Base.UserOptions.SHOWOWNACTIVITIESOPTIONS.Hide)
                            {
                                if (Base.UserOptions.SHOWOWNACTIVITIES == Base.UserOptions.SHOWOWNACTIVITIESOPTIONS.ShowWhenActive)
                                {
                                    if (item.Comments.Count > 0)
                                    {
                                        returnlist.Add(item);
                                    }
                                }
                                else if (Base.UserOptions.SHOWOWNACTIVITIES == Base.UserOptions.SHOWOWNACTIVITIESOPTIONS.AlwaysShow)
                                {
                                    returnlist.Add(item);
                                }
                            }
                        }
                        else
                        {
                            DateTime date = item.Timestamp;
                            // Keeps items whose date plus MAXACTIVITYDAYS reaches today's
                            // midnight. With 7 days, an item from 7 days ago at 10:00 is kept,
                            // because it maps to today at 10:00. An item from 8 days ago at 23:00
                            // is dropped, because it maps to yesterday.
                            if (date.AddDays(Base.UserOptions.MAXACTIVITYDAYS) >= DateTime.Today)
                            {
                                returnlist.Add(item);
                            }
                        }
                    }
                }

            }
            if (ActivityFeed.Base.UserOptions.SHOWPAGEACTIVITIES)
            {
                foreach (var item in Pages.ActivityList)
                {
                    if (item.Timestamp.AddDays(Base.UserOptions.MAXACTIVITYDAYS) >= DateTime.Today)
                    {
                        if (Base.UserOptions.HIDEPAGECOMMENTS)
                        {
                            // Page items sort by their own time while comments are hidden, so a
                            // SortOrder set from earlier comments does not linger.
                            item.SortOrder = item.Timestamp;
                        }
                        returnlist.Add(item);
                    }
                }
            }

            // The list is sorted and cut only when it exceeds MAXACTIVITIES; shorter lists come
            // back in collection order.
            if (returnlist.Count > Base.UserOptions.MAXACTIVITIES)
            {
                returnlist.Sort();
                returnlist = returnlist.GetRange(0, Base.UserOptions.MAXACTIVITIES);
            }

            return returnlist;
        }

        /// <summary>
        /// Gets the activites from a specific user
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public override List<ActivityFeed.Base.ListItem> GetActivitiesFromUser(string userid)
        {
            FacebookAccount user = GetUserFromContactList(userid);
            // Returns the account's own list rather than a copy, so changes made by the caller
            // also change the cached activities.
            return user.ActivityList;
        }

        /// <summary>
        /// Converts the linebreaks into xhtml conform linebreaks and gets rid of impermissible characters
        /// </summary>
        /// <param name="xml">string to convert</param>
        /// <returns>converted string</returns>
        private string TextToHtmlParser(string xml)
        {
            // "\r\n" is replaced before "\n". The other order would turn "a\r\nb" into "a\r<br
            // />b" and leave a stray carriage return.
            xml = xml.Replace("\r\n", "<br />");
            xml = xml.Replace("\n", "<br />");
            return xml;
        }
        #endregion

        #region ..::Mailbox::..
        /// <summary>
        /// Gets a MailboxCount
        /// </summary>
        /// <returns></returns>
        public int GetNewMessagesCount()
        {
            string query = "";
            string response = "";
            int count = 0;
            // The folder id visits 0, 1 and 4: after 1 it jumps to 4, and the increment to 5 ends
            // the loop. These are the same folders that GetAllThreads queries.
            for (int folderId = 0; folderId < 5; )
            {
                query = "select unread_count from mailbox_folder where folder_id=" + folderId;
                try
                {
                    response = graphAPI.Fql(query, ActivityFeed.SocialNetworks.Facebook.Connection.GraphAPI.ResponseType.Xml);
                    // A folder whose query or parsing fails is logged and adds nothing, so the
                    // result is the sum of the folders that succeeded.
                    count += int.Parse(Base.Tools.GetOneNodeFromXML(response, "unread_count"));
                }
                catch (Exception ex)
                {
                    Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                }
                if (folderId == 1) { folderId = 4; } else { folderId++; }
            }
            return count;
        }

        /// <summary>
        /// gets a Mailbox
        /// </summary>
        /// <returns></returns>
        public bool UpdateMailbox()
        {
            bool returner = false;
            if (!updatingMailbox)
            {
                // The thread lists are rebuilt first, and then messages are loaded for every
                // thread. The return value reflects only whether the thread query succeeded.
                updatingMailbox = true;
                returner = GetAllThreads();
                foreach (var folder in Mailbox.Folders.Values)
                {
                    try
                    {
                        foreach (FacebookMessageThread thread in folder.Threads)
                        {
                            UpdateAllMessagesOfAThreadInAFolder(folder.FolderId, thread.ThreadId, false);
                        }
                    }
                    catch { }
                }
                updatingMailbox = false;
            }
            return returner;
        }

        /// <summary>
        /// Retrieves all Messagethreats in the inbox
        /// </summary>
        /// <returns>true if successfull </returns>
        private bool GetAllThreads()
        {
            string query = "";
            string response = "";
            // Asks for threads in folders 0, 1 and 4 only. CreateFacebookMessageThreatsFromXML
            // files those ids into Inbox, Outbox and Updates.
            query = "SELECT folder_id,thread_id,subject,recipients,updated_time,message_count,object_id,unread FROM thread WHERE folder_id IN(0,1,4) ORDER BY folder_id";
            try
            {
                response = graphAPI.Fql(query, ActivityFeed.SocialNetworks.Facebook.Connection.GraphAPI.ResponseType.Xml);
                CreateFacebookMessageThreatsFromXML(response);
            }
            catch (Exception ex)
            {
                Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// creates Inbox Threats from FQL-result in Xml
        /// </summary>
        /// <param name="xml">the input-xml file</param>
        private void CreateFacebookMessageThreatsFromXML(string xml)
        {
            // Responses without an XML declaration are ignored, and the mailbox keeps its previous
            // threads.
            if (xml.Contains("<?xml"))
            {
                FacebookMessageThread newThread;
                XmlDocument xml_doc = new XmlDocument();
                xml_doc.LoadXml(xml);
                XmlNodeList nodeList = xml_doc.GetElementsByTagName("thread");
                // The shared static lockvar is held while the folder lists are changed, and the
                // finally block releases it even when parsing throws.
                System.Threading.Monitor.Enter(lockvar);
                try
                {
                foreach (XmlNode thread in nodeList)
                {
                    newThread = new FacebookMessageThread();
                    foreach (XmlNode node in thread.ChildNodes)
                    {
                        if (node.Name == "folder_id")
                        {
                            newThread.FolderId = long.Parse(node.InnerText);
                        }
                        else if (node.Name == "thread_id")
                        {
                            newThread.ThreadId = long.Parse(node.InnerText);
                        }
                        else if (node.Name == "subject")
                        {
                            newThread.Subject = node.InnerText;
                        }
                        else if (node.Name == "updated_time")
                        {
                            // updated_time holds seconds since 1970-01-01; for example, 86400
                            // gives 1970-01-02 00:00.
                            DateTime dtSepc = new DateTime(1970, 1, 1);
                            newThread.UpdatedTime = dtSepc.AddSeconds(long.Parse(node.InnerText));
                        }
                        else if (node.Name == "message_count")
                        {
                            newThread.MessageCount = int.Parse(node.InnerText);
                        }
                        else if (node.Name == "snippet")
                        {
                            newThread.Snippet = node.InnerText;
                        }
                        else if (node.Name == "snippet_author")
                        {
                            newThread.SnippetAuthor = long.Parse(node.InnerText);
                        }
                        else if (node.Name == "object_id")
                        {
                            newThread.ObjectId = long.Parse(node.InnerText);
                        }
                        else if (node.Name == "unread")
                        {
                            // Only the text "1" marks a thread unread; any other value marks it
                            // read.
                            newThread.Unread = (node.InnerText == "1") ? true : false;
                        }
                        else if (node.Name == "recipients")
                        {
                            foreach (XmlNode n in node.ChildNodes)
                            {
                                newThread.Recipients.Add(long.Parse(n.InnerText));
                            }
                        }

                    }
                    if (string.IsNullOrEmpty(newThread.Subject))
                    {
                        newThread.Subject = ActivityFeed.Resources.Strings.MESSAGES_NOSUBJECT;
                    }
                    // Contains and Remove rely on the thread's Equals, so a thread fetched again
                    // replaces the earlier copy instead of appearing twice. Threads from other
                    // folder ids are not stored.
                    if (newThread.FolderId.Equals(0))
                    {
                        if (Mailbox.Inbox().Threads.Contains(newThread))
                        {
                            Mailbox.Inbox().Threads.Remove(newThread);
                        }
                        Mailbox.Inbox().Threads.Add(newThread);
                    }
                    else if (newThread.FolderId.Equals(1))
                    {
                        if (Mailbox.Outbox().Threads.Contains(newThread))
                        {
                            Mailbox.Outbox().Threads.Remove(newThread);
                        }
                        Mailbox.Outbox().Threads.Add(newThread);
                    }
                    else if (newThread.FolderId.Equals(4))
                    {
                        if (Mailbox.Updates().Threads.Contains(newThread))
                        {
                            Mailbox.Updates().Threads.Remove(newThread);
                        }
                        Mailbox.Updates().Threads.Add(newThread);
                    }

                }
                }
                finally
                {
                    System.Threading.Monitor.Exit(lockvar);
                }
                // Sorting runs after the lock is released.
                Mailbox.SortThreads();
            }
        }

        /// <summary>
        /// retrieves all messages for a specific thread and then adds it to the thread and its folder
        /// </summary>
        /// <param name="folderId">the id of the folder the thread is in</param>
        /// <param name="threadId">the id of the thread the messages are in</param>
        /// <param name="notify">if notify is true the updated-event is thrown if not not</param>
        /// <returns>true if no erros occured</returns>
        private bool UpdateAllMessagesOfAThreadInAFolder(long folderId, long threadId, bool notify)
        {
            string query = "";
            string response = "";

            // The folder is looked up by its id as a string key, and the thread by its id within
            // that folder.
            FacebookMessageThread thread = Mailbox.Folders[folderId.ToString()].GetThread(threadId);
            query = "SELECT message_id, author_id,body,created_time,attachment FROM message WHERE thread_id IN(" + threadId + ")";
            try
            {
                response = graphAPI.Fql(query, ActivityFeed.SocialNetworks.Facebook.Connection.GraphAPI.ResponseType.Xml);
                if (!string.IsNullOrEmpty(response))
                {
                    List<FacebookMessage> messages = CreateFacebookMessagesFromXML(response);
                    foreach (FacebookMessage item in messages)
                    {
                        // A message equal to one already in the thread replaces it with the new
                        // copy, so repeated refreshes do not duplicate messages.
                        if (thread.Messages.Contains(item))
                        {
                            thread.Messages.Remove(item);
                            thread.Messages.Add(item);
                        }
                        else
                        {
                            thread.Messages.Add(item);
                        }
                    }
                    thread.Messages.Sort();
                    if (thread.Messages.Count > 0)
                    {
                        // After sorting, the author of the first message becomes the thread's
                        // snippet author.
                        thread.SnippetAuthorAccount = thread.Messages[0].AuthorAccount;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// creates new FacebookMessage from xml
        /// </summary>
        /// <param name="xml">the input-xml-file</param>
        /// <returns>A List of FacebookMessages</returns>
        private List<FacebookMessage> CreateFacebookMessagesFromXML(string xml)
        {
            List<FacebookMessage> returner = new List<FacebookMessage>();
            if (!string.IsNullOrEmpty(xml) && xml.Contains("<?xml"))
            {
                FacebookMessage newMessage;
                XmlDocument xml_doc = new XmlDocument();
                xml_doc.LoadXml(xml);
                XmlNodeList nodeList = xml_doc.GetElementsByTagName("message");
                foreach (XmlNode msg in nodeList)
                {
                    newMessage = new FacebookMessage();
                    foreach (XmlNode node in msg.ChildNodes)
                    {
                        if (node.Name == "message_id")
                        {

                            newMessage.MessageId = node.InnerText;
                        }
                        else if (node.Name == "author_id")
                        {
                            newMessage.AuthorId = node.InnerText;
                        }
                        else if (node.Name == "body")
                        {
                            newMessage.Body = node.InnerText;
                        }
                        else if (node.Name == "created_time")
                        {
                            // created_time is Unix seconds, converted the same way as a thread's
                            // updated_time.
                            DateTime dtSepc = new DateTime(1970, 1, 1);
                            newMessage.CreatedTime = dtSepc.AddSeconds(long.Parse(node.InnerText));
                        }

                    }
                    // Authors are resolved in three steps: the message-author cache, then the
                    // contact list, then a GetUserInfo web call whose result is cached. If that
                    // call fails, an empty FacebookAccount is used so the message still has an
                    // author object.
                    foreach (Base.Account account in MessageCommunciationAccounts)
                    {
                        if (account != null && account.UserID.Equals(newMessage.AuthorId))
                        {
                            newMessage.AuthorAccount = (FacebookAccount)account;
                            break;
                        }
                    }
                    if (newMessage.AuthorAccount == null)
                    {
                        newMessage.AuthorAccount = GetUserFromContactList(newMessage.AuthorId);
                        if (newMessage.AuthorAccount == null)
                        {
                            try
                            {
                                newMessage.AuthorAccount = graphAPI.GetUserInfo(newMessage.AuthorId.ToString());
                                MessageCommunciationAccounts.Add(newMessage.AuthorAccount);
                            }
                            catch (Exception ex)
                            {
                                Base.Logger.ErrorInstance.WriteLog(ex.Message,ex.StackTrace,"CreateNewAccountForThreat");
                                newMessage.AuthorAccount = new FacebookAccount();
                            }
                        }
                    }
                    returner.Add(newMessage);
                }
            }
            return returner;
        }
        #endregion

        /// <summary>
        /// updates the connections of the user
        /// Task is not supported by the GraphAPI so far
        /// </summary>
        /// <param name="userid"></param>
        public override void UpdateConnections(string userid)
        {
            if (DEBUG)
            Base.Logger.InfoInstance.WriteLog("Currently not supported by the GraphAPI. graphAPI.UpdateConnections() is not implemented.");            
            // No data is fetched; observers only receive the "ConnectionsUpdated" event.
            Notify(new Base.Observer.ObserverEventArgs("ConnectionsUpdated"));            
        }

        /// <summary>
        /// updates the albums of a user and its connections
        /// </summary>
        /// <param name="userid">the id of the user</param>
        public void UpdatePhotoAlbumsFromWeb(string userid)
        {
            List<FacebookAlbum> albums = new List<FacebookAlbum>();
            if (DEBUG)
            Base.Logger.InfoInstance.WriteLog("[START] UpdatePhotoAlbumsFromWeb("+userid+")");
            // An empty id or the Pages id "0" skips all lookups, and observers receive an empty
            // album list.
            if (!string.IsNullOrEmpty(userid) && userid != "0")
            {
                FacebookAccount account = GetUserFromContactList(userid);
                //if account is null check if the user is the connected user
                if (account == null && graphAPI.CurrentUser != null && userid.Equals(graphAPI.CurrentUser.UserID)){
                    account = graphAPI.CurrentUser;
                }
                if (account != null)
                {
                    // Albums are refetched only when none are cached or the cache is more than 15
                    // minutes old. With an update at 10:00, a call at 10:14 uses the cache and a
                    // call at 10:16 fetches again.
                    if (account.Albums.Count == 0 || account.UpdateTimeAlbums.AddMinutes(15) < DateTime.Now)
                    {
                        if (TestInternetConnection(ConnectionTestPath, ActivityFeed.Base.UserOptions.NETWORKTIMEOUT, "fb.GetPhotoAlbumsFromWeb"))
                        {
                            
                            albums = graphAPI.GetAlbums(userid);
                            if (account != null)
                            {
                                foreach (var album in albums)
                                {
                                    album.UserFirstName = account.FirstName;
                                    album.UserID = account.UserID;
                                    album.UserLastName = account.LastName;
                                    album.UserPicture = account.PictureURL;
                                    album.UserPicture = account.UserSquarePictureURL;
                                    album.UserLink = account.ProfileUrl;
                                    // Albums already cached, by Equals, are kept and not replaced;
                                    // only new albums are added.
                                    if (!account.Albums.Contains(album))
                                    {
                                        account.Albums.Add(album);
                                    }
                                }
                                account.UpdateTimeAlbums = DateTime.Now;
                                //set albums to the cached albums                                
                                albums.Clear();
                                albums.AddRange(account.Albums);
                            }
                        }
                    }
                    // When the connection test fails or the cache is fresh, the cached albums are
                    // sent. The event list is separate from account.Albums.
                    albums.Clear();
                    albums.AddRange(account.Albums);
                }
            }
            // Observers receive the requested id under "uid" and the album list under "albums".
            Base.Observer.ObserverEventArgs updatedalbums = new Base.Observer.ObserverEventArgs("AlbumsUpdated");
            updatedalbums.Params.Add("uid", userid);
            updatedalbums.Params.Add("albums", albums);
            Notify(updatedalbums);
            if (DEBUG)
            Base.Logger.InfoInstance.WriteLog("[END] UpdatePhotoAlbumsFromWeb(" + userid + ")");
        }

        /// <summary>
        /// updates the groups of a user and its connections
        /// </summary>
        /// <param name="userid">the id of the user</param>
        public void UpdateGroupsFromWeb(string userid)
        {
            List<FacebookGroup> groups = new List<FacebookGroup>();
            if (DEBUG)
            Base.Logger.InfoInstance.WriteLog("[START] UpdateGroupsFromWeb(" + userid + ")");
            if (!string.IsNullOrEmpty(userid) && userid != "0")
            {
                FacebookAccount account = GetUserFromContactList(userid);
                if (account != null)
                {
                    if (account.Groups.Count == 0 || account.UpdateTimeGroups.AddMinutes(15) < DateTime.Now)
                    {
                        if (TestInternetConnection(ConnectionTestPath, ActivityFeed.Base.UserOptions.NETWORKTIMEOUT, "fb.GetGroupsFromWeb"))
                        {
                            // A failed fetch is logged and leaves groups as an empty list. That
                            // empty list is still stored below, and the timestamp is renewed.
                            try
                            {
                                groups = graphAPI.GetGroups(userid);
                            }
                            catch (Exception ex)
                            {
                                Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                            }
                            if (account != null)
                            {
                                account.Groups = groups;
                                account.UpdateTimeGroups = DateTime.Now;
                            }
                        }
                    }
                    // After this line, groups refers to the account's own list.
                    groups = account.Groups;
                }
            }
            Base.Observer.ObserverEventArgs updatedgroups = new Base.Observer.ObserverEventArgs("GroupsUpdated");
            // A copy is sent, so observers cannot change the account's cached groups.
            List<FacebookGroup> sendgroups = new List<FacebookGroup>();
            sendgroups.AddRange(groups);
            updatedgroups.Params.Add("uid", userid);
            updatedgroups.Params.Add("groups", sendgroups);
            Notify(updatedgroups);
            if (DEBUG)
            Base.Logger.InfoInstance.WriteLog("[END] UpdateGroupsFromWeb(" + userid + ")");
        }

        /// <summary>
        /// Adding Comment
        /// </summary>
        /// <param name="message">the comment</param>
        /// <param name="post_id">the postid</param>
        /// <returns></returns>
        public override bool AddComment(string message, string post_id)
        {
            string bool_ = null;
            if (TestInternetConnection(ConnectionTestPath, ActivityFeed.Base.UserOptions.NETWORKTIMEOUT, "fb.AddComment"))
            {
                try
                {
                    bool_ = graphAPI.AddComment(post_id, message);
                }
                catch (Exception ex)
                {
                    Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace,"{ AddComment() }");
                    return false;
                }
                Boolean result = false;
                // GraphAPI.AddComment returns text. Anything that does not parse as a boolean
                // counts as failure.
                if (Boolean.TryParse(bool_, out result))
                {
                    return result;
                }
                return false;
            }
            return false;            
        }

        /// <summary>
        /// For liking an activity
        /// </summary>
        /// <param name="like"></param>
        /// <param name="post_id"></param>
        /// <returns></returns>
        public override bool LikeIt(bool like, string post_id)
        {
            if (TestInternetConnection(ConnectionTestPath, ActivityFeed.Base.UserOptions.NETWORKTIMEOUT, "fb.LikeIt"))
            {
                if (like)
                {
                    try
                    {
                        graphAPI.AddLike(post_id);
                    }
                    catch (Exception ex)
                    {
                        Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                    }
                }
                else
                {
                    try
                    {
                        graphAPI.RemoveLike(post_id);
                    }
                    catch (Exception ex)
                    {
                        Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                    }
                }
                // True means only that the connection test passed; a failing like or unlike call
                // is logged, not reported.
                return true;
            }
            return false;
        }


        /// <summary>
        /// For setting a new status
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public override bool SetStatus(string s)
        {
            bool b;
            if (TestInternetConnection(ConnectionTestPath, ActivityFeed.Base.UserOptions.NETWORKTIMEOUT, "fb.SetStatus"))
            {
                try
                {
                    // Any exception from GraphAPI.SetStatus is logged and reported as false.
                    b = graphAPI.SetStatus(s);
                }
                catch (Exception ex)
                {
                    Base.Logger.ErrorInstance.WriteLog(ex.Message, ex.StackTrace);
                    b = false;
                }
            }
            else
            {
                return false;
            }
            return b;
        }

        #region ..:: Other ::..

        /// <summary>
        /// For sending a PM
        /// </summary>
        /// <param name="uniqueIDs"></param>
        /// <param name="urlParameter"></param>
        /// <returns></returns>
        public bool SendPrivateMessage(List<string> uniqueIDs,
            System.Collections.Specialized.NameValueCollection urlParameter)
        {

            // Passes straight to GraphAPI, without the connection test used by the other network
            // methods.
            return graphAPI.SendPrivateMessage(uniqueIDs, urlParameter);
        }

        /// <summary>
        /// For sending a PM
        /// </summary>
        /// <param name="uniqueIDs"></param>
        /// <param name="urlParameter"></param>
        /// <returns></returns>
        public bool SendPrivateMessage(string uniqueID,
            System.Collections.Specialized.NameValueCollection urlParameter)
        {
            // Wraps the single id in a list and delegates to the list overload.
            List<string> uniqueIDs = new List<string>();
            uniqueIDs.Add(uniqueID);
            return SendPrivateMessage(uniqueIDs, urlParameter);
        }

        /// <summary>
        /// for publishing a post
        /// </summary>
        /// <param name="uniqueIDs"></param>
        /// <param name="attachmentType"></param>
        /// <param name="urlParameter"></param>
        /// <returns></returns>
        public bool Publish(List<string> uniqueIDs, GraphAPI.GraphPublish attachmentType,
            System.Collections.Specialized.NameValueCollection urlParameter)
        {
            // Passes straight to GraphAPI without a connection test.
            return graphAPI.Publish(uniqueIDs, attachmentType, urlParameter);
        }

        /// <summary>
        /// Searches something on facebook
        /// </summary>
        /// <param name="keywords"></param>
        /// <returns></returns>
        public List<ActivityFeed.Base.Account> Search(List<string> keywords)
        {
            // Passes straight to GraphAPI without a connection test, and does not add the results
            // to AccountList.
            return graphAPI.Search(keywords);
        }

        /// <summary>
        /// For deleting an activity
        /// </summary>
        /// <param name="ObjectId"></param>
        /// <returns></returns>
        public bool DeleteFacebookObject(string ObjectId)
        {
            // Passes straight to GraphAPI; cached activity lists are not updated here.
            return graphAPI.deleteFacebookObject(ObjectId);
        }



        /// <summary>
        /// makes a facebookaccount from a user id
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        private FacebookAccount GetUserFromContactList(string userID)
        {
            // Linear search with string equality that returns the first match. It also finds Pages
            // for id "0", and it returns null for the connected user unless that account is in
            // AccountList.
            foreach (FacebookAccount account in AccountList)
            {
                if (account.UserID == userID)
                {
                    return account;
                }
            }
            return null;
        }

        /// <summary>
        /// makes a facebookaccount from a user id
        /// </summary>
        /// <param name="UserId">the id of the user</param>
        /// <returns>the user</returns>
        public override ActivityFeed.Base.Account GetUser(string UserId)
        {
            return GetUserFromContactList(UserId);
        }

        public override ActivityFeed.Base.Account GetConnectedUser()
        {
            // After Logout this is the CurrentUser of the new, unconnected GraphAPI.
            return graphAPI.CurrentUser;
        }

        #endregion



        #region ..::Observerpattern::..
        /// <summary>
        /// adds an observer when it's not in the list
        /// </summary>
        /// <param name="observer">the observer to add</param>
        public void AddObserver(Base.Observer.IObserver observer)
        {
            // Duplicates are not filtered, so an observer added twice receives each event twice.
            ObserverList.Add(observer);
        }

        /// <summary>
        /// removes an observer when it's in the list
        /// </summary>
        /// <param name="observer">the observer to remove</param>
        public void RemoveObserver(Base.Observer.IObserver observer)
        {
            // List.Remove drops only the first occurrence of the observer.
            ObserverList.Remove(observer);
        }

        /// <summary>
        /// notify all observers
        /// </summary>
        /// <returns></returns>
        public bool Notify(Base.Observer.ObserverEventArgs action)
        {
            bool observerchanged = false;
            // Every observer is called, even after one has returned true. The result is true when
            // at least one observer reports a change.
            foreach (Base.Observer.IObserver observer in ObserverList)
            {
                if (observer.Update(this, action))
                {
                    observerchanged = true;
                }
            }
            return observerchanged;
        }
        #endregion

        /// <summary>
        /// Static, so all FacebookNetwork instances share this one lock object while thread lists
        /// are rebuilt.
        /// </summary>
        public static Object lockvar = "";
        
        #endregion
    }
}
