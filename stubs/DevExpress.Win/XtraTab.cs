// Stand-in for DevExpress.XtraTab: XtraTabControl on TabControl with XtraTabPage on TabPage.
// Pages with PageVisible = false are taken out of the tab row and put back in their order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Keeps every page, shown or hidden, in XtraTabPageCollection and mirrors only the visible
    /// ones into the base TabControl's tab row through SyncPages. SyncPages runs after each
    /// collection change, PageVisible or Image change, EndInit and control creation. It is skipped
    /// while BeginInit calls are open. It sets a syncing flag so that rebuilding the row raises no
    /// SelectedPageChanging or SelectedPageChanged and adopts no page. lastSelected remembers the
    /// page shown before a switch, so both events can report it.
    /// </summary>
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabPageChangedEventArgsAction { }

    public partial class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public partial class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public partial class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        public XtraTabPage() { Appearance = new PageAppearance(); UseVisualStyleBackColor = false; }
        public XtraTabPage(string text) : this() { Text = text; }
        public bool PageVisible { get { return pageVisible; } set { if (pageVisible == value) return; pageVisible = value; if (TabControlOwner != null) TabControlOwner.SyncPages(); } }
        public bool PageEnabled { get; set; } = true;
        Image image;
        /// <summary>The picture in the page's tab.</summary>
        public Image Image { get { return image; } set { image = value; if (TabControlOwner != null) TabControlOwner.SyncPages(); } }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        public SuperToolTip SuperTip { get; set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public PageAppearance Appearance { get; private set; }
        public XtraTabControl TabControlOwner { get; internal set; }
        /// <summary>The tab control holding this page.</summary>
        public XtraTabControl TabControl { get { return TabControlOwner ?? Parent as XtraTabControl; } }
    }

    public partial class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public partial class XtraTabPageCollection : IEnumerable
    {
        readonly XtraTabControl owner;
        readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public int Count { get { return pages.Count; } }
        public XtraTabPage this[int index] { get { return pages[index]; } }
        public XtraTabPage Add(string text) { XtraTabPage p = new XtraTabPage(text); Add(p); return p; }
        public void Add(XtraTabPage page) { if (pages.Contains(page)) return; page.TabControlOwner = owner; pages.Add(page); owner.SyncPages(); }
        public void AddRange(XtraTabPage[] newPages) { foreach (XtraTabPage p in newPages) { if (pages.Contains(p)) continue; p.TabControlOwner = owner; pages.Add(p); } owner.SyncPages(); }
        public void Insert(int index, XtraTabPage page) { page.TabControlOwner = owner; pages.Insert(index, page); owner.SyncPages(); }
        public void Remove(XtraTabPage page) { pages.Remove(page); page.TabControlOwner = null; owner.SyncPages(); }
        public void RemoveAt(int index) { Remove(pages[index]); }
        public void Clear() { foreach (XtraTabPage p in pages) p.TabControlOwner = null; pages.Clear(); owner.SyncPages(); }
        public bool Contains(XtraTabPage page) { return pages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return pages.IndexOf(page); }
        public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }
        internal void Adopt(XtraTabPage page) { if (!pages.Contains(page)) { page.TabControlOwner = owner; pages.Add(page); } }
    }

    public partial class XtraTabControl : TabControl, ISupportInitialize
    {
        readonly XtraTabPageCollection pages;
        XtraTabPage lastSelected, pendingSelected;
        bool syncing;
        int initCount;
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        /// <summary>
        /// Nothing raises this event, and ShowCloseButton and ClosePageButtonShowMode draw no close
        /// button, unlike DevExpress, where the button is shown and clicking it raises this event.
        /// </summary>
        public event EventHandler CloseButtonClick;

        public XtraTabControl() { pages = new XtraTabPageCollection(this); Appearance = new AppearanceObject(); AppearancePage = new PageAppearance(); }
        public new XtraTabPageCollection TabPages { get { return pages; } }
        public new AppearanceObject Appearance { get; private set; }
        public PageAppearance AppearancePage { get; private set; }
        public object Images { get; set; }
        /// <summary>
        /// HeaderLocation and ShowTabHeader are only stored: the tabs stay on top and always show,
        /// unlike DevExpress, which moves or hides the header row.
        /// </summary>
        public TabHeaderLocation HeaderLocation { get; set; }
        public DefaultBoolean ShowTabHeader { get; set; }
        public DevExpress.XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { pendingSelected = value; if (value != null && base.TabPages.Contains(value)) SelectedTab = value; }
        }
        public int SelectedTabPageIndex
        {
            get { XtraTabPage p = SelectedTabPage; return p == null ? -1 : pages.IndexOf(p); }
            set { if (value >= 0 && value < pages.Count) SelectedTabPage = pages[value]; }
        }

        /// <summary>Shows the visible pages in the tab row, in the collection's order.</summary>
        internal void SyncPages()
        {
            if (initCount > 0 || syncing) return;
            syncing = true;
            try
            {
                XtraTabPage sel = pendingSelected ?? SelectedTabPage;
                List<TabPage> wanted = new List<TabPage>();
                foreach (XtraTabPage p in pages) if (p.PageVisible) wanted.Add(p);
                SyncImages();
                bool same = wanted.Count == base.TabPages.Count;
                for (int i = 0; same && i < wanted.Count; i++) same = base.TabPages[i] == wanted[i];
                if (!same)
                {
                    SuspendLayout();
                    // the pages in place stay (an added page leaves the focused input alone); Mono's TabControl fails
                    // when the page holding the focus goes, so the focus moves to the tab row first
                    int keep = 0;
                    while (keep < wanted.Count && keep < base.TabPages.Count && base.TabPages[keep] == wanted[keep]) keep++;
                    if (keep < base.TabPages.Count && ContainsFocus) Focus();
                    while (base.TabPages.Count > keep) base.TabPages.RemoveAt(base.TabPages.Count - 1);
                    for (int i = keep; i < wanted.Count; i++) base.TabPages.Add(wanted[i]);
                    if (sel != null && wanted.Contains(sel)) SelectedTab = sel;
                    ResumeLayout();
                }
            }
            finally { syncing = false; }
            lastSelected = SelectedTabPage;
        }

        ImageList pageImages;

        /// <summary>Puts the pages' pictures into the tab row's image list.</summary>
        void SyncImages()
        {
            bool any = false;
            foreach (XtraTabPage p in pages) if (p.Image != null) { any = true; break; }
            if (!any) return;
            if (pageImages == null)
            {
                pageImages = new ImageList();
                pageImages.ColorDepth = ColorDepth.Depth32Bit;
                foreach (XtraTabPage p in pages) if (p.Image != null) { pageImages.ImageSize = new Size(Math.Min(32, p.Image.Width), Math.Min(32, p.Image.Height)); break; }
                ImageList = pageImages;
            }
            pageImages.Images.Clear();
            foreach (XtraTabPage p in pages)
            {
                if (p.Image == null) { p.ImageIndex = -1; continue; }
                pageImages.Images.Add(p.Image);
                p.ImageIndex = pageImages.Images.Count - 1;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage p = e.Control as XtraTabPage;
            if (p != null && !syncing) pages.Adopt(p);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (syncing || e.Cancel) return;
            TabPageChangingEventArgs c = new TabPageChangingEventArgs(lastSelected, e.TabPage as XtraTabPage);
            if (SelectedPageChanging != null) SelectedPageChanging(this, c);
            XtraTabPage target = e.TabPage as XtraTabPage;
            if (c.Cancel || (target != null && !target.PageEnabled)) e.Cancel = true;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (syncing) return;
            XtraTabPage prev = lastSelected;
            lastSelected = SelectedTabPage;
            if (prev != lastSelected && SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, lastSelected));
        }

        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            // Finds only page headers and leaves HitPoint unset, while DevExpress also reports the
            // page client area, header buttons and the point tested.
            XtraTabHitInfo hit = new XtraTabHitInfo();
            for (int i = 0; i < base.TabPages.Count; i++)
                if (GetTabRect(i).Contains(point)) { hit.Page = base.TabPages[i] as XtraTabPage; hit.HitTest = XtraTabHitTest.PageHeader; break; }
            return hit;
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; SyncPages(); }
        protected override void OnCreateControl() { base.OnCreateControl(); SyncPages(); }
    }

    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageHeaderButtons, PageClient }
    public partial class XtraTabHitInfo
    {
        public XtraTabPage Page { get; set; }
        public XtraTabHitTest HitTest { get; set; }
        public Point HitPoint { get; set; }
    }
}
