using System;
using System.Linq;
using System.Resources;
using ActivityFeed.Forms;
using System.Windows.Forms;
using BLL;
using ContactControls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ModuleBase;
using StandardModules;

namespace Client
{
    /// <summary>
    /// The contacts page: hosts the contact list (grid and cards) and the split view, one shown at a
    /// time, with new, edit and delete on its ribbon page. With the activity feed, the split view
    /// shows the focused contact's network info from the feed, and the page links the contact with
    /// a network account through the feed's merge dialog.
    /// </summary>
    public class ModuleContacts : UserControl, IRibbonPage
    {
        static readonly ResourceManager strings = new ResourceManager("StandardModules.Resources", typeof(ModuleToday).Assembly);
        readonly ContactGridView grid = new ContactGridView();
        readonly ContactSplitView split = new ContactSplitView();
        readonly ActivityFeedForm feed;
        ContactBaseView view;

        public string ModuleName { get { return "ModuleContacts"; } }
        public string DisplayName { get { return "Contacts"; } }

        public ModuleContacts(ActivityFeedForm feed)
        {
            this.feed = feed;
            if (feed != null)
                split.SocialUserInfosNeeded += delegate(object s, ActivityFeed.Base.Observer.ObserverEventArgs e) {
                    split.SetSocialUserInfo(feed.GetUserInfo(e.Params.Values.Cast<string>().ToList())); };
            foreach (ContactBaseView v in new ContactBaseView[] { grid, split })
            {
                v.Dock = DockStyle.Fill;
                v.Visible = false;
                Controls.Add(v);
                v.EditContactDialog += delegate(object s, ContactEventArgs e) { Dialogs.EditContact(e.Contact); view.ReloadData(); };
            }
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
            Button(views, "MOD_FUNC_CARDS", delegate { Show(grid); grid.LoadData(true); });
            Button(views, "MOD_FUNC_SPLIT", delegate { Show(split); split.LoadData(true); });
            RibbonPageGroup group = new RibbonPageGroup(DisplayName);
            ribbonPage.Groups.Add(group);
            Button(group, "MOD_FUNC_NEWCONTACT", delegate { Dialogs.EditContact(null); view.ReloadData(); });
            Button(group, "MOD_FUNC_EDITCONTACT", delegate {
                if (view.FocusedContact != null) { Dialogs.EditContact(view.FocusedContact); view.ReloadData(); } });
            Button(group, "MOD_FUNC_DELCONTACT", delegate { view.DeleteSelectedContacts(); });
            if (feed == null)
                return;
            RibbonPageGroup link = new RibbonPageGroup(strings.GetString("SN_MOD_FUNC_CONNECT_ACCOUNT"));
            ribbonPage.Groups.Add(link);
            Link(link, "SN_MOD_FUNC_FACEBOOK_MENU", feed.ExtGetFacebookUserIdByDialog, (c, id) => c.FacebookId = id);
            Link(link, "SN_MOD_FUNC_LINKEDIN_MENU", feed.ExtGetLinkedInUserIdByDialog, (c, id) => c.LinkedinId = id);
            Link(link, "SN_MOD_FUNC_TWITTER_MENU", feed.ExtGetTwitterUserIdByDialog, (c, id) => c.TwitterId = id);
        }

        /// <summary>A button linking the focused contact with the account chosen in the feed's dialog.</summary>
        void Link(RibbonPageGroup group, string key, Func<FolderContactItem, string> dialog, Action<FolderContactItem, string> store)
        {
            Button(group, key, delegate {
                FolderContactItem contact = view.FocusedContact;
                string id = contact == null ? null : dialog(contact);
                if (id == null)
                    return;
                store(contact, id);
                contact.Save();
                view.ReloadData(); });
        }

        static void Button(RibbonPageGroup group, string key, ItemClickEventHandler click)
        {
            BarButtonItem item = new BarButtonItem(group.Ribbon.Manager, strings.GetString(key));
            item.ItemClick += click;
            group.ItemLinks.Add(item);
        }

        public void LoadLayout(string pathToUserSettingsDir) { grid.LoadLayout(pathToUserSettingsDir); split.LoadLayout(pathToUserSettingsDir); }
        public void SaveLayout(string pathToUserSettingsDir) { grid.SaveLayout(pathToUserSettingsDir); split.SaveLayout(pathToUserSettingsDir); }
        public void LoadData() { view.LoadData(true); }
        public void UnloadModule(bool programExit) { }
    }
}
