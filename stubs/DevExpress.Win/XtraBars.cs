// Stand-in for DevExpress.XtraBars: BarManager, bars, bar items and their links, PopupMenu. Bars
// are shown as real ToolStrips on the manager's form, popup menus as ContextMenuStrips; a click
// raises ItemClick on the item and on its manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4, Glyph = 8 }

    public partial class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }
        public override string ToString() { return Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key); }
    }

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command (button, check, sub menu, …) that links place in bars, menus and ribbon groups.</summary>
    public partial class BarItem : Component
    {
        string caption = "";
        Image glyph, largeGlyph;
        bool enabled = true;
        BarItemVisibility visibility = BarItemVisibility.Always;
        BarManager manager;
        internal readonly List<ToolStripItem> views = new List<ToolStripItem>();

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event ItemClickEventHandler ItemDoubleClick;

        public BarItem() { ItemShortcut = BarShortcut.Empty; Links = new List<BarItemLink>(); }
        public BarManager Manager
        {
            get { return manager; }
            set { if (manager == value) return; if (manager != null) manager.Items.Remove(this); manager = value; if (value != null && !value.Items.Contains(this)) value.Items.Add(this); }
        }
        public string Caption { get { return caption; } set { caption = value ?? ""; UpdateViews(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object Tag { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public BarShortcut ItemShortcut { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public int Width { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public List<BarItemLink> Links { get; private set; }
        public bool IsVisible { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }

        /// <summary>Raises ItemClick on the item and then on its manager, as a click on the given link.</summary>
        public virtual void PerformClick(BarItemLink link)
        {
            if (!enabled) return;
            ItemClickEventArgs e = new ItemClickEventArgs(this, link);
            if (manager != null) manager.PressedLink = link;
            try
            {
                OnPress(e);
                if (ItemClick != null) ItemClick(manager != null ? (object)manager : this, e);
                if (manager != null) manager.RaiseItemClick(e);
            }
            finally { if (manager != null) manager.PressedLink = null; }
        }
        public void PerformClick() { PerformClick(Links.Count > 0 ? Links[0] : new BarItemLink(this, false)); }
        protected virtual void OnPress(ItemClickEventArgs e)
        {
            if (ItemPress != null) ItemPress(this, e);
            if (manager != null) manager.RaiseItemPress(e);
        }

        /// <summary>A ToolStrip item that shows this item and clicks it.</summary>
        protected internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool large)
        {
            ToolStripButton b = new ToolStripButton();
            b.Click += delegate { PerformClick(link); };
            return Register(b, large);
        }

        protected ToolStripItem Register(ToolStripItem t, bool large)
        {
            t.Tag = large;
            views.Add(t);
            t.Disposed += delegate { views.Remove(t); };
            UpdateView(t);
            return t;
        }

        protected void UpdateViews() { foreach (ToolStripItem t in views.ToArray()) UpdateView(t); }

        protected virtual void UpdateView(ToolStripItem t)
        {
            bool large = t.Tag is bool && (bool)t.Tag;
            t.Text = caption;
            t.Image = large ? (largeGlyph ?? glyph) : (glyph ?? largeGlyph);
            t.Enabled = enabled;
            t.Visible = IsVisible;
            t.ToolTipText = SuperTip != null && !SuperTip.IsEmpty ? SuperTip.ToString() : Hint;
            t.DisplayStyle = t.Image != null && (string.IsNullOrEmpty(caption) || PaintStyle == BarItemPaintStyle.Standard && !large && !(t.Owner is ToolStripDropDown) && t.Owner is ToolStrip && !(t.Owner is StatusStrip) && false) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            if (large) { t.TextImageRelation = TextImageRelation.ImageAboveText; t.ImageScaling = ToolStripItemImageScaling.None; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (ToolStripItem t in views.ToArray()) t.Dispose();
            base.Dispose(disposing);
        }
    }

    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public partial class BarBaseButtonItem : BarItem
    {
        bool down;
        public event ItemClickEventHandler DownChanged;
        public bool Down
        {
            get { return down; }
            set { if (down == value) return; down = value; UpdateViews(); if (DownChanged != null) DownChanged(this, new ItemClickEventArgs(this, null)); }
        }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        protected internal virtual bool IsCheckStyle { get { return false; } }
        protected override void OnPress(ItemClickEventArgs e)
        {
            if (IsCheckStyle)
            {
                if (GroupIndex > 0 && Manager != null)
                {
                    if (down && !AllowAllUp) { base.OnPress(e); return; }
                    foreach (BarItem i in Manager.Items)
                    {
                        BarBaseButtonItem b = i as BarBaseButtonItem;
                        if (b != null && b != this && b.GroupIndex == GroupIndex) b.Down = false;
                    }
                }
                Down = !down;
            }
            base.OnPress(e);
        }
        protected override void UpdateView(ToolStripItem t)
        {
            base.UpdateView(t);
            ToolStripButton b = t as ToolStripButton;
            if (b != null) b.Checked = down;
            ToolStripMenuItem m = t as ToolStripMenuItem;
            if (m != null) m.Checked = down && IsCheckStyle;
        }
    }

    public partial class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
        public BarButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut) : this(manager, caption, imageIndex) { ItemShortcut = shortcut; }
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenuBase DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        protected internal override bool IsCheckStyle { get { return ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown; } }

        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool large)
        {
            if ((ButtonStyle == BarButtonStyle.DropDown || ButtonStyle == BarButtonStyle.CheckDropDown) && DropDownControl != null)
            {
                PopupMenuBase menu = DropDownControl;
                if (ActAsDropDown)
                {
                    ToolStripDropDownButton dd = new ToolStripDropDownButton();
                    dd.DropDown = new ContextMenuStrip();
                    dd.DropDownOpening += delegate { menu.FillDropDown(dd.DropDown); };
                    return Register(dd, large);
                }
                ToolStripSplitButton split = new ToolStripSplitButton();
                split.DropDown = new ContextMenuStrip();
                split.ButtonClick += delegate { PerformClick(link); };
                split.DropDownOpening += delegate { menu.FillDropDown(split.DropDown); };
                return Register(split, large);
            }
            return base.CreateToolStripItem(link, large);
        }
    }

    public partial class BarCheckItem : BarBaseButtonItem
    {
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { Manager = manager; Checked = check; }
        public event ItemClickEventHandler CheckedChanged { add { DownChanged += value; } remove { DownChanged -= value; } }
        public bool Checked { get { return Down; } set { Down = value; } }
        protected internal override bool IsCheckStyle { get { return true; } }
    }

    public partial class BarLargeButtonItem : BarButtonItem { }

    public partial class BarStaticItem : BarItem
    {
        public bool AutoSize { get; set; }
        public StringAlignment TextAlignment { get; set; }
        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool large)
        {
            return Register(new ToolStripLabel(), large);
        }
    }

    public partial class BarHeaderItem : BarStaticItem { }

    /// <summary>A bar item with a sub menu of links.</summary>
    public partial class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(null); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public event EventHandler Popup;
        public void AddItem(BarItem item) { ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) ItemLinks.Add(i); }
        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool large)
        {
            ToolStripDropDownButton dd = new ToolStripDropDownButton();
            dd.DropDownOpening += delegate
            {
                if (Popup != null) Popup(this, EventArgs.Empty);
                PopupMenuBase.Fill(dd.DropDown, ItemLinks);
            };
            dd.DropDown = new ContextMenuStrip();
            return Register(dd, large);
        }
    }

    /// <summary>An editor in a bar (shown as its text).</summary>
    public partial class BarEditItem : BarItem
    {
        object editValue;
        public event EventHandler EditValueChanged;
        public RepositoryItem Edit { get; set; }
        public object EditValue { get { return editValue; } set { editValue = value; if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty); UpdateViews(); } }
        public int EditHeight { get; set; }
        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool large)
        {
            ToolStripTextBox box = new ToolStripTextBox();
            box.TextChanged += delegate { if (box.Text != Convert.ToString(editValue)) { editValue = box.Text; if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty); } };
            return Register(box, false);
        }
        protected override void UpdateView(ToolStripItem t)
        {
            ToolStripTextBox box = t as ToolStripTextBox;
            if (box == null) { base.UpdateView(t); return; }
            string s = Edit != null ? Edit.GetDisplayText(editValue) : Convert.ToString(editValue);
            if (box.Text != s) box.Text = s;
            box.Enabled = Enabled; box.Visible = IsVisible;
            box.TextBox.MinimumSize = new Size(Width > 0 ? Width : 100, 0);   // Mono sizes a box to its text
        }
        /// <summary>Shows a value without raising EditValueChanged.</summary>
        internal void ShowValue(object value) { editValue = value; UpdateViews(); }
    }

    /// <summary>An item's place in a bar, menu or ribbon group.</summary>
    public partial class BarItemLink
    {
        public BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Visible = true; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; }
        public string Caption { get { return Item.Caption; } set { Item.Caption = value; } }
        public BarItemLinkCollection Links { get; internal set; }
        public object Data { get; set; }
        public bool Enabled { get { return Item.Enabled; } }
    }

    public partial class BarItemLinkCollection : IEnumerable
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        public BarItemLinkCollection(object owner) { Owner = owner; }
        public object Owner { get; private set; }
        public event EventHandler CollectionChanged;
        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink l = new BarItemLink(item, beginGroup);
            l.Links = this;
            links.Add(l);
            item.Links.Add(l);
            Changed();
            return l;
        }
        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink l = new BarItemLink(item, false);
            l.Links = this;
            links.Insert(index, l);
            item.Links.Add(l);
            Changed();
            return l;
        }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        public void Remove(BarItemLink link) { if (links.Remove(link)) { link.Item.Links.Remove(link); Changed(); } }
        public void RemoveAt(int index) { Remove(links[index]); }
        public void Clear() { foreach (BarItemLink l in links) l.Item.Links.Remove(l); links.Clear(); Changed(); }
        public bool Contains(BarItem item) { foreach (BarItemLink l in links) if (l.Item == item) return true; return false; }
        public IEnumerator GetEnumerator() { return links.GetEnumerator(); }
        void Changed() { if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
    }

    /// <summary>A link as the designer writes it into a bar.</summary>
    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// The userDefine and caption arguments are ignored here, so a caption given to these
        /// constructors never reaches the link; DevExpress applies it to the link when userDefine
        /// includes Caption.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup) : this(item, beginGroup) { }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup) : this(item, beginGroup) { }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public partial class LinksInfo : CollectionBase
    {
        readonly BarItemLinkCollection target;
        public LinksInfo(BarItemLinkCollection target) { this.target = target; }
        public LinkPersistInfo this[int index] { get { return (LinkPersistInfo)List[index]; } }
        public void AddRange(LinkPersistInfo[] infos) { foreach (LinkPersistInfo i in infos) Add(i); }
        public int Add(LinkPersistInfo info) { target.Add(info.Item, info.BeginGroup); return List.Add(info); }
    }

    public partial class BarItems : CollectionBase
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public BarItem this[string name] { get { foreach (BarItem i in List) if (i.Name == name) return i; return null; } }
        public int Add(BarItem item) { if (List.Contains(item)) return List.IndexOf(item); int n = List.Add(item); if (item.Manager != manager) item.Manager = manager; return n; }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        public bool Contains(BarItem item) { return List.Contains(item); }
        public void Remove(BarItem item) { List.Remove(item); }
        public BarItem FindById(int id) { foreach (BarItem i in List) if (i.Id == id) return i; return null; }
    }

    public partial class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool AllowDelete { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool Hidden { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
    }

    /// <summary>A tool bar of links, shown as a ToolStrip where its manager puts it.</summary>
    public partial class Bar : Component
    {
        BarManager manager;
        ToolStrip strip;
        bool visible = true;

        public Bar() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); OptionsBar = new BarOptions(); ItemLinks.CollectionChanged += delegate { Rebuild(); }; }
        public Bar(BarManager manager) : this() { Manager = manager; }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }
        public BarManager Manager { get { return manager; } set { manager = value; if (value != null && !value.Bars.Contains(this)) value.Bars.Add(this); } }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public int Offset { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public BarOptions OptionsBar { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (strip != null) strip.Visible = value; } }
        public ToolStrip ToolStrip { get { return strip; } }
        public void AddItem(BarItem item) { ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) ItemLinks.Add(i); }

        /// <summary>Makes (once) and fills this bar's ToolStrip.</summary>
        internal ToolStrip EnsureStrip(bool statusBar)
        {
            if (strip == null)
            {
                strip = statusBar ? new StatusStrip() : manager != null && manager.MainMenu == this ? new MenuStrip() : new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Visible = visible;
                strip.Text = Text;
            }
            Rebuild();
            return strip;
        }

        void Rebuild()
        {
            if (strip == null) return;
            foreach (ToolStripItem t in new List<ToolStripItem>(EnumItems(strip.Items))) t.Dispose();
            strip.Items.Clear();
            foreach (BarItemLink l in ItemLinks)
            {
                if (!l.Visible) continue;
                if (l.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(l.Item.CreateToolStripItem(l, false));
            }
        }

        static IEnumerable<ToolStripItem> EnumItems(ToolStripItemCollection items) { foreach (ToolStripItem t in items) yield return t; }
    }

    public partial class Bars : CollectionBase
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public Bar this[int index] { get { return (Bar)List[index]; } }
        public Bar this[string name] { get { foreach (Bar b in List) if (b.BarName == name) return b; return null; } }
        public int Add(Bar bar) { if (List.Contains(bar)) return List.IndexOf(bar); int n = List.Add(bar); if (bar.Manager != manager) bar.Manager = manager; manager.PlaceBars(); return n; }
        public void AddRange(Bar[] bars) { foreach (Bar b in bars) Add(b); }
        public bool Contains(Bar bar) { return List.Contains(bar); }
    }

    /// <summary>A place on the form where bars dock; kept for the designer, bars go in as ToolStrips.</summary>
    public partial class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; CausesValidation = false; TabStop = false; }
        public BarDockStyle DockStyle { get; set; }
        public BarManager Manager { get; set; }
    }

    public partial class StandaloneBarDockControl : Panel
    {
        public StandaloneBarDockControl() { Height = 26; Appearance = new AppearanceObject(); Appearance.Changed += delegate { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; }; }
        public AppearanceObject Appearance { get; private set; }
        public BarManager Manager { get; set; }
        public bool AutoSizeInLayoutControl { get; set; }
        readonly List<Bar> bars = new List<Bar>();
        internal void Show(Bar bar, ToolStrip strip)
        {
            if (strip.Parent == this) return;
            bars.Add(bar);
            strip.Dock = System.Windows.Forms.DockStyle.None;
            Controls.Add(strip);
        }
        /// <summary>The bars stand side by side, in their DockCol order.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int x = 0;
            foreach (Bar bar in bars.OrderBy(b => b.DockCol))
                if (bar.Visible) { bar.ToolStrip.Location = new Point(x, 0); x += bar.ToolStrip.Width; }
        }
    }

    public partial class BarDockControls : CollectionBase
    {
        public BarDockControl this[int index] { get { return List[index] as BarDockControl; } }
        public int Add(Control c) { return List.Add(c); }
    }

    /// <summary>Keeps the bars, items and editors of a form and shows the bars on it.</summary>
    public partial class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        Control form;
        int initCount;
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event EventHandler HighlightedLinkChanged;

        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); DockControls = new BarDockControls(); RepositoryItems = new RepositoryItemCollection(this); Controller = null; }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }
        public Bars Bars { get; private set; }
        public BarItems Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public Control Form { get { return form; } set { form = value; PlaceBars(); } }
        public int MaxItemId { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public object Controller { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool ShowFullMenus { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public Font Font { get; set; }
        /// <summary>The link being clicked, while its ItemClick handlers run.</summary>
        public BarItemLink PressedLink { get; internal set; }
        public BarItemLink HighlightedLink { get; internal set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);

        internal void RaiseItemClick(ItemClickEventArgs e) { if (ItemClick != null) ItemClick(this, e); }
        internal void RaiseItemPress(ItemClickEventArgs e) { if (ItemPress != null) ItemPress(this, e); }
        public int GetNewItemId() { return MaxItemId++; }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; PlaceBars(); }
        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }

        /// <summary>Puts each bar's ToolStrip on the form (or its standalone dock control).</summary>
        internal void PlaceBars()
        {
            if (initCount > 0 || form == null) return;
            foreach (Bar bar in Bars)
            {
                ToolStrip strip = bar.EnsureStrip(bar == StatusBar);
                if (bar.DockStyle == BarDockStyle.Standalone && bar.StandaloneBarDockControl != null) { bar.StandaloneBarDockControl.Show(bar, strip); continue; }
                if (strip.Parent == form) continue;
                switch (bar.DockStyle)
                {
                    case BarDockStyle.Bottom: strip.Dock = DockStyle.Bottom; break;
                    case BarDockStyle.Left: strip.Dock = DockStyle.Left; break;
                    case BarDockStyle.Right: strip.Dock = DockStyle.Right; break;
                    default: strip.Dock = bar == StatusBar ? DockStyle.Bottom : DockStyle.Top; break;
                }
                form.Controls.Add(strip);
                if (strip.Dock != DockStyle.Fill) form.Controls.SetChildIndex(strip, form.Controls.Count - 1);
                Form f = form as Form;
                if (f != null && bar == MainMenu && strip is MenuStrip) f.MainMenuStrip = (MenuStrip)strip;
            }
        }

        public void SetPopupContextMenu(Control control, PopupMenuBase menu)
        {
            control.MouseUp += delegate (object s, MouseEventArgs e) { if (e.Button == MouseButtons.Right) menu.ShowPopup(control.PointToScreen(e.Location)); };
        }
        /// <summary>
        /// Always null in this stub, even after SetPopupContextMenu, whereas DevExpress returns the
        /// menu assigned to the control.
        /// </summary>
        public PopupMenuBase GetPopupContextMenu(Control control) { return null; }
    }

    public interface IDXMenuManager { }

    /// <summary>A menu of links shown where asked, as a ContextMenuStrip.</summary>
    public partial class PopupMenuBase : Component, ISupportInitialize
    {
        ContextMenuStrip shown;
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public PopupMenuBase() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenuBase(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenuBase(BarManager manager) : this() { Manager = manager; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public string Name { get; set; }
        public bool Visible { get { return shown != null && shown.Visible; } }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }

        public void AddItem(BarItem item) { ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) ItemLinks.Add(i); }

        public void ShowPopup(Point screenPoint) { ShowPopup(Manager, screenPoint); }
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (BeforePopup != null) BeforePopup(this, e);
            if (e.Cancel) return;
            HidePopup();
            shown = new ContextMenuStrip();
            FillDropDown(shown, false);
            if (shown.Items.Count == 0) return;
            shown.Closed += delegate { if (CloseUp != null) CloseUp(this, EventArgs.Empty); };
            shown.Show(screenPoint);
            if (Popup != null) Popup(this, EventArgs.Empty);
        }
        public void HidePopup() { if (shown != null && shown.Visible) shown.Close(); }

        protected virtual void AddExtraItems(ToolStripDropDown dropDown) { }

        /// <summary>Fills a drop-down with this menu's links (raising BeforePopup first when asked).</summary>
        internal void FillDropDown(ToolStripDropDown dropDown) { FillDropDown(dropDown, true); }
        void FillDropDown(ToolStripDropDown dropDown, bool raiseBefore)
        {
            // BeforePopup is raised here, but a Cancel set by a handler is not honoured, so the
            // drop-down is still filled; in DevExpress cancelling keeps the menu from opening.
            if (raiseBefore && BeforePopup != null) { CancelEventArgs e = new CancelEventArgs(); BeforePopup(this, e); }
            Fill(dropDown, ItemLinks);
            AddExtraItems(dropDown);
        }

        internal static void Fill(ToolStripDropDown dropDown, BarItemLinkCollection links)
        {
            foreach (ToolStripItem t in new List<ToolStripItem>(Items(dropDown.Items))) t.Dispose();
            dropDown.Items.Clear();
            foreach (BarItemLink l in links)
            {
                if (!l.Visible || !l.Item.IsVisible) continue;
                if (l.BeginGroup && dropDown.Items.Count > 0) dropDown.Items.Add(new ToolStripSeparator());
                dropDown.Items.Add(CreateMenuItem(l));
            }
        }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection c) { foreach (ToolStripItem t in c) yield return t; }

        /// <summary>A menu entry for a link; a sub menu's links and a drop-down button's drop-down (split or not) open as its sub menu.</summary>
        static ToolStripItem CreateMenuItem(BarItemLink l)
        {
            ToolStripItem t = l.Item.CreateToolStripItem(l, false);
            if (t is ToolStripButton || t is ToolStripSplitButton || t is ToolStripDropDownButton)
            {
                ToolStripMenuItem m = new ToolStripMenuItem(t.Text, t.Image);
                m.Enabled = t.Enabled;
                m.Checked = t is ToolStripButton && ((ToolStripButton)t).Checked;
                m.ToolTipText = t.ToolTipText;
                BarSubItem sub = l.Item as BarSubItem;
                BarButtonItem bb = l.Item as BarButtonItem;
                if (sub != null) { m.DropDown = new ContextMenuStrip(); m.DropDownOpening += delegate { Fill(m.DropDown, sub.ItemLinks); }; m.DropDownItems.Add(new ToolStripMenuItem("")); }
                else if (bb != null && bb.DropDownControl != null && (t is ToolStripSplitButton || t is ToolStripDropDownButton)) { m.DropDown = new ContextMenuStrip(); m.DropDownOpening += delegate { bb.DropDownControl.FillDropDown(m.DropDown); }; m.DropDownItems.Add(new ToolStripMenuItem("")); }
                else m.Click += delegate { l.Item.PerformClick(l); };
                t.Dispose();
                return m;
            }
            return t;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class PopupMenu : PopupMenuBase
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) : base(container) { }
        public PopupMenu(BarManager manager) : base(manager) { }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public bool MultiColumn { get; set; }
        public int MenuBarWidth { get; set; }
        public object MenuAppearance { get; set; }
        protected override void AddExtraItems(ToolStripDropDown dropDown)
        {
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
            {
                ToolStripLabel cap = new ToolStripLabel(MenuCaption);
                cap.Font = new Font(dropDown.Font, FontStyle.Bold);
                dropDown.Items.Insert(0, cap);
                dropDown.Items.Insert(1, new ToolStripSeparator());
            }
        }
    }

    /// <summary>A panel shown as a drop-down of a bar button.</summary>
    public partial class PopupControlContainer : Panel
    {
        public PopupControlContainer() { Visible = false; }
        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }
        public void ShowPopup(Point p) { ToolStripDropDown d = new ToolStripDropDown(); d.Items.Add(new ToolStripControlHost(this)); Visible = true; d.Show(p); }
        /// <summary>
        /// Empty in this stub, so the drop-down opened by ShowPopup stays open until it closes on
        /// its own; DevExpress closes the popup here.
        /// </summary>
        public void HidePopup() { }
    }
}
