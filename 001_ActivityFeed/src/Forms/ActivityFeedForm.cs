/*
 * Hosts a combined activity feed and contact list for Facebook, LinkedIn and Twitter in a user
 * control whose embedded browser shows the feed and can call the control's public methods from
 * page script. The three networks are registered under the keys "fb", "li" and "tw". String-keyed
 * dictionaries record, for each key, whether it is connected, whether an activity fetch (bare key)
 * or a contact-list fetch ("cl" plus key) is running, and whether its contacts were synced. A
 * connect ends in FinishConnectionOperation, which refreshes tabs and menus through
 * UpdateInterface and may start a background contact fetch. Fetches run as asynchronous delegate
 * calls; they merge results into the shared ContactList and ActualActivitys under locks, and their
 * callbacks clear the running flags and move interface updates onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.Resources;
using ActivityFeed.SocialNetworks.Facebook;
using ActivityFeed.SocialNetworks.Facebook.Connection;
using ActivityFeed.SocialNetworks.LinkedIn;
using ActivityFeed.SocialNetworks.Twitter;
using BLL;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace ActivityFeed.Forms
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class ActivityFeedForm : UserControl, IObserver
    {
        /// <summary>
        /// Raised from OnLoad with the ObserverEventArgs text "GetPimeroContacts", before the base
        /// Load handling runs.
        /// </summary>
        public event EventHandler<ObserverEventArgs> PimeroContactsNeeded;

        public List<FolderContactItem> PimeroContacts { get; set; }

        /// <summary>
        /// LinkedIn activity fetches start only while this is true. UpdateDataThreadLinkedIn clears
        /// it when it starts one, and it is set again when a fetch returns no items or the LinkedIn
        /// host cannot be reached.
        /// </summary>
        public bool LinkedInUpdateAllowed { get; private set; }

        private MailBoxFormFacebook MailBoxFormFb { get; set; }

        private MailBoxFormLinkedIn MailBoxFormLi { get; set; }

        private InteractionFormDirectMessage DirectMessageFormTw { get; set; }

        private InteractionFormPublishToFacebook PublishToFbForm { get; set; }

        private UserMergeForm UserMergeFormInstance { get; set; }

        private string ScrollbarYOffset { get; set; }

        /// <summary>
        /// Copied from UserOptions.FIRSTRUN at construction; while it is true, UpdateInterface
        /// marks every connected network to connect on startup.
        /// </summary>
        private bool FirstRun { get; set; }

        /// <summary>
        /// Refilled from Facebook's new-messages count each time a Facebook activity fetch is
        /// started.
        /// </summary>
        public int NewPNCountFb { get; set; }

        public string LastUpdateTimeString
        {
            get
            {
                // Joins the localized prefix and LastUpdateTime's short time with one space;
                // LastUpdateTime is set after each non-null web fetch of activities.
                return string.Format("{0} {1}", Strings.BROWSER_LASTUPDATEAT, LastUpdateTime.ToShortTimeString());
            }
        }

        private bool HideUserMergeConfirmWindow { get; set; }

        public ActivityFeedForm(string dataPath)
        {
            InitializeComponent();
            // Tools.DataPath is set first, and it and its "config" subfolder are created if
            // absent, before the settings load below.
            this.ActivityBrowser.Top = 35;

            Tools.DataPath = dataPath;
            if (!System.IO.Directory.Exists(Tools.DataPath)) Directory.CreateDirectory(Tools.DataPath);
            if (!System.IO.Directory.Exists(Path.Combine(Tools.DataPath, "config"))) Directory.CreateDirectory(Path.Combine(Tools.DataPath, "config"));

            // Resolves to a "Social" folder next to the application executable.
            Tools.SourcePath = System.IO.Path.Combine(Application.StartupPath, "Social");

            DEBUG = false;

            // Settings must be loaded before FIRSTRUN is copied into FirstRun below; CLEARCACHE is
            // then forced off for this session.
            UserOptions.LoadUserSettings();
            UserOptions.CLEARCACHE = false;

            HideUserMergeConfirmWindow = false;

            this.FirstRun = UserOptions.FIRSTRUN;

            // Facebook and LinkedIn action menus start disabled; UpdateInterface enables them once
            // the network reports connected.
            MenuItemUpdateActivitiesFB.Enabled = false;
            MenuItemUpdateContactlistFB.Enabled = false;
            MenuItemMailboxFB.Enabled = false;

            MenuItemMailboxLI.Enabled = false;

            MenuSettings.Enabled = true;

            PimeroContacts = new List<FolderContactItem>();

            // All shared collections exist before any network is registered or connected, because
            // connection handling indexes them by key straight away.
            SocialNetworkMap = new Dictionary<string, SocialNetwork>();
            ContactList = new List<Contact>();
            ActualActivitys = new List<ListItem>();
            connectedList = new Dictionary<string, bool>();
            pimeroSyncList = new Dictionary<string, bool>();
            runningUpdateList = new Dictionary<string, bool>();
            connected = false;
            // LinkedIn updates start allowed, so the first fetch after connecting can run.
            LinkedInUpdateAllowed = true;
            UserInfoPopUp = null;
            hiddenClasses = new List<string>();

            LoadBrowserConfig();
            ScrollbarYOffset = "0";

            NewPNCountFb = 0;

            // 1,740,000 ms is 29 minutes. UpdateInterface starts this timer while LinkedIn is
            // connected and stops it otherwise; its Elapsed handler is AllowLinkedInUpdate.
            updateTimerBlocker = new System.Timers.Timer(1740000);
            updateTimerBlocker.Elapsed += new ElapsedEventHandler(AllowLinkedInUpdate);
            updateTimerBlocker.Enabled = false;

            // 600,000 ms is 10 minutes; UpdateInterface starts this timer while at least one
            // network is connected. System.Timers.Timer raises Elapsed on a thread-pool thread, so
            // TimedUpdate does not run on the UI thread.
            updateTimer = new System.Timers.Timer(600000);
            updateTimer.Elapsed += new ElapsedEventHandler(TimedUpdate);
            updateTimer.Enabled = false;

            // Exposing the control to page script depends on the class's ComVisible attribute;
            // script reaches public methods such as InteractionAddComment and InteractionDelete
            // through window.external. Navigating to about:blank gives the browser an empty
            // document first.
            ActivityBrowser.ObjectForScripting = this;
            ActivityBrowser.Navigate("about:blank");
          
            #region Initialize SocialNetwork instances

            // Only the Facebook network gets this control as observer, so Facebook can push
            // notifications to this control's Update method.
            SocialNetworkMap.Add("fb", new FacebookNetwork());
            ((FacebookNetwork)SocialNetworkMap["fb"]).AddObserver(this);

            SocialNetworkMap.Add("li", new LinkedInNetwork());
            SocialNetworkMap.Add("tw", new TwitterNetwork());

            //status connected
            connectedList.Add("fb", false);
            // Every dictionary must hold each key before use, because all lookups go through the
            // indexer, which throws KeyNotFoundException for a missing key.
            connectedList.Add("li", false);
            connectedList.Add("tw", false);

            //status update
            runningUpdateList.Add("fb", false);
            runningUpdateList.Add("li", false);
            runningUpdateList.Add("tw", false);
            // Each network has two running flags: the bare key guards activity fetches and "cl"
            // plus the key guards contact-list fetches.
            runningUpdateList.Add("clfb", false);
            runningUpdateList.Add("clli", false);
            runningUpdateList.Add("cltw", false);

            //pimero sync list
            pimeroSyncList.Add("fb", false);
            pimeroSyncList.Add("li", false);
            pimeroSyncList.Add("tw", false);

            // All network tabs start hidden; UpdateInterface shows a tab when its network connects
            // or still has cached activities.
            tabFB.PageVisible = false;
            tabLI.PageVisible = false;
            tabTW.PageVisible = false;

            tabControl.SelectedTabPageIndex = 0;

            // The grid binds directly to ContactList, so later merges change the same list it
            // shows.
            gridControlContacts.DataSource = ContactList;

            // The browser is drawn once before AutoConnect starts connecting networks.
            UpdateBrowser();

            AutoConnect();
                        
            #endregion
        }

        protected override void OnLoad(EventArgs e)
        {
            //Get acual Pimero contacts
            if (PimeroContactsNeeded != null)
            {
                // The handler runs before base.OnLoad, so PimeroContacts can be filled before any
                // Load event subscribers run.
                PimeroContactsNeeded(this, new ObserverEventArgs("GetPimeroContacts"));
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Connects one network synchronously and returns whether it succeeded; any exception is
        /// logged and reported as false.
        /// </summary>
        private bool ConnectSocialNetwork(string SocialNetworkKey)
        {
            try
            {
                // While Connect runs, the bare-key running flag is set, so activity fetches for
                // this network are skipped.
                runningUpdateList[SocialNetworkKey] = true;
                Invalidate();

                // Connect's result becomes the network's connected state and overwrites any
                // earlier value.
                connectedList[SocialNetworkKey] = SocialNetworkMap[SocialNetworkKey].Connect();
                runningUpdateList[SocialNetworkKey] = false;
               
                if (!connectedList[SocialNetworkKey])
                {
                    SetBrowserErrorNoNetworkConnection(SocialNetworkKey);
                }
                else
                {
                    // A successful connect clears the sync flag, so the next contact merge runs
                    // SyncGartarelContacts again for this network.
                    pimeroSyncList[SocialNetworkKey] = false;
                }

                // Runs after the flags are final, so UpdateInterface and the automatic contact
                // fetch see the new state.
                FinishConnectionOperation(SocialNetworkKey);

                Invalidate();
                return connectedList[SocialNetworkKey];
            }
            catch (Exception exc)
            {
                Logger.ErrorInstance.WriteLog(exc.Message, exc.StackTrace,"ConnectSocialNetwork()");
                return false;
            }
        }
        /// <summary>
        /// Refreshes the interface for one network and, with AUTOUPDATE on, starts its contact-list
        /// fetch in the background. The "cl" flag is set before BeginInvoke and cleared at the end
        /// of GetContactList, so a second connect during a running fetch starts nothing. Example:
        /// connecting "li" twice in quick succession calls GetContactList("li") once.
        /// </summary>
        private void FinishConnectionOperation(string snKey)
        {
            UpdateInterface(snKey);

            if (connectedList[snKey] && UserOptions.AUTOUPDATE)
            {
                bool contactlistUpdateNecessary = false;

                if (snKey == "fb")
                {
                    if (SocialNetworkMap.ContainsKey("fb") && connectedList["fb"] && !runningUpdateList["clfb"])
                    {
                        runningUpdateList["clfb"] = true;
                        updateContactListFacebookDelegate = new UpdateContactListDelegate(GetContactList);
                        // BeginInvoke runs GetContactList on a thread-pool thread; the key passed
                        // as state lets UpdateContactListCallback tell which network finished.
                        updateContactListFacebookDelegate.BeginInvoke("fb", new AsyncCallback(UpdateContactListCallback), "fb");
                        contactlistUpdateNecessary = true;
                    }
                }

                if (snKey == "li")
                {
                    if (SocialNetworkMap.ContainsKey("li") && connectedList["li"] && !runningUpdateList["clli"])
                    {
                        runningUpdateList["clli"] = true;
                        updateContactListLinkedInDelegate = new UpdateContactListDelegate(GetContactList);
                        updateContactListLinkedInDelegate.BeginInvoke("li", new AsyncCallback(UpdateContactListCallback), "li");
                        contactlistUpdateNecessary = true;
                    }
                }

                if (snKey == "tw")
                {
                    if (SocialNetworkMap.ContainsKey("tw") && connectedList["tw"] && !runningUpdateList["cltw"])
                    {
                        runningUpdateList["cltw"] = true;
                        updateContactListTwitterDelegate = new UpdateContactListDelegate(GetContactList);
                        updateContactListTwitterDelegate.BeginInvoke("tw", new AsyncCallback(UpdateContactListCallback), "tw");
                        contactlistUpdateNecessary = true;
                    }
                }
                // The progress message replaces the browser content only when there are no
                // activities to show yet.
                if (contactlistUpdateNecessary && ActualActivitys.Count == 0)
                {
                    SetBrowserToRunningUpdate(Strings.BROWSER_UPDATING_CONTACTLIST);
                }
            }

            if (snKey == "fb" && connectedList["fb"])
            {
                // The Facebook mailbox form is created once and reused across reconnects. It
                // receives the network's Mailbox by reference and reports back to this control as
                // an observer.
                if (this.MailBoxFormFb == null)
                {
                    this.MailBoxFormFb = new MailBoxFormFacebook(ref ((FacebookNetwork)SocialNetworkMap["fb"]).Mailbox);
                    MailBoxFormFb.AddObserver(this);
                }
                // Every Facebook connect then asks this observer to refresh albums, whether or not
                // AUTOUPDATE is on.
                Update(SocialNetworkMap["fb"], new ObserverEventArgs("UpdateAlbums"));
            }
        }
        /// <summary>
        /// Passes "all", which matches none of the network keys, so this overload never collects a
        /// connection error or writes the not-connected message.
        /// </summary>
        private void UpdateInterface()
        {
            UpdateInterface("all");
        }

        /// <summary>
        /// Brings tabs, menu items and the update timer in line with connectedList for all three
        /// networks; snKey only decides which disconnected network's error text is collected. Off
        /// the UI thread it reposts itself with BeginInvoke and returns, so the work always runs on
        /// the UI thread and the caller does not wait.
        /// </summary>
        private void UpdateInterface(string snKey)
        {
            if (this.InvokeRequired)
            {
                UpdateInterfaceDelegate d = new UpdateInterfaceDelegate(UpdateInterface);
                this.BeginInvoke(d, new object[] { snKey });
                return;
            }
            // Collects connection-error text, but only for the network named by snKey.
            string unconnectedSn = "";
            if (connectedList["fb"])
            {
                if (this.FirstRun)
                    UserOptions.CONNECTONSTARTUPFACEBOOK = true;

                tabFB.Image = global::ActivityFeed.Properties.Resources.facebook_24;
                tabFB.PageVisible = true;

                MenuItemConnectFB.Checked = true;
                MenuItemMailboxFB.Enabled = true;

                MenuItemUpdateActivitiesFB.Enabled = true;
                MenuItemUpdateContactlistFB.Enabled = true;
                MenuItemLogoutFB.Enabled = true;

                // connected is overwritten by each network block in turn and settled in the timer
                // section below, so only its final value counts.
                connected = true;
            }
            else
            {
                // A disconnected network keeps its tab, with the inactive icon, while it still has
                // cached activities; otherwise the tab is hidden.
                if (SocialNetworkMap["fb"].GetActivitiesWithoutWebRequest().Count > 0)
                {
                    tabFB.Image = global::ActivityFeed.Properties.Resources.facebook_24_inactive;
                }
                else
                {
                    tabFB.PageVisible = false;
                }
                
                MenuItemConnectFB.Checked = false;
                MenuItemMailboxFB.Enabled = false;

                MenuItemUpdateActivitiesFB.Enabled = false;
                MenuItemUpdateContactlistFB.Enabled = false;
                MenuItemLogoutFB.Enabled = false;

                connected = false;
                if (snKey == "fb")
                {
                    unconnectedSn += SetBrowserErrorNoNetworkConnection("fb");
                }
            }

            //********LI********************
            if (connectedList["li"])
            {
                if (this.FirstRun)
                    UserOptions.CONNECTONSTARTUPLINKEDIN = true;

                tabLI.Image = global::ActivityFeed.Properties.Resources.linkedIn_24;
                tabLI.PageVisible = true;

                MenuItemConnectLI.Checked = true;
                MenuItemMailboxLI.Enabled = true;

                MenuItemUpdateActivitiesLI.Enabled = true;
                MenuItemUpdateContactlistLI.Enabled = true;
                MenuItemLogoutLI.Enabled = true;

                connected = true;
                updateTimerBlocker.Start();
            }
            else
            {
                if (SocialNetworkMap["li"].GetActivitiesWithoutWebRequest().Count > 0)
                {
                    tabLI.Image = global::ActivityFeed.Properties.Resources.linkedIn_24_inactive;
                }
                else
                {
                    tabLI.PageVisible = false;
                }
                MenuItemConnectLI.Checked = false;
                MenuItemMailboxLI.Enabled = false;
                
                MenuItemUpdateActivitiesLI.Enabled = false;
                MenuItemUpdateContactlistLI.Enabled = false;
                MenuItemLogoutLI.Enabled = false;

                updateTimerBlocker.Stop();

                connected = false;

                if (snKey == "li")
                {
                    unconnectedSn += SetBrowserErrorNoNetworkConnection("li");
                }
            }

            //********TW********************
            if (connectedList["tw"])
            {
                if (this.FirstRun)
                    UserOptions.CONNECTONSTARTUPTWITTER = true;

                tabTW.Image = global::ActivityFeed.Properties.Resources.twitter_24;
                tabTW.PageVisible = true;

                MenuItemConnectTW.Checked = true;

                MenuItemUpdateContactlistTW.Enabled = true;
                MenuItemUpdateActivitiesTW.Enabled = true;
                MenuItemLogoutTW.Enabled = true;

                connected = true;
            }
            else
            {
                if (SocialNetworkMap["tw"].GetActivitiesWithoutWebRequest().Count > 0)
                {
                    tabTW.Image = global::ActivityFeed.Properties.Resources.twitter_24_inactive;
                }
                else
                {
                    tabTW.PageVisible = false;
                }
                MenuItemConnectTW.Checked = false;

                MenuItemUpdateContactlistTW.Enabled = false;
                MenuItemUpdateActivitiesTW.Enabled = false;
                MenuItemLogoutTW.Enabled = false;

                connected = false;
                if (snKey == "tw")
                {
                    unconnectedSn += SetBrowserErrorNoNetworkConnection("tw");
                }
            }

            //***HANDLING THE UPDATE ALL BUTTON IN GUI***********************************
            int count = 0;
            foreach (bool value in connectedList.Values)
            {
                if (value)
                    count++;
            }
            // With two or more connected networks the combined tab is shown. Otherwise visible
            // tabs are counted, including inactive ones kept for cached data. Example: Facebook
            // connected and LinkedIn disconnected but with cached items gives one connected
            // network but two visible tabs, so tabALL stays visible.
            if (count > 1)
            {
                tabALL.PageVisible = true;
            }
            else
            {
                count = 0;
                if (tabFB.PageVisible)
                    count++;
                if (tabLI.PageVisible)
                    count++;
                if (tabTW.PageVisible)
                    count++;

                if (count < 2)
                {
                    tabALL.Image = global::ActivityFeed.Properties.Resources.activity_feed_24;
                    tabALL.PageVisible = false;
                }
                else
                {
                    tabALL.Image = global::ActivityFeed.Properties.Resources.activity_feed_24;
                    tabALL.PageVisible = true;
                }
            }
            //***HANDLING THE UPDATE TIMER***********************************************
            if (connectedList["fb"] || connectedList["li"] || connectedList["tw"])
            {
                updateTimer.Start();
                connected = true;
            }
            else
            {
                updateTimer.Stop();
                connected = false;

                // The not-connected message is written only when every network is down,
                // ActualActivitys is empty and a specific network was named.
                if (ActualActivitys.Count == 0 && snKey != "all")
                {
                    UpdateBrowserMessage(unconnectedSn);
                }
            }
        }

        /// <summary>
        /// Logs a network out, empties the shared lists, then reloads cached data for whatever the
        /// selected tab still shows. Logout is called only for a connected network, but the network
        /// is marked disconnected either way.
        /// </summary>
        private void FinishLogoutOperation(string key)
        {
            if(connectedList[key]){
                SocialNetworkMap[key].Logout();
            }
            connectedList[key] = false;
            ContactList.Clear();
            // Both lists are cleared for every network, not just the one logged out; the reloads
            // below restore what the selected tab shows.
            ActualActivitys.Clear();
            // Tab names end with the key in any case: "tabFB" ends with "fb" under
            // OrdinalIgnoreCase. So leaving the logged-out network's tab switches to the combined
            // tab when that tab is visible.
            if (tabControl.SelectedTabPage.Name.EndsWith(key, StringComparison.OrdinalIgnoreCase)
                && tabALL.PageVisible)
            {
                tabALL.Select();
            }
            // These suffix checks are case-sensitive ("LI", "TW", "FB", "ALL"). The combined tab
            // reloads Facebook and LinkedIn caches but not Twitter, the same filter used when
            // fetching from the web.
            if ((connectedList["li"] && tabControl.SelectedTabPage.Name.EndsWith("LI"))
               || tabControl.SelectedTabPage.Name.EndsWith("ALL"))
            {
                GetContactListWithoutWebRequest("li");
                GetActivitiesWithoutWebRequest("li");
            }
            if (connectedList["tw"] && tabControl.SelectedTabPage.Name.EndsWith("TW"))
            {
                GetContactListWithoutWebRequest("tw");
                GetActivitiesWithoutWebRequest("tw");
            }

            if ((connectedList["fb"] && tabControl.SelectedTabPage.Name.EndsWith("FB")) ||
                tabControl.SelectedTabPage.Name.EndsWith("ALL"))
            {
                GetContactListWithoutWebRequest("fb");
                GetActivitiesWithoutWebRequest("fb");
            }
            // The parameterless overload refreshes every tab without collecting a connection
            // error.
            UpdateInterface();
        }
        /// <summary>
        /// Reads a network's cached contacts without any web call and merges them into ContactList;
        /// an unknown key does nothing. Contacts are synced first only while the network's sync
        /// flag is false.
        /// </summary>
        private void GetContactListWithoutWebRequest(string SocialNetworkKey)
        {
            List<Account> list = new List<Account>();

            if (SocialNetworkMap.ContainsKey(SocialNetworkKey))
            {
                list = SocialNetworkMap[SocialNetworkKey].GetContactListWithoutWebRequest();
                if (!pimeroSyncList[SocialNetworkKey])
                {
                    SyncGartarelContacts(SocialNetworkKey, list);
                }
                InsertOrUpdateAccountToContactInContactList(list);
            }
        }

        /// <summary>
        /// FinishConnectionOperation runs this on a thread-pool thread. A null result from
        /// GetContactListUpdates marks the network disconnected, refreshes the interface and falls
        /// back to the cached list. Results are merged only when they are non-empty and the
        /// selected tab shows this network; the combined tab covers Facebook and LinkedIn but not
        /// Twitter. Exceptions are logged, and the cleanup below still runs.
        /// </summary>
        private void GetContactList(string SocialNetworkKey)
        {
            try
            {
                if (connectedList[SocialNetworkKey])
                {
                    List<Account> list = SocialNetworkMap[SocialNetworkKey].GetContactListUpdates();
                    if (list == null)
                    {
                        connectedList[SocialNetworkKey] = false;
                        UpdateInterface(SocialNetworkKey);
                        Invalidate();
                        list = SocialNetworkMap[SocialNetworkKey].GetContactListWithoutWebRequest();
                    }
                    if (list != null)
                    {
                        if (list.Count > 0
                            && (tabControl.SelectedTabPage.Name.Equals("tab" + SocialNetworkKey, StringComparison.OrdinalIgnoreCase)
                            || (tabControl.SelectedTabPage.Name.Equals("tabALL") && !SocialNetworkKey.Equals("tw", StringComparison.OrdinalIgnoreCase))))
                        {
                            if (!pimeroSyncList[SocialNetworkKey])
                            {
                                SyncGartarelContacts(SocialNetworkKey, list);
                            }
                            InsertOrUpdateAccountToContactInContactList(list);
                        }
                    }
                }
                // The grid view is refreshed even when the network is disconnected or nothing was
                // merged.
                UpdateContactListView();
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.StackTrace, string.Format("{0} in [{1}]", e.Message, "GetContactList(" + SocialNetworkKey + ")"));
            }

            //Make sure connected is set correctly
            connected = false;
            // connected is rebuilt as true if any network is still connected, because the
            // null-result path above may have changed connectedList.
            foreach (var status in connectedList.Values)
            {
                if (status)
                {
                    connected = status;
                    break;
                }
            }
            // Clearing the "cl" flag last lets FinishConnectionOperation start another contact
            // fetch for this network.
            runningUpdateList["cl" + SocialNetworkKey] = false;
        }

        /// <summary>
        /// Inserts or Updates the accounts in the contact list: inserts new contacts, adds new accounts and activitys
        /// </summary>
        /// <param name="clUpdates"></param>
        private void InsertOrUpdateAccountToContactInContactList(List<Account> clUpdates)
        {
            // A null list is ignored without taking the lock.
            if (clUpdates != null)
            {
                bool insertContact = true;

                if (DEBUG) Logger.InfoInstance.WriteLog("Monitor.Enter(lockvarContactList) [InsertOrUpdateAccountToContactInContactList]");
                // lockvarContactList guards ContactList against merges from the background contact
                // fetch and the UI-thread cache loads running at once.
                Monitor.Enter(lockvarContactList);
                try
                {

                // Accounts are matched to contacts only by a non-empty GartarelID. An account with
                // no GartarelID always becomes a new contact, so repeated loads can add duplicates
                // of it.
                foreach (Account account in clUpdates)
                {
                    insertContact = true;
                    // The inner loop doesn't stop at the first match, so every contact with that
                    // GartarelID receives the account.
                    foreach (Contact contact in ContactList)
                    {
                        if (!string.IsNullOrEmpty(contact.GartarelID) && contact.GartarelID == account.GartarelID)
                        {
                            contact.AddOrReplaceAccount(account);

                            // A contact that isn't "me" and holds both Facebook and LinkedIn
                            // accounts gets the combined indicator; this loop sets no
                            // single-network indicators.
                            if (contact.Accounts.ContainsKey("fb") && contact.Accounts.ContainsKey("li") && !contact.IsMe)
                            {
                                contact.SnIndicator = ActivityFeed.Properties.Resources.indicator_li_fb_16;
                            }
                            insertContact = false;
                        }
                    }
                    if (insertContact)
                    {
                        ContactList.Add(new Contact(account));
                        insertContact = false;
                    }

                }

                //set SN-Indicator.. me-indicator is set to LI>FB..LI is more important for DB Research
                foreach (Contact c in ContactList)
                {
                    // Only the first contact marked IsMe is updated, because the loop breaks after
                    // it. LinkedIn alone outranks Facebook alone.
                    if (c.IsMe)
                    {
                        if (c.Accounts.ContainsKey("fb") && c.Accounts.ContainsKey("li"))
                        {
                            c.SnIndicator = ActivityFeed.Properties.Resources.indicator_li_fb_me_16;
                        }
                        else if (c.Accounts.ContainsKey("li"))
                        {
                            c.SnIndicator = ActivityFeed.Properties.Resources.indicator_li_me_16;
                        }
                        else if (c.Accounts.ContainsKey("fb"))
                        {
                            c.SnIndicator = ActivityFeed.Properties.Resources.indicator_fb_me_16;
                        }
                        break;
                    }
                }

                // Sorting uses Contact's own comparison and runs after every account has been
                // merged.
                ContactList.Sort();

                }
                finally
                {
                // The lock is held across the whole merge and is released here even when an
                // exception is thrown.
                Monitor.Exit(lockvarContactList);
                }
                if (DEBUG) Logger.InfoInstance.WriteLog("Monitor.Exit(lockvarContactList) [InsertOrUpdateAccountToContactInContactList]");
            }
        }

        /// <summary>
        /// Builds the HTML text of a connection error and returns it; the browser itself is not
        /// changed here. An unknown key gives the message with no network name. The text ends in
        /// two line breaks, so UpdateInterface can join several messages.
        /// </summary>
        private string SetBrowserErrorNoNetworkConnection(string SocialNetworkKey)
        {
            string sn = "";
            if (SocialNetworkKey == "fb")
                sn = "Facebook ";
            if (SocialNetworkKey == "li")
                sn = "LinkedIn ";
            if (SocialNetworkKey == "tw")
                sn = "Twitter ";

            string retString = "";
            retString += Strings.BROWSER_CANNOT_ESTABLISH_CONNECTION_1;
            retString += sn;
            retString += Strings.BROWSER_CANNOT_ESTABLISH_CONNECTION_2 + " <br /><br />";
            return retString;
        }

        /// <summary>
        /// When connected, all three starters are called, and each decides through its own guard
        /// whether to start a fetch. When nothing is connected, the not-connected message is shown
        /// and the interface refreshed.
        /// </summary>
        private void UpdateData()
        {
            if (connected)
            {
                if (ActualActivitys.Count == 0)
                {
                    SetBrowserToRunningUpdate(Strings.BROWSER_UPDATING_ACTIVITIES);
                }

                UpdateDataThreadFacebook();
                UpdateDataThreadLinkedIn();
                UpdateDataThreadTwitter();

            }
            else
            {
                UpdateBrowserMessage(Strings.NOT_CONNECTED);
                UpdateInterface();
            }
        }

        /// <summary>
        /// Starts a Twitter fetch only when Twitter is connected and its running flag is clear.
        /// </summary>
        private void UpdateDataThreadTwitter()
        {
            if (connectedList["tw"] && !runningUpdateList["tw"])
            {

                updateActivitiesTwitterDelegate = new UpdateActivitiesDelegate(GetActivitiesFromWeb);
                updateActivitiesTwitterDelegate.BeginInvoke("tw", UserOptions.MAXACTIVITYDAYS, new AsyncCallback(UpdateDataCallback), "tw");
            }
        }

        private void UpdateDataThreadLinkedIn()
        {
            // The reachability check against the LinkedIn API host, limited by NETWORKTIMEOUT,
            // runs on every call before any other guard.
            if (SocialNetworkMap["li"].TestInternetConnection(Tools.HostOf(Tools.LinkedInApiAddress), UserOptions.NETWORKTIMEOUT, "UpdateDataThreadLinkedIn()"))
            {
                if (LinkedInUpdateAllowed && connectedList["li"] && !runningUpdateList["li"])
                {

                    updateActivitiesLinkedInDelegate = new UpdateActivitiesDelegate(GetActivitiesFromWeb);
                    updateActivitiesLinkedInDelegate.BeginInvoke("li", UserOptions.MAXACTIVITYDAYS, new AsyncCallback(UpdateDataCallback), "li");
                    // Cleared once a fetch starts, so later calls skip LinkedIn until something
                    // sets it true again.
                    LinkedInUpdateAllowed = false;
                    if (DEBUG) Logger.InfoInstance.WriteLog(string.Format("LinkedInUpdateAllowed {0}", LinkedInUpdateAllowed));
                }
            }
            else
            {
                // An unreachable host marks LinkedIn disconnected and allows updates again; the
                // UpdateInterface call then stops the blocker timer.
                connectedList["li"] = false;
                LinkedInUpdateAllowed = true;
                if (DEBUG) Logger.InfoInstance.WriteLog(string.Format("LinkedInUpdateAllowed {0}", LinkedInUpdateAllowed));
                UpdateInterface();
            }
        }

        /// <summary>
        /// The running flag is set before the fetch starts, so a timer tick meanwhile skips
        /// Facebook. GetNewMessagesCount runs synchronously on the calling thread before the
        /// background fetch begins.
        /// </summary>
        private void UpdateDataThreadFacebook()
        {
            if (connectedList["fb"] && !runningUpdateList["fb"])
            {
                runningUpdateList["fb"] = true;
                this.NewPNCountFb = ((FacebookNetwork)SocialNetworkMap["fb"]).GetNewMessagesCount();
                updateActivitiesFacebookDelegate = new UpdateActivitiesDelegate(GetActivitiesFromWeb);
                updateActivitiesFacebookDelegate.BeginInvoke("fb", UserOptions.MAXACTIVITYDAYS, new AsyncCallback(UpdateDataCallback), "fb");
            }
        }

        /// <summary>
        /// Call back event after actitivity update thread, checks wether all threads are finished to update taskbar icons
        /// </summary>
        /// <param name="ar"></param>
        public void UpdateDataCallback(IAsyncResult ar)
        {
            // Runs on the pool thread when a fetch ends, whether it succeeded or not. AsyncState
            // carries the key given to BeginInvoke, and that network's flag is cleared first.
            try
            {
                runningUpdateList[(string)ar.AsyncState] = false;
                List<bool> listOfIsRunning = new List<bool>();
                listOfIsRunning.Add(runningUpdateList["fb"]);
                listOfIsRunning.Add(runningUpdateList["li"]);
                listOfIsRunning.Add(runningUpdateList["tw"]);

                // The interface is refreshed only once all three activity flags are clear.
                // Example: Facebook ends while LinkedIn still runs, so this returns; when LinkedIn
                // ends, UpdateInterface("li") runs.
                foreach (bool a in listOfIsRunning)
                {
                    if (a == true)
                    {
                        Console.WriteLine("return" + a);
                        return;
                    }
                }
                Console.WriteLine("updating Interface");
                UpdateInterface((string)ar.AsyncState);
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "public void UpdateDataCallback(IAsyncResult ar)");
            }
        }

        /// <summary>
        /// Gets activities from provider via HTTP and posts them to the relevant list
        /// </summary>
        /// <param name="SocialNetworkKey"></param>
        /// <param name="days"></param>
        private void GetActivitiesFromWeb(string SocialNetworkKey, int days)
        {
            if (DEBUG) Logger.InfoInstance.WriteLog("[START] GetActivitiesFromWeb(" + SocialNetworkKey + ")");
            // Blocks on the network's web call. A null result counts as failure: the not-connected
            // message is shown and the network is marked disconnected.
            List<ListItem> list = SocialNetworkMap[SocialNetworkKey].GetActivities(days);
            if (list != null)
            {
                if (SocialNetworkKey.Equals("li"))
                {
                    // An empty LinkedIn result allows LinkedIn updates again at once.
                    if (list.Count == 0)
                    {
                        LinkedInUpdateAllowed = true;
                    }
                }
                Monitor.Enter(lockvarActivities);
                try
                {
                // Only results for the selected tab are merged; the combined tab takes Facebook
                // and LinkedIn but not Twitter. Otherwise LastUpdateTime and the browser are still
                // updated below.
                if (tabControl.SelectedTabPage.Name.Equals("tab" + SocialNetworkKey, StringComparison.OrdinalIgnoreCase)
                    || (tabControl.SelectedTabPage.Name.Equals("tabALL") && !SocialNetworkKey.Equals("tw", StringComparison.OrdinalIgnoreCase)))
                {

                    var newListItems = new List<ListItem>();
                    newListItems.AddRange(ActualActivitys);

                    // Each new item replaces an equal one, as judged by List.Contains, and moves
                    // to the end. Example: current [A, B] and new [B2, C], with B2 equal to B,
                    // give [A, B2, C] before sorting.
                    foreach (ListItem newli in list)
                    {
                        if (newListItems.Contains(newli))
                        {
                            newListItems.Remove(newli);
                        }
                        newListItems.Add(newli);
                    }
                    // Monitor is reentrant, so entering again on the thread that already holds the
                    // lock succeeds; entries and exits stay balanced with the outer pair.
                    Monitor.Enter(lockvarActivities);
                    ActualActivitys.Clear();
                    ActualActivitys.AddRange(newListItems);
                    Monitor.Exit(lockvarActivities);
                    newListItems.Clear();
                }

                // Sorting runs inside the lock, even when nothing was merged.
                ActualActivitys.Sort();
                }
                finally
                {
                    Monitor.Exit(lockvarActivities);
                }
                // LastUpdateTime is set on every non-null result, whether or not it was merged.
                LastUpdateTime = DateTime.Now;
                if (DEBUG) Logger.InfoInstance.WriteLog("[END] GetActivitiesFromWeb(" + SocialNetworkKey + ")");
                UpdateBrowser();
                // UpdateDataCallback also clears this flag once this method returns.
                runningUpdateList[SocialNetworkKey] = false;

            }
            else
            {
                UpdateBrowserMessage(Strings.NOT_CONNECTED);
                connectedList[SocialNetworkKey] = false;
                UpdateInterface(SocialNetworkKey);
            }
        }

        /// <summary>
        /// Loads cached activities and adds them to ActualActivitys
        /// </summary>
        /// <param name="SocialNetworkKey"></param>
        private void GetActivitiesWithoutWebRequest(string SocialNetworkKey)
        {
            if (DEBUG) Logger.InfoInstance.WriteLog("[START] GetActivitiesWithoutWebRequest(" + SocialNetworkKey + ")");
            // Cached items are merged with the same replace-and-append rule as web results, but
            // the merge is built outside the lock.
            List<ListItem> oldActivitys = SocialNetworkMap[SocialNetworkKey].GetActivitiesWithoutWebRequest();
            List<ListItem> tmpActivitys = new List<ListItem>();
            tmpActivitys.AddRange(ActualActivitys);
            foreach (ListItem item in oldActivitys)
            {
                if (!tmpActivitys.Contains(item))
                {
                    tmpActivitys.Add(item);
                }
                else
                {
                    tmpActivitys.Remove(item);
                    tmpActivitys.Add(item);
                }
            }
            // TryEnter doesn't wait: if another thread holds the lock, the merged list is dropped
            // and ActualActivitys keeps its current content.
            if (Monitor.TryEnter(lockvarActivities))
            {
                ActualActivitys.Clear();
                ActualActivitys.AddRange(tmpActivitys);
                Monitor.Exit(lockvarActivities);
            }
            tmpActivitys.Clear();
            if (DEBUG) Logger.InfoInstance.WriteLog("[END] GetActivitiesWithoutWebRequest(" + SocialNetworkKey + ")");
        }

        /// <summary>
        /// Interface method for comments
        /// </summary>
        /// <param name="post_id"></param>
        /// <param name="sn_id"></param>
        public void InteractionAddComment(string post_id, string sn_id)
        {
            // For LinkedIn, builds a placeholder comment item from the connected user with the
            // current time, then opens a comment form for the first activity whose ItemId equals
            // post_id. Keys other than "li" and "fb" do nothing, and no form opens when no
            // activity matches.
            if (sn_id.Equals("li"))
            {
                ListItem tmpItem = new LinkedInItem();
                Account user = this.SocialNetworkMap[sn_id].GetConnectedUser();
                tmpItem.UserFirstName = user.FirstName;
                tmpItem.UserLastName = user.LastName;
                tmpItem.UserPicture = user.UserSquarePictureURL;
                tmpItem.Timestamp = DateTime.Now;
                tmpItem.SortOrder = tmpItem.Timestamp;
                tmpItem.ItemType = "comment";
                for (int i = 0; i < ActualActivitys.Count; i++)
                {
                    if (ActualActivitys[i].ItemId == post_id)
                    {
                        InteractionFormComment ifc = new InteractionFormComment(post_id, SocialNetworkMap[sn_id], (ListItem)ActualActivitys[i], tmpItem, this);
                        ifc.Show();
                        ifc.BringToFront();
                        break;
                    }
                }
            }
            else if (sn_id.Equals("fb"))
            {
                // For Facebook, the picture path comes from GraphAPI by user ID, and only
                // FacebookItem activities are searched.
                FacebookItem tmpFbItem = new FacebookItem();
                Account userFb = this.SocialNetworkMap[sn_id].GetConnectedUser();
                tmpFbItem.UserFirstName = userFb.FirstName;
                tmpFbItem.UserLastName = userFb.LastName;
                tmpFbItem.UserPicture = GraphAPI.GetPicturePath(userFb.UserID.ToString(), "fbuser_");
                tmpFbItem.Timestamp = DateTime.Now;
                tmpFbItem.SortOrder = tmpFbItem.Timestamp;
                tmpFbItem.ItemType = "comment";

                foreach (ListItem activity in ActualActivitys)
                {
                    FacebookItem item = activity as FacebookItem;
                    if (item != null && item.ItemId == post_id)
                    {
                        InteractionFormComment ifc_fb = new InteractionFormComment(post_id, SocialNetworkMap[sn_id], (ListItem)item, (ListItem)tmpFbItem, this);
                        ifc_fb.Show();
                        ifc_fb.BringToFront();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Interface method for like button
        /// </summary>
        /// <param name="id"></param>
        public void InteractionLikeIt(string id)
        {
            // Always goes to Facebook; true means like.
            SocialNetworkMap["fb"].LikeIt(true, id);
        }

        /// <summary>
        /// Interface method for dislike button
        /// </summary>
        /// <param name="id"></param>
        public void InteractionUnLikeIt(string id)
        {
            // Also Facebook only; false removes the like.
            SocialNetworkMap["fb"].LikeIt(false, id);
        }

        /// <summary>
        /// Interface method for deletion
        /// </summary>
        /// <param name="ObjectId"></param>
        /// <returns></returns>
        public bool InteractionDelete(string ObjectId)
        {
            // Returns the Facebook network's result unchanged.
            return ((FacebookNetwork)SocialNetworkMap["fb"]).DeleteFacebookObject(ObjectId);
        }

        /// <summary>
        /// callback after publish message
        /// </summary>
        /// <param name="ar"></param>
        private void PublishCallback(IAsyncResult ar)
        {
            // EndInvoke completes the asynchronous publish call and rethrows on this thread any
            // exception that call threw.
            publishDelegate.EndInvoke(ar);
        }
    }
}
