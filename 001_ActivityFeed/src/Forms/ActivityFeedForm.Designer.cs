namespace ActivityFeed.Forms
{
    partial class ActivityFeedForm : System.Windows.Forms.UserControl, ActivityFeed.Base.Observer.IObserver
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStripTop;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSocialNetwork;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabALL;
        private DevExpress.XtraTab.XtraTabPage tabFB;
        private DevExpress.XtraTab.XtraTabPage tabLI;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private DevExpress.XtraEditors.ButtonEdit tbSearch;
        private DevExpress.XtraGrid.GridControl gridControlContacts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewContacts;
        private DevExpress.XtraGrid.Columns.GridColumn SnIndicator;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn name;
        private System.Windows.Forms.PictureBox loadingImage;
        private System.Windows.Forms.ToolStripMenuItem MenuFacebook;
        private System.Windows.Forms.ToolStripMenuItem MenuItemConnectFB;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUpdateContactlistFB;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUpdateActivitiesFB;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMailboxFB;
        private System.Windows.Forms.ToolStripMenuItem MenuLinkedIn;
        private System.Windows.Forms.ToolStripMenuItem MenuItemConnectLI;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUpdateContactlistLI;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUpdateActivitiesLI;
        private System.Windows.Forms.ToolStripMenuItem MenuSettings;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMailboxLI;
        private System.Windows.Forms.WebBrowser ActivityBrowser;
        private DevExpress.XtraGrid.Columns.GridColumn cCount;
        private System.Windows.Forms.ToolStripMenuItem MenuTwitter;
        private System.Windows.Forms.ToolStripMenuItem MenuItemConnectTW;
        private DevExpress.XtraTab.XtraTabPage tabTW;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUpdateContactlistTW;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUpdateActivitiesTW;
        private System.Windows.Forms.ToolStripMenuItem MenuItemLogoutFB;
        private System.Windows.Forms.ToolStripMenuItem MenuItemLogoutLI;
        private System.Windows.Forms.ToolStripMenuItem MenuItemLogoutTW;
        private UserInfoForm UserInfoPopUp;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                base.Dispose(disposing);
            }
            catch (System.Exception e)
            {
                ActivityFeed.Base.Logger.ErrorInstance.WriteLog(e.Message, e.StackTrace, "ActivityFeedForm.Dispose()");
            }
        }

        private System.Collections.Generic.Dictionary<string, bool> connectedList;
        private System.Collections.Generic.Dictionary<string, bool> pimeroSyncList;
        private System.Collections.Generic.Dictionary<string, bool> runningUpdateList;

        private System.Timers.Timer updateTimer;
        private System.Timers.Timer updateTimerBlocker;

        private bool connected;
        public static bool DEBUG = false;

        private static ConnectSocialNetworkDelegate connectFacebookDelegate;
        private static ConnectSocialNetworkDelegate connectLinkedInDelegate;
        private System.Collections.Generic.List<string> hiddenClasses;
        private System.EventHandler<ActivityFeed.Base.Observer.ObserverEventArgs> observerHandler;
        private UpdateActivitiesDelegate updateActivitiesFacebookDelegate;
        private UpdateActivitiesDelegate updateActivitiesLinkedInDelegate;
        private UpdateActivitiesDelegate updateActivitiesTwitterDelegate;
        private PublishDelegate publishDelegate;
        private UpdateContactListDelegate updateContactListFacebookDelegate;
        private UpdateContactListDelegate updateContactListLinkedInDelegate;
        private UpdateContactListDelegate updateContactListTwitterDelegate;
        private ConnectSocialNetworkDelegate connectTwitterDelegate;
        private System.EventHandler simpleHandler;
        private System.EventHandler<ActivityFeed.Base.Observer.ObserverEventArgs> secondObserverHandler;
        private System.EventHandler<ActivityFeed.Base.Observer.ObserverEventArgs> thirdObserverHandler;
        private System.EventHandler<ActivityFeed.Base.Observer.ObserverEventArgs> fourthObserverHandler;
    }
}
