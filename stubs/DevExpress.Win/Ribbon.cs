// Stand-in for DevExpress.XtraBars.Ribbon: RibbonControl (a control docked at the top: a strip of
// page tabs above a ToolStrip with the selected page's groups, large glyphs over captions),
// RibbonPage, RibbonPageGroup, RibbonStatusBar (a StatusStrip), RibbonForm, ApplicationMenu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, MacOffice }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    /// <summary>The bar manager of a ribbon: items created on it appear in its pages and menus.</summary>
    public partial class RibbonBarManager : BarManager
    {
        public RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; private set; }
    }

    public partial class RibbonPageGroup : Component
    {
        string text = "";
        bool visible = true;
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.CollectionChanged += delegate { Changed(); }; }
        public RibbonPageGroup(string text) : this() { this.text = text; }
        public string Text { get { return text; } set { text = value; Changed(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool ShowCaptionButton { get; set; }
        public bool AllowMinimize { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public Image Glyph { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonPage Page { get; internal set; }
        public RibbonControl Ribbon { get { return Page == null ? null : Page.Ribbon; } }
        /// <summary>
        /// This stub never raises CaptionButtonClick and draws no caption button, even when
        /// ShowCaptionButton is true; the library shows that button in the group caption and raises
        /// this event when it is clicked.
        /// </summary>
        public event EventHandler CaptionButtonClick;
        void Changed() { if (Page != null) Page.Changed(); }
    }

    public partial class RibbonPageGroupCollection : CollectionBase
    {
        readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public RibbonPageGroup this[int index] { get { return (RibbonPageGroup)List[index]; } }
        public RibbonPageGroup this[string text] { get { foreach (RibbonPageGroup g in List) if (g.Text == text) return g; return null; } }
        public int Add(RibbonPageGroup g) { g.Page = page; int n = List.Add(g); page.Changed(); return n; }
        public RibbonPageGroup Add() { RibbonPageGroup g = new RibbonPageGroup(); Add(g); return g; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (RibbonPageGroup g in groups) Add(g); }
        public void Remove(RibbonPageGroup g) { List.Remove(g); page.Changed(); }
        public int IndexOf(RibbonPageGroup g) { return List.IndexOf(g); }
        public void Insert(int index, RibbonPageGroup g) { g.Page = page; List.Insert(index, g); page.Changed(); }
        protected override void OnClearComplete() { page.Changed(); }
    }

    public partial class RibbonPage : Component
    {
        string text = "";
        bool visible = true;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { this.text = text; }
        public string Text { get { return text; } set { text = value; Changed(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public RibbonPageGroupCollection Groups { get; private set; }
        public RibbonControl Ribbon { get; internal set; }
        internal void Changed() { if (Ribbon != null) Ribbon.ScheduleRebuild(); }
    }

    public partial class RibbonPageCollection : CollectionBase
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public RibbonPage this[int index] { get { return (RibbonPage)List[index]; } }
        public RibbonPage this[string text] { get { foreach (RibbonPage p in List) if (p.Text == text) return p; return null; } }
        public int Add(RibbonPage page) { page.Ribbon = ribbon; int n = List.Add(page); if (ribbon.SelectedPage == null) ribbon.SelectedPage = page; ribbon.ScheduleRebuild(); return n; }
        public RibbonPage Add(string text) { RibbonPage p = new RibbonPage(text); Add(p); return p; }
        public void AddRange(RibbonPage[] pages) { foreach (RibbonPage p in pages) Add(p); }
        public void Insert(int index, RibbonPage page) { page.Ribbon = ribbon; List.Insert(index, page); ribbon.ScheduleRebuild(); }
        public void Remove(RibbonPage page) { List.Remove(page); if (ribbon.SelectedPage == page) ribbon.SelectedPage = Count > 0 ? this[0] : null; ribbon.ScheduleRebuild(); }
        public int IndexOf(RibbonPage page) { return List.IndexOf(page); }
        public bool Contains(RibbonPage page) { return List.Contains(page); }
    }

    public partial class RibbonPageCategory : Component
    {
        public string Text { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; }
    }

    public partial class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page) { Page = page; }
        public RibbonPage Page { get; private set; }
    }
    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    /// <summary>The ribbon: page tabs and the selected page's groups of large buttons.</summary>
    public partial class RibbonControl : Control, ISupportInitialize
    {
        readonly RibbonBarManager manager;
        readonly ToolStrip tabs, body;
        RibbonPage selectedPage;
        bool rebuildPending;
        int initCount;

        public event EventHandler SelectedPageChanged;
        public event RibbonPageChangingEventHandler SelectedPageChanging;
        public event ItemClickEventHandler ItemClick { add { manager.ItemClick += value; } remove { manager.ItemClick -= value; } }
        public event EventHandler ApplicationButtonClick;

        public RibbonControl()
        {
            manager = new RibbonBarManager(this);
            Pages = new RibbonPageCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            tabs = new ToolStrip();
            tabs.GripStyle = ToolStripGripStyle.Hidden;
            tabs.Dock = DockStyle.Top;
            tabs.RenderMode = ToolStripRenderMode.System;
            body = new ToolStrip();
            body.GripStyle = ToolStripGripStyle.Hidden;
            body.Dock = DockStyle.Fill;
            body.ImageScalingSize = new Size(32, 32);
            body.AutoSize = false;
            body.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            Controls.Add(body);
            Controls.Add(tabs);
            Dock = DockStyle.Top;
            Height = 116;
        }

        public RibbonBarManager Manager { get { return manager; } }
        public BarItems Items { get { return manager.Items; } }
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get { return manager.RepositoryItems; } }
        public RibbonPageCollection Pages { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public int MaxItemId { get { return manager.MaxItemId; } set { manager.MaxItemId = value; } }
        public PopupMenuBase ApplicationButtonDropDownControl { get; set; }
        public Image ApplicationIcon { get; set; }
        public string ApplicationButtonText { get; set; }
        public string ApplicationCaption { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        /// <summary>
        /// RibbonStyle and ShowPageHeadersMode are only stored here and nothing reads them, while
        /// the library repaints the ribbon in the chosen style and hides or shows the page headers
        /// by the mode.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public bool ShowExpandCollapseButton { get; set; }
        /// <summary>
        /// Minimized and AllowMinimizeRibbon are only stored in this stub, and Rebuild always shows
        /// the full page body; the library's ribbon collapses to its page headers when Minimized is
        /// set.
        /// </summary>
        public bool Minimized { get; set; }
        public bool AllowMinimizeRibbon { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public BarItem ExpandCollapseItem { get; } = new BarButtonItem();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return manager.LookAndFeel; } }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (selectedPage == value) return;
                if (value != null && SelectedPageChanging != null) { RibbonPageChangingEventArgs e = new RibbonPageChangingEventArgs(value); SelectedPageChanging(this, e); if (e.Cancel) return; }
                selectedPage = value;
                ScheduleRebuild();
                if (SelectedPageChanged != null) SelectedPageChanged(this, EventArgs.Empty);
            }
        }

        internal void ScheduleRebuild()
        {
            if (initCount > 0) return;
            if (!IsHandleCreated) { Rebuild(); return; }
            if (rebuildPending) return;
            rebuildPending = true;
            BeginInvoke((MethodInvoker)delegate { rebuildPending = false; Rebuild(); });
        }

        /// <summary>Shows the page tabs and the selected page's groups.</summary>
        public void Rebuild()
        {
            tabs.SuspendLayout(); body.SuspendLayout();
            Clear(tabs.Items); Clear(body.Items);
            if (ApplicationButtonDropDownControl != null || ApplicationIcon != null)
            {
                ToolStripDropDownButton app = new ToolStripDropDownButton(ApplicationButtonText ?? "", ApplicationIcon);
                app.DropDown = new ContextMenuStrip();
                app.DropDownOpening += delegate
                {
                    if (ApplicationButtonClick != null) ApplicationButtonClick(this, EventArgs.Empty);
                    if (ApplicationButtonDropDownControl != null) ApplicationButtonDropDownControl.FillDropDown(app.DropDown);
                };
                app.DropDownItems.Add("");
                tabs.Items.Add(app);
            }
            // Quick access toolbar links always go into the tab strip, whatever ToolbarLocation
            // holds, even Hidden; the library places that toolbar above or below the ribbon, or
            // hides it, by that setting.
            foreach (BarItemLink l in Toolbar.ItemLinks) tabs.Items.Add(l.Item.CreateToolStripItem(l, false));
            foreach (RibbonPage p in Pages)
            {
                if (!p.Visible) continue;
                RibbonPage page = p;
                ToolStripButton tab = new ToolStripButton(p.Text);
                tab.Checked = p == selectedPage;
                tab.Click += delegate { SelectedPage = page; };
                tabs.Items.Add(tab);
            }
            if (selectedPage != null)
            {
                foreach (RibbonPageGroup g in selectedPage.Groups)
                {
                    if (!g.Visible) continue;
                    if (body.Items.Count > 0) body.Items.Add(new ToolStripSeparator());
                    bool first = true;
                    foreach (BarItemLink l in g.ItemLinks)
                    {
                        if (!l.Visible) continue;
                        if (l.BeginGroup && !first) body.Items.Add(new ToolStripSeparator());
                        ToolStripItem t = l.Item.CreateToolStripItem(l, true);
                        t.AutoToolTip = true;
                        body.Items.Add(t);
                        first = false;
                    }
                    ToolStripLabel caption = new ToolStripLabel(g.Text);
                    caption.ForeColor = SystemColors.GrayText;
                    caption.Alignment = ToolStripItemAlignment.Left;
                    caption.TextAlign = ContentAlignment.BottomCenter;
                    caption.Font = new Font(Font.FontFamily, 7f);
                    body.Items.Add(caption);
                }
            }
            tabs.ResumeLayout(); body.ResumeLayout();
            if (StatusBar != null) StatusBar.Rebuild();
        }

        static void Clear(ToolStripItemCollection items)
        {
            List<ToolStripItem> list = new List<ToolStripItem>();
            foreach (ToolStripItem t in items) list.Add(t);
            items.Clear();
            foreach (ToolStripItem t in list) t.Dispose();
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; ScheduleRebuild(); }
        public void SetPopupContextMenu(Control c, PopupMenuBase menu) { manager.SetPopupContextMenu(c, menu); }
    }

    public partial class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(RibbonControl ribbon) { Ribbon = ribbon; ItemLinks = new BarItemLinkCollection(this); ItemLinks.CollectionChanged += delegate { ribbon.ScheduleRebuild(); }; }
        public RibbonControl Ribbon { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    /// <summary>A status bar of item links at the bottom of a ribbon form.</summary>
    public partial class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { Dock = DockStyle.Bottom; SizingGrip = false; ItemLinks = new BarItemLinkCollection(this); ItemLinks.CollectionChanged += delegate { Rebuild(); }; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        internal void Rebuild()
        {
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem t in Items) old.Add(t);
            Items.Clear();
            foreach (ToolStripItem t in old) t.Dispose();
            foreach (BarItemLink l in ItemLinks) { if (l.BeginGroup && Items.Count > 0) Items.Add(new ToolStripSeparator()); Items.Add(l.Item.CreateToolStripItem(l, false)); }
        }
    }

    public partial class RibbonForm : XtraForm
    {
        RibbonControl ribbon;
        public RibbonControl Ribbon { get { return ribbon; } set { ribbon = value; } }
        public RibbonStatusBar StatusBar { get; set; }
        public bool AllowDisplayRibbon { get; set; } = true;
        public bool AutoHideRibbon { get; set; }
    }

    /// <summary>The ribbon's application button menu.</summary>
    public partial class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }
        /// <summary>
        /// The pane properties are only stored in this stub and no pane is ever shown, while the
        /// library's application menu displays its right and bottom panes with these controls and
        /// this width.
        /// </summary>
        public Control RightPaneControlContainer { get; set; }
        public Control BottomPaneControlContainer { get; set; }
        public bool ShowRightPane { get; set; }
        public int RightPaneWidth { get; set; }
    }
}
