// Stand-in for DevExpress.XtraNavBar (explorer-bar style): NavBarControl, a scrollable panel of
// groups, each a caption bar above its control container; the chevron at a caption's right
// expands or collapses the group.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }

    public partial class NavBarGroupControlContainer : Panel
    {
        readonly DevExpress.XtraEditors.HiddenAnchors anchors;
        public NavBarGroupControlContainer() { BackColor = SystemColors.Window; anchors = new DevExpress.XtraEditors.HiddenAnchors(this); }
        public NavBarGroup OwnerGroup { get; internal set; }

        /// <summary>
        /// Its hidden controls follow their anchors; a height that the code gives the container is the height its group
        /// shows, and the groups below move with it.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            anchors.Place(this);
            base.OnSizeChanged(e);
            if (OwnerGroup != null && OwnerGroup.GroupClientHeight != Height) OwnerGroup.GroupClientHeight = Height;
        }
    }

    public partial class NavBarGroup : Component
    {
        bool expanded;
        string caption = "";
        NavBarGroupControlContainer container;
        int clientHeight = 100;
        bool visible = true;
        public NavBarGroup() { Appearance = new AppearanceObject(); AppearanceBackground = new AppearanceObject(); }
        public NavBarGroup(string caption) : this() { this.caption = caption; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        /// <summary>
        /// The hint is never shown as a tooltip in this stub.
        /// </summary>
        public string Hint { get; set; }
        public bool Expanded { get { return expanded; } set { if (expanded == value) return; expanded = value; Changed(); if (NavBar != null) NavBar.RaiseGroupExpandedChanged(this); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        /// <summary>
        /// GroupStyle is ignored here. Every group shows only its control container, unlike
        /// DevExpress, where the other styles list the group's item links.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public int GroupClientHeight { get { return clientHeight; } set { clientHeight = value; Changed(); } }
        public NavBarGroupControlContainer ControlContainer
        {
            get { return container; }
            set { container = value; if (value != null) value.OwnerGroup = this; Changed(); }
        }
        /// <summary>
        /// Neither image is drawn in the caption bar in this stub, unlike DevExpress.
        /// </summary>
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceBackground { get; private set; }
        public NavBarControl NavBar { get; internal set; }
        public event EventHandler ItemChanged;
        void Changed() { if (NavBar != null) NavBar.PerformLayout(); if (ItemChanged != null) ItemChanged(this, EventArgs.Empty); }
    }

    public partial class NavGroupCollection : CollectionBase
    {
        readonly NavBarControl owner;
        internal NavGroupCollection(NavBarControl owner) { this.owner = owner; }
        public NavBarGroup this[int index] { get { return (NavBarGroup)List[index]; } }
        public NavBarGroup this[string caption] { get { foreach (NavBarGroup g in List) if (g.Caption == caption) return g; return null; } }
        public int Add(NavBarGroup group) { group.NavBar = owner; int n = List.Add(group); owner.PerformLayout(); return n; }
        public NavBarGroup Add() { NavBarGroup g = new NavBarGroup(); Add(g); return g; }
        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) { g.NavBar = owner; List.Add(g); } owner.PerformLayout(); }
        public void Remove(NavBarGroup group) { List.Remove(group); owner.PerformLayout(); }
        public int IndexOf(NavBarGroup group) { return List.IndexOf(group); }
    }

    public partial class NavBarHitInfo
    {
        public NavBarGroup Group { get; internal set; }
        public bool InGroupCaption { get; internal set; }
        public bool InGroupButton { get; internal set; }
        public bool InGroup { get { return Group != null; } }
        public Point HitPoint { get; internal set; }
    }

    public partial class NavBarAppearances
    {
        public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject GroupBackground { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
    }

    public partial class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowExpandButton { get; set; }
        public bool ShowOverflowPanel { get; set; }
    }

    public partial class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; private set; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    /// <summary>Groups stacked top to bottom; an expanded group shows its container below its caption.</summary>
    public partial class NavBarControl : ScrollableControl, ISupportInitialize
    {
        readonly Dictionary<NavBarGroup, Rectangle> captionRects = new Dictionary<NavBarGroup, Rectangle>();
        int initCount;
        bool arranging;
        public event NavBarGroupEventHandler GroupExpanded;
        public event NavBarGroupEventHandler GroupCollapsed;
        public event EventHandler ActiveGroupChanged;

        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            Appearance = new NavBarAppearances();
            OptionsNavPane = new OptionsNavPane();
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.Control;
            ExplorerBarGroupInterval = 4;
            ExplorerBarGroupOuterIndent = 4;
        }
        public NavGroupCollection Groups { get; private set; }
        public NavBarAppearances Appearance { get; private set; }
        public OptionsNavPane OptionsNavPane { get; private set; }
        public NavBarGroup ActiveGroup { get; set; }
        public int ExplorerBarGroupInterval { get; set; }
        public int ExplorerBarGroupOuterIndent { get; set; }
        public Cursor HotTrackedGroupCursor { get; set; }
        /// <summary>
        /// Stored only: no tooltip is ever shown for the chevron in this stub.
        /// </summary>
        public string ContentButtonHint { get; set; }
        public bool SkipLayoutGroupsAfterCalc { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public override string ToString() { return "DevExpress.XtraNavBar.NavBarControl"; }

        internal void RaiseGroupExpandedChanged(NavBarGroup g)
        {
            NavBarGroupEventHandler h = g.Expanded ? GroupExpanded : GroupCollapsed;
            if (h != null) h(this, new NavBarGroupEventArgs(g));
        }

        int CaptionHeight { get { return Font.Height + 10; } }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (initCount > 0 || arranging) return;
            arranging = true;
            // the scroll bars follow the groups as arranged (a layout within this one is dropped), and
            // the groups then keep clear of the vertical bar
            try
            {
                bool bar;
                int pass = 0;
                do { bar = VerticalScroll.Visible; Arrange(); base.OnLayout(levent); }
                while (bar != VerticalScroll.Visible && ++pass < 3);
            }
            finally { arranging = false; }
            Invalidate();
        }

        void Arrange()
        {
            captionRects.Clear();
            int indent = ExplorerBarGroupOuterIndent;
            // Mono's scroll bars lie within the client area
            int width = Math.Max(0, ClientSize.Width - 2 * indent - (VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0));
            Point scroll = AutoScrollPosition;
            int y = indent;
            foreach (NavBarGroup g in Groups)
            {
                if (!g.Visible) { if (g.ControlContainer != null) g.ControlContainer.Visible = false; continue; }
                captionRects[g] = new Rectangle(indent, y, width, CaptionHeight);
                y += CaptionHeight;
                if (g.ControlContainer != null)
                {
                    if (g.ControlContainer.Parent != this) Controls.Add(g.ControlContainer);
                    g.ControlContainer.Visible = g.Expanded;
                    // a closed group's container has the bar's width too, for what the code lays out in it
                    g.ControlContainer.Bounds = new Rectangle(indent + scroll.X, y + scroll.Y, width, g.GroupClientHeight);
                    if (g.Expanded)
                        y += g.GroupClientHeight;
                }
                y += ExplorerBarGroupInterval;
            }
            AutoScrollMinSize = new Size(0, y + indent);
        }

        public NavBarHitInfo CalcHitInfo(Point point)
        {
            NavBarHitInfo hit = new NavBarHitInfo();
            hit.HitPoint = point;
            Point p = new Point(point.X - AutoScrollPosition.X, point.Y - AutoScrollPosition.Y);
            foreach (KeyValuePair<NavBarGroup, Rectangle> c in captionRects)
            {
                if (!c.Value.Contains(p)) continue;
                hit.Group = c.Key;
                hit.InGroupCaption = true;
                hit.InGroupButton = p.X >= c.Value.Right - c.Value.Height;
                break;
            }
            return hit;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            NavBarHitInfo hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && hit.InGroupButton) hit.Group.Expanded = !hit.Group.Expanded;
            if (hit.Group != null && ActiveGroup != hit.Group) { ActiveGroup = hit.Group; if (ActiveGroupChanged != null) ActiveGroupChanged(this, EventArgs.Empty); }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = HotTrackedGroupCursor != null && CalcHitInfo(e.Location).InGroupCaption ? HotTrackedGroupCursor : Cursors.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = Appearance.Background.Options.UseBackColor && Appearance.Background.BackColor.A > 0 ? Appearance.Background.BackColor : BackColor;
            using (SolidBrush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, ClientRectangle);
            Font bold = new Font(Font, FontStyle.Bold);
            foreach (KeyValuePair<NavBarGroup, Rectangle> c in captionRects)
            {
                Rectangle r = c.Value;
                r.Offset(AutoScrollPosition);
                AppearanceObject a = c.Key.Appearance;
                // Captions always use ControlLight here. The group's Appearance back color and the
                // control's GroupHeader, GroupHeaderActive and GroupHeaderHotTracked appearances
                // are never read, unlike DevExpress, which paints headers with them.
                Color cap = SystemColors.ControlLight;
                using (SolidBrush b = new SolidBrush(cap)) e.Graphics.FillRectangle(b, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                Rectangle text = new Rectangle(r.X + 6, r.Y, r.Width - r.Height - 6, r.Height);
                TextRenderer.DrawText(e.Graphics, c.Key.Caption, a.Options.UseFont ? a.Font : bold, text, a.Options.UseForeColor ? a.ForeColor : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                Rectangle btn = new Rectangle(r.Right - r.Height, r.Y, r.Height, r.Height);
                int cx = btn.X + btn.Width / 2, cy = btn.Y + btn.Height / 2;
                Point[] tri = c.Key.Expanded ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 5, cy + 2), new Point(cx, cy - 3) } : new[] { new Point(cx - 4, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 3) };
                e.Graphics.FillPolygon(SystemBrushes.ControlText, tri);
            }
            bold.Dispose();
            base.OnPaint(e);
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; PerformLayout(); }
        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }
    }
}
