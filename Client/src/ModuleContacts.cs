/*
 * Builds the contacts page as a ribbon page. The constructor docks a grid view and a split view
 * into this control and shows the grid. InitializeModule then fills the given ribbon page with a
 * view group, a contact group and a communication group. Every command closure reads the view
 * field when it is clicked, not when it is built, so after the Cards, Table or Split buttons
 * switch views, later commands act on the newly shown view. Network menus are added only when a
 * feed was passed in. All account changes made from them go through Store, which saves the contact
 * and reloads the shown view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using ActivityFeed.Forms;
using System.Windows.Forms;
using BLL;
using BLL.Config;
using ContactControls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ModuleBase;
using StandardModules;

namespace Client
{
    /// <summary>
    /// The contacts page: hosts the contact list (grid and cards) and the split view, one shown at a
    /// time, with new, edit and delete and 019's other contact commands (ModuleContacts.Commands.cs)
    /// on its ribbon page. With the activity feed, the split view
    /// shows the focused contact's network info from the feed, and the page links the contact with
    /// a network account through the feed's merge dialog.
    /// </summary>
    public partial class ModuleContacts : UserControl, IRibbonPage
    {
        /// <summary>
        /// Captions for all ribbon items are looked up by key in this resource set;
        /// ResourceManager.GetString gives null for a key the set lacks.
        /// </summary>
        static readonly ResourceManager strings = new ResourceManager("StandardModules.Resources", typeof(ModuleToday).Assembly);
        readonly ContactGridView grid = new ContactGridView();
        readonly ContactSplitView split = new ContactSplitView();
        readonly ActivityFeedForm feed;
        /// <summary>
        /// The view every ribbon command acts on. Show sets it and at the same time makes it the
        /// only visible one of grid and split.
        /// </summary>
        ContactBaseView view;

        public string ModuleName { get { return "ModuleContacts"; } }
        public string DisplayName { get { return "Contacts"; } }

        public ModuleContacts(ActivityFeedForm feed)
        {
            this.feed = feed;
            // Without a feed, the split view's request for network info gets no handler. With one,
            // the request's parameter values are cast to string, so a non-string value throws; the
            // feed's answer goes back into the split view.
            if (feed != null)
                split.SocialUserInfosNeeded += delegate(object s, ActivityFeed.Base.Observer.ObserverEventArgs e) {
                    split.SetSocialUserInfo(feed.GetUserInfo(e.Params.Values.Cast<string>().ToList())); };
            foreach (ContactBaseView v in new ContactBaseView[] { grid, split })
            {
                v.Dock = DockStyle.Fill;
                // Both views start hidden; Show makes exactly one of them visible.
                v.Visible = false;
                Controls.Add(v);
                // The reload goes to the view shown when the event fires, read from the field, not
                // to v, the view that raised it.
                v.EditContactDialog += delegate(object s, ContactEventArgs e) { Dialogs.EditContact(e.Contact); view.ReloadData(); };
            }
            // The grid is the start view, so view is set before any ribbon command can run.
            Show(grid);
        }

        void Show(ContactBaseView shown)
        {
            view = shown;
            grid.Visible = shown == grid;
            split.Visible = shown == split;
        }

        public void InitializeModule(string culture, RibbonPage ribbonPage, string pathToUserSettingsDir)
        {
            grid.InitializeView(pathToUserSettingsDir, ribbonPage);
            split.InitializeView(pathToUserSettingsDir, ribbonPage);
            RibbonPageGroup views = new RibbonPageGroup(strings.GetString("MOD_GROUP_VIEW"));
            ribbonPage.Groups.Add(views);
            Button(views, "MOD_FUNC_CARDS", delegate { ShowGrid(UserLocalConfig.ContactViewModes.Cards); });
            Button(views, "MOD_FUNC_TABLE", delegate { ShowGrid(UserLocalConfig.ContactViewModes.List); });
            Button(views, "MOD_FUNC_SPLIT", delegate { Show(split); split.LoadData(true); });
            ViewCommands(views);
            RibbonPageGroup group = new RibbonPageGroup(DisplayName);
            ribbonPage.Groups.Add(group);
            Button(group, "MOD_FUNC_NEWCONTACT", delegate {
                // In the split view a new contact is made and edited in place. The other views
                // open the edit dialog with no contact, then reload.
                if (view == split) { split.CreateNewContact(); split.SetInEditMode(); }
                else { Dialogs.EditContact(null); view.ReloadData(); } });
            Button(group, "MOD_FUNC_EDITCONTACT", delegate {
                if (view == split) split.SetInEditMode();
                else if (view.FocusedContact != null) { Dialogs.EditContact(view.FocusedContact); view.ReloadData(); } });
            Button(group, "MOD_FUNC_DELCONTACT", delegate { view.DeleteSelectedContacts(); });
            ContactCommands(group);
            RibbonPageGroup comm = new RibbonPageGroup(strings.GetString("MOD_GROUP_COMM"));
            ribbonPage.Groups.Add(comm);
            CommunicateCommands(comm);
            // Without a feed the page has no network menus at all.
            if (feed == null)
                return;
            // Each call gives a caption key, the feed's account dialog, a getter and a setter for
            // that network's id on the contact, a send caption key, a send action and a website
            // action.
            Network(comm, "SN_MOD_FUNC_FACEBOOK_MENU", feed.ExtGetFacebookUserIdByDialog, c => c.FacebookId, (c, id) => c.FacebookId = id,
                "SN_MOD_FUNC_FB_TOWALL", feed.ExtSendFacebookMessageToWall, feed.ExtGoToAccountWebsiteFacebook);
            Network(comm, "SN_MOD_FUNC_LINKEDIN_MENU", feed.ExtGetLinkedInUserIdByDialog, c => c.LinkedinId, (c, id) => c.LinkedinId = id,
                "SN_MOD_FUNC_SEND_PRIVATE_MSG", feed.ExtSendMessageToLinkedInUser, feed.ExtGoToAccountWebsiteLinkedIn);
            Network(comm, "SN_MOD_FUNC_TWITTER_MENU", feed.ExtGetTwitterUserIdByDialog, c => c.TwitterId, (c, id) => c.TwitterId = id,
                "SN_MOD_FUNC_SEND_DIRECT_MSG", feed.ExtSendTwitterDirectMessage, feed.ExtGoToAccountWebsiteTwitter);
        }

        /// <summary>
        /// A network's menu: link the focused contact with the account chosen in the feed's dialog,
        /// send to the selected contacts' accounts through the feed's form, open the focused
        /// contact's account website, remove the contact's account.
        /// </summary>
        void Network(RibbonPageGroup group, string key, Func<FolderContactItem, string> dialog, Func<FolderContactItem, string> get,
            Action<FolderContactItem, string> store, string send, Action<List<string>> sendTo, Action<string> website)
        {
            // The submenu is made on the ribbon's bar manager; the four items below go into its
            // links, not into the group.
            BarSubItem menu = new BarSubItem(group.Ribbon.Manager, strings.GetString(key));
            group.ItemLinks.Add(menu);
            Button(group, "SN_MOD_FUNC_CONNECT_ACCOUNT", Store(dialog, store), menu);
            // The list has one id per selected contact, in selection order. A contact with no
            // account adds its null or empty id, which is passed on as it is.
            Button(group, send, delegate { sendTo(view.SelectedContacts.Select(get).ToList()); }, menu);
            Button(group, "SN_MOD_FUNC_ACCOUNT_WEBSITE", delegate {
                // Opens the website only when a contact is focused and its id for this network is
                // non-empty.
                if (view.FocusedContact != null && !string.IsNullOrEmpty(get(view.FocusedContact))) website(get(view.FocusedContact)); }, menu);
            // Detaching stores an empty string, not null, because Store ignores null. For example,
            // the function gives "", the id is not null, so the setter clears the field, the
            // contact is saved and the view reloads.
            Button(group, "SN_MOD_FUNC_DETACH_ACCOUNT", Store(c => "", store), menu);
        }

        /// <summary>Stores the id the function gives for the focused contact (none: nothing) as its account.</summary>
        ItemClickEventHandler Store(Func<FolderContactItem, string> dialog, Action<FolderContactItem, string> store)
        {
            return delegate {
                // The focused contact is read at click time. With none focused, id stays null and
                // nothing happens.
                FolderContactItem contact = view.FocusedContact;
                string id = contact == null ? null : dialog(contact);
                // A null from the function leaves the contact untouched and unsaved.
                if (id == null)
                    return;
                store(contact, id);
                // Saving before the reload makes the reloaded view show the new id.
                contact.Save();
                view.ReloadData(); };
        }

        /// <summary>
        /// A key missing from the resources gives a button with a null caption.
        /// </summary>
        static BarButtonItem Button(RibbonPageGroup group, string key, ItemClickEventHandler click, BarSubItem menu = null)
        {
            return Item(group, strings.GetString(key), click, menu);
        }

        /// <summary>
        /// The item is added to the submenu when one is given and straight to the group otherwise.
        /// </summary>
        static BarButtonItem Item(RibbonPageGroup group, string caption, ItemClickEventHandler click, BarSubItem menu = null)
        {
            BarButtonItem item = new BarButtonItem(group.Ribbon.Manager, caption);
            item.ItemClick += click;
            (menu == null ? group.ItemLinks : menu.ItemLinks).Add(item);
            return item;
        }

        /// <summary>
        /// Both views keep their layouts, whichever one is shown.
        /// </summary>
        public void LoadLayout(string pathToUserSettingsDir) { grid.LoadLayout(pathToUserSettingsDir); split.LoadLayout(pathToUserSettingsDir); }
        public void SaveLayout(string pathToUserSettingsDir) { grid.SaveLayout(pathToUserSettingsDir); split.SaveLayout(pathToUserSettingsDir); }
        /// <summary>
        /// Only the shown view loads its data; the hidden one loads when it is switched to.
        /// </summary>
        public void LoadData() { view.LoadData(true); }
        public void UnloadModule(bool programExit) { }
    }
}
