using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ActivityFeed.Base.Observer;
using ActivityFeed.Forms;
using BLL;
using DevExpress.XtraBars.Ribbon;
using ModuleBase;

namespace Client
{
    /// <summary>
    /// The activity feed page: hosts the feed control with its data in the data dir's Social
    /// folder, hands it the readable contacts when it asks and saves its settings on exit.
    /// </summary>
    public class FeedPage : UserControl, IRibbonPage
    {
        readonly ActivityFeedForm feed;

        /// <summary>The feed control, for the pages that hand it the contact views' requests.</summary>
        public ActivityFeedForm Feed { get { return feed; } }

        public string ModuleName { get { return "ActivityFeed"; } }
        public string DisplayName { get { return "Social"; } }

        public FeedPage()
        {
            feed = new ActivityFeedForm(Path.Combine(App.DataDir, "Social"));
            feed.Dock = DockStyle.Fill;
            EventHandler<ObserverEventArgs> contacts = delegate {
                feed.PimeroContacts = new List<FolderContactItem>(App.Instance.GetContactsReadable(App.Instance.GetAppSession())); };
            feed.PimeroContactsNeeded += contacts;
            feed.GartarelContactsNeeded += contacts;
            Controls.Add(feed);
        }

        public void InitializeModule(string culture, RibbonPage ribbonPage, string pathToUserSettingsDir) { }
        public void LoadLayout(string pathToUserSettingsDir) { }
        public void SaveLayout(string pathToUserSettingsDir) { }
        public void LoadData() { }
        public void UnloadModule(bool programExit) { feed.SaveSettings(); }
    }
}
