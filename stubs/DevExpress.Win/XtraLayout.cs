// Stand-in for DevExpress.XtraLayout: LayoutControl, a Panel that places its controls by the
// layout items the designer wrote (item locations and sizes inside their groups, captions at the
// left or top). Widths follow the control's width proportionally; items at the bottom take up
// extra height.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum LayoutType { Horizontal, Vertical }

    /// <summary>Item padding/spacing; the arguments run left, right, top, bottom.</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) : this() { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left; } set { Left = Right = Top = Bottom = value; } }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }
        public static readonly Padding Empty = new Padding(0);
        public static implicit operator System.Windows.Forms.Padding(Padding p) { return new System.Windows.Forms.Padding(p.Left, p.Top, p.Right, p.Bottom); }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }

    public partial class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    public abstract partial class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = "";
        Point location;
        Size size;
        LayoutVisibility visibility;
        bool textVisible = true;
        Locations textLocation;

        protected BaseLayoutItem()
        {
            AppearanceItemCaption = new AppearanceObject();
            Padding = new Utils.Padding(2);
            Spacing = Utils.Padding.Empty;
            TextToControlDistance = 5;
            OptionsItemText = new OptionsItemText();
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public string CustomizationFormText { get; set; }
        public Point Location { get { return location; } set { location = value; Changed(); } }
        public Size Size { get { return size; } set { size = value; Changed(); } }
        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }
        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }
        public Rectangle Bounds { get { return new Rectangle(location, size); } }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get { return textVisible; } set { textVisible = value; Changed(); } }
        public Locations TextLocation { get { return textLocation; } set { textLocation = value; Changed(); } }
        public int TextToControlDistance { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; private set; }
        public OptionsItemText OptionsItemText { get; private set; }
        public bool AllowHotTrack { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        /// <summary>
        /// This flag is ignored here: captions are drawn as plain text, unlike DevExpress, which
        /// can render tags in the caption when it is set.
        /// </summary>
        public DefaultBoolean AllowHtmlStringInCaption { get; set; }
        /// <summary>
        /// The image is stored but never drawn next to the caption in this stub.
        /// </summary>
        public Image Image { get; set; }
        public LayoutVisibility Visibility { get { return visibility; } set { visibility = value; Changed(); } }
        public bool IsHidden { get { return visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization; } }
        public LayoutGroup Parent { get; internal set; }
        public virtual LayoutControl Owner { get { return Parent != null ? Parent.Owner : null; } internal set { } }

        public void Update() { Changed(); }
        protected void Changed() { LayoutControl o = Owner; if (o != null) o.RequestLayout(); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A place for one control, with a caption.</summary>
    public partial class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { Control = control; if (layoutControl != null && layoutControl.Root != null) layoutControl.Root.AddItem(this); }
        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                LayoutControl o = Owner;
                if (o != null && value != null && value.Parent != o) o.Controls.Add(value);
                Changed();
            }
        }
        /// <summary>
        /// ControlAlignment, ControlMaxSize and ControlMinSize are only stored in this stub. The
        /// arrangement never reads them, unlike DevExpress, where they align and bound the control
        /// inside its item.
        /// </summary>
        public ContentAlignment ControlAlignment { get; set; }
        public bool TrimClientAreaToControl { get; set; } = true;
        public Size ControlMaxSize { get; set; }
        public Size ControlMinSize { get; set; }
    }

    public partial class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        public EmptySpaceItem(LayoutControlGroup parent) : this() { if (parent != null) parent.AddItem(this); }
    }

    public partial class SimpleSeparator : BaseLayoutItem { }
    public partial class SplitterItem : BaseLayoutItem { }
    public partial class SimpleLabelItem : BaseLayoutItem { }

    public partial class LayoutGroupItemCollection : IEnumerable
    {
        readonly LayoutGroup group;
        readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        internal LayoutGroupItemCollection(LayoutGroup group) { this.group = group; }
        public int Count { get { return items.Count; } }
        public BaseLayoutItem this[int index] { get { return items[index]; } }
        public int Add(BaseLayoutItem item) { item.Parent = group; items.Add(item); Attach(item); group.Update(); return items.Count - 1; }
        public void AddRange(BaseLayoutItem[] newItems) { foreach (BaseLayoutItem i in newItems) { i.Parent = group; items.Add(i); Attach(i); } group.Update(); }
        public void Remove(BaseLayoutItem item) { items.Remove(item); item.Parent = null; group.Update(); }
        public bool Contains(BaseLayoutItem item) { return items.Contains(item); }
        public int IndexOf(BaseLayoutItem item) { return items.IndexOf(item); }
        public void Clear() { items.Clear(); group.Update(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        void Attach(BaseLayoutItem item)
        {
            LayoutControlItem ci = item as LayoutControlItem;
            LayoutControl o = group.Owner;
            if (ci != null && ci.Control != null && o != null && ci.Control.Parent != o) o.Controls.Add(ci.Control);
        }
    }

    /// <summary>A group of items; its items' locations are inside its client area.</summary>
    public partial class LayoutGroup : BaseLayoutItem
    {
        bool bordersVisible = true;
        LayoutControl owner;
        public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; private set; }
        public bool GroupBordersVisible { get { return bordersVisible; } set { bordersVisible = value; Changed(); } }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public LayoutType DefaultLayoutType { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public bool ExpandButtonVisible { get; set; }
        /// <summary>
        /// Expanded is only stored in this stub and never read when arranging, so a collapsed group
        /// still shows all its items, unlike DevExpress, where collapsing a group hides its
        /// contents.
        /// </summary>
        public bool Expanded { get; set; } = true;
        public override LayoutControl Owner { get { return owner ?? base.Owner; } internal set { owner = value; } }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem i = new LayoutControlItem();
            i.Text = text; i.Control = control;
            AddItem(i);
            return i;
        }

        /// <summary>Adds an item; one without a size goes below the others, as wide as they are.</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            if (item.Size.IsEmpty)
            {
                int y = 0, w = Math.Max(Size.Width, 100);
                foreach (BaseLayoutItem b in Items) { y = Math.Max(y, b.Location.Y + b.Size.Height); w = Math.Max(w, b.Location.X + b.Size.Width); }
                LayoutControlItem ci = item as LayoutControlItem;
                int h = ci != null && ci.Control != null ? ci.Control.Height + item.Padding.Height : 24;
                if (ci != null && ci.Control != null) w = Math.Max(w, ci.Control.Width + item.Padding.Width);
                item.Location = new Point(0, y);
                item.Size = new Size(w, h);
                foreach (BaseLayoutItem b in Items) if (b.Location.X == 0 && b.Size.Width < w) b.Size = new Size(w, b.Size.Height);
            }
            Items.Add(item);
            return item;
        }
        public LayoutControlItem AddItem() { return AddItem("", null); }
        public LayoutControlGroup AddGroup(string text) { LayoutControlGroup g = new LayoutControlGroup(); g.Text = text; Items.Add(g); return g; }

        /// <summary>The offset of the items inside the group's bounds.</summary>
        internal Point ClientOffset(Font font)
        {
            if (!bordersVisible) return Point.Empty;
            return new Point(5, TextVisible && !string.IsNullOrEmpty(Text) ? font.Height + 8 : 5);
        }
    }

    public partial class LayoutControlGroup : LayoutGroup { }

    public partial class TabbedControlGroup : LayoutGroup
    {
        /// <summary>
        /// Selecting a page changes nothing on screen in this stub. Every tab page's items are
        /// arranged at their own locations at once, unlike DevExpress, which shows only the
        /// selected page's items.
        /// </summary>
        public LayoutControlGroup SelectedTabPage { get; set; }
        public int SelectedTabPageIndex { get; set; }
        public LayoutGroupItemCollection TabPages { get { return Items; } }
        public LayoutControlGroup AddTabPage(string text) { return AddGroup(text); }
    }

    public partial class OptionsView
    {
        public bool AllowHotTrack { get; set; }
        public bool DrawItemBorders { get; set; }
        public bool EnableIndentsInGroupsWithoutBorders { get; set; }
        public bool UseDefaultDragAndDropRendering { get; set; }
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
    }
    public partial class OptionsCustomizationForm
    {
        public bool ShowLoadButton { get; set; }
        public bool ShowSaveButton { get; set; }
        public bool ShowPropertyGrid { get; set; }
    }

    /// <summary>A panel placing its controls by the layout items of its Root group.</summary>
    public partial class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;
        int lockCount;
        bool layingOut;
        readonly List<KeyValuePair<Rectangle, BaseLayoutItem>> captions = new List<KeyValuePair<Rectangle, BaseLayoutItem>>();

        public LayoutControl()
        {
            HiddenItems = new HiddenItemsCollection();
            OptionsView = new OptionsView();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            Appearance = new LayoutAppearanceCollection();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Root = new LayoutControlGroup();
            Root.GroupBordersVisible = false;
            Root.TextVisible = false;
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; if (value != null) { value.Owner = this; foreach (BaseLayoutItem i in AllItems(value)) { LayoutControlItem ci = i as LayoutControlItem; if (ci != null && ci.Control != null && ci.Control.Parent != this) Controls.Add(ci.Control); } } RequestLayout(); }
        }
        public HiddenItemsCollection HiddenItems { get; private set; }
        public OptionsView OptionsView { get; private set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }
        public LayoutAppearanceCollection Appearance { get; private set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public bool AllowCustomizationMenu { get; set; }
        public object StyleController { get; set; }
        public IEnumerable<BaseLayoutItem> Items { get { return root == null ? new BaseLayoutItem[0] : (IEnumerable<BaseLayoutItem>)AllItems(root); } }

        public void BeginUpdate() { lockCount++; }
        public void EndUpdate() { if (lockCount > 0) lockCount--; RequestLayout(); }
        public void BeginInit() { lockCount++; }
        public void EndInit() { if (lockCount > 0) lockCount--; RequestLayout(); }
        public LayoutControlItem GetItemByControl(Control c) { foreach (BaseLayoutItem i in Items) { LayoutControlItem ci = i as LayoutControlItem; if (ci != null && ci.Control == c) return ci; } return null; }
        /// <summary>
        /// Here it only re-runs the arrangement, unlike DevExpress, where best fit resizes items to
        /// suit their contents.
        /// </summary>
        public void BestFit() { RequestLayout(); }

        internal void RequestLayout() { if (lockCount == 0 && !layingOut) PerformLayout(); }

        static List<BaseLayoutItem> AllItems(LayoutGroup g)
        {
            List<BaseLayoutItem> list = new List<BaseLayoutItem>();
            foreach (BaseLayoutItem i in g.Items) { list.Add(i); LayoutGroup sub = i as LayoutGroup; if (sub != null) list.AddRange(AllItems(sub)); }
            return list;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (lockCount > 0 || layingOut || root == null) return;
            layingOut = true;
            try { Arrange(); }
            finally { layingOut = false; }
            Invalidate();
        }

        /// <summary>Places every item's control in its mapped rectangle, leaving room for its caption.</summary>
        void Arrange()
        {
            captions.Clear();
            List<KeyValuePair<BaseLayoutItem, Rectangle>> design = new List<KeyValuePair<BaseLayoutItem, Rectangle>>();
            Collect(root, Point.Empty, design);
            int maxRight = 0, maxBottom = 0;
            foreach (KeyValuePair<BaseLayoutItem, Rectangle> d in design) { maxRight = Math.Max(maxRight, d.Value.Right); maxBottom = Math.Max(maxBottom, d.Value.Bottom); }
            int w0 = root.Size.Width > 0 ? root.Size.Width : maxRight, h0 = root.Size.Height > 0 ? root.Size.Height : maxBottom;
            int offX = Math.Max(0, Math.Min(12, (w0 - maxRight) / 2)), offY = Math.Max(0, Math.Min(12, (h0 - maxBottom) / 2));
            if (root.Size.IsEmpty) offX = offY = 5;
            Rectangle client = DisplayRectangle;
            int contentW0 = Math.Max(1, maxRight), contentH0 = Math.Max(1, maxBottom);
            int contentW = Math.Max(1, client.Width - 2 * offX), extraH = client.Height - 2 * offY - contentH0;
            double sx = (double)contentW / contentW0;
            foreach (KeyValuePair<BaseLayoutItem, Rectangle> d in design)
            {
                BaseLayoutItem item = d.Key;
                Rectangle r = d.Value;
                int x1 = (int)Math.Round(r.Left * sx), x2 = (int)Math.Round(r.Right * sx);
                int y = r.Top, h = r.Height;
                bool fixedHeight = (item.MaxSize.Height > 0 && item.SizeConstraintsType == SizeConstraintsType.Custom) || HasOwnHeight(item);
                if (extraH > 0 && r.Bottom >= contentH0 - 2 && !fixedHeight) h += extraH;
                Rectangle mapped = new Rectangle(client.X + offX + x1, client.Y + offY + y, Math.Max(0, x2 - x1), Math.Max(0, h));
                if (item is LayoutGroup) { LayoutGroup g = (LayoutGroup)item; if (g.GroupBordersVisible) captions.Add(new KeyValuePair<Rectangle, BaseLayoutItem>(mapped, item)); continue; }
                LayoutControlItem ci = item as LayoutControlItem;
                if (ci == null || ci.Control == null) continue;
                bool hidden = item.IsHidden || IsInHiddenGroup(item);
                ci.Control.Visible = !hidden;
                if (hidden) continue;
                Rectangle inner = new Rectangle(mapped.X + item.Padding.Left, mapped.Y + item.Padding.Top, Math.Max(0, mapped.Width - item.Padding.Width), Math.Max(0, mapped.Height - item.Padding.Height));
                if (item.TextVisible && item.Text.Length > 0)
                {
                    Size ts = item.TextSize.Width > 0 ? item.TextSize : TextRenderer.MeasureText(item.Text, CaptionFont(item));
                    int dist = item.TextToControlDistance;
                    Rectangle cap;
                    if (item.TextLocation == Locations.Top)
                    {
                        cap = new Rectangle(inner.X, inner.Y, inner.Width, ts.Height);
                        inner = new Rectangle(inner.X, inner.Y + ts.Height + dist, inner.Width, Math.Max(0, inner.Height - ts.Height - dist));
                    }
                    else
                    {
                        cap = new Rectangle(inner.X, inner.Y, ts.Width, inner.Height);
                        inner = new Rectangle(inner.X + ts.Width + dist, inner.Y, Math.Max(0, inner.Width - ts.Width - dist), inner.Height);
                    }
                    captions.Add(new KeyValuePair<Rectangle, BaseLayoutItem>(cap, item));
                }
                ci.Control.Bounds = inner;
                if (ci.Control.Height != inner.Height && ci.Control.Height < inner.Height)
                    ci.Control.Top = inner.Y + (inner.Height - ci.Control.Height) / 2;
            }
        }

        /// <summary>Controls that keep the height of one line (labels, check boxes, one-line editors, buttons).</summary>
        static bool HasOwnHeight(BaseLayoutItem item)
        {
            LayoutControlItem ci = item as LayoutControlItem;
            Control c = ci == null ? null : ci.Control;
            if (c == null) return false;
            if (c is DevExpress.XtraEditors.MemoEdit) return false;
            return (c is DevExpress.XtraEditors.TextEdit && ((DevExpress.XtraEditors.TextEdit)c).Properties.AutoHeight) || c is DevExpress.XtraEditors.CheckEdit
                || c is Label || c is ButtonBase || c is ComboBox;
        }

        bool IsInHiddenGroup(BaseLayoutItem item)
        {
            for (LayoutGroup g = item.Parent; g != null; g = g.Parent) if (g.IsHidden) return true;
            return false;
        }

        void Collect(LayoutGroup group, Point origin, List<KeyValuePair<BaseLayoutItem, Rectangle>> list)
        {
            Point off = group == root ? Point.Empty : group.ClientOffset(Font);
            foreach (BaseLayoutItem i in group.Items)
            {
                Rectangle r = new Rectangle(origin.X + off.X + i.Location.X, origin.Y + off.Y + i.Location.Y, i.Size.Width, i.Size.Height);
                list.Add(new KeyValuePair<BaseLayoutItem, Rectangle>(i, r));
                LayoutGroup sub = i as LayoutGroup;
                if (sub != null) Collect(sub, r.Location, list);
            }
        }

        Font CaptionFont(BaseLayoutItem item) { return item.AppearanceItemCaption.Options.UseFont ? item.AppearanceItemCaption.Font : Font; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<Rectangle, BaseLayoutItem> c in captions)
            {
                BaseLayoutItem item = c.Value;
                if (item.IsHidden || IsInHiddenGroup(item)) continue;
                LayoutGroup g = item as LayoutGroup;
                if (g != null)
                {
                    Rectangle r = c.Key; r.Width--; r.Height--;
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                    if (g.TextVisible && g.Text.Length > 0)
                        TextRenderer.DrawText(e.Graphics, g.Text, new Font(Font, FontStyle.Bold), new Rectangle(r.X + 4, r.Y + 2, r.Width - 8, Font.Height + 4), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                    continue;
                }
                AppearanceObject a = item.AppearanceItemCaption;
                Color fore = a.Options.UseForeColor ? a.ForeColor : ForeColor;
                if (a.Options.UseBackColor && a.BackColor.A > 0) using (SolidBrush b = new SolidBrush(a.BackColor)) e.Graphics.FillRectangle(b, c.Key);
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
                if (a.TextOptions.HAlignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
                else if (a.TextOptions.HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
                if (a.TextOptions.WordWrap == WordWrap.Wrap) flags |= TextFormatFlags.WordBreak;
                TextRenderer.DrawText(e.Graphics, item.Text, CaptionFont(item), c.Key, fore, flags);
            }
        }
    }

    public partial class HiddenItemsCollection : CollectionBase
    {
        public BaseLayoutItem this[int index] { get { return (BaseLayoutItem)List[index]; } }
        public int Add(BaseLayoutItem item) { return List.Add(item); }
        public void AddRange(BaseLayoutItem[] items) { foreach (BaseLayoutItem i in items) { i.Visibility = LayoutVisibility.Never; List.Add(i); } }
    }

    public partial class LayoutAppearanceCollection
    {
        public AppearanceObject Control { get; } = new AppearanceObject();
        public AppearanceObject ControlFocused { get; } = new AppearanceObject();
        public AppearanceObject ControlDisabled { get; } = new AppearanceObject();
        public AppearanceObject ControlReadOnly { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutItem { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutGroupCaption { get; } = new AppearanceObject();
    }
}
