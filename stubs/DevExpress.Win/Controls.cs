// Stand-in for the DevExpress.XtraEditors container and plain controls: XtraForm (Form),
// XtraUserControl (UserControl), LabelControl (Label), SimpleButton (Button), PanelControl and
// GroupControl (Panel), SplitContainerControl (Panel with two panels and a splitter),
// XtraScrollableControl, the list boxes (ListBox/CheckedListBox), XtraMessageBox (MessageBox) and
// StyleController.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public partial class XtraForm : Form
    {
        readonly UserLookAndFeel lookAndFeel;
        public XtraForm() { lookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// Stored only: the window frame stays the system one, whereas in DevExpress this lets the
        /// skin paint the form's title bar and borders.
        /// </summary>
        public bool AllowFormSkin { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    public partial class XtraUserControl : UserControl
    {
        readonly UserLookAndFeel lookAndFeel;
        readonly HiddenAnchors anchors;
        public XtraUserControl() { lookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); anchors = new HiddenAnchors(this); }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public AppearanceObject Appearance { get; private set; }
        protected override void OnSizeChanged(EventArgs e) { anchors.Place(this); base.OnSizeChanged(e); }
    }

    /// <summary>
    /// A hidden control anchored right keeps its distance from its parent's right edge as the parent is resized, as in
    /// .NET: Mono lays out no hidden control and then takes its old bounds for its anchoring, so a field hidden while
    /// its parent was resized kept its width (the split view's Salutation, Title and name fields in view mode, a new
    /// phone row's number box) and lost it as the parent narrowed. The distance outlives a width cut to 0. Placed
    /// when the parent's size has changed, before its layout.
    /// </summary>
    internal sealed class HiddenAnchors
    {
        int width;
        Dictionary<Control, KeyValuePair<Rectangle, int>> placed = new Dictionary<Control, KeyValuePair<Rectangle, int>>();
        internal HiddenAnchors(Control parent) { width = parent.Width; }

        internal void Place(Control parent)
        {
            if (parent.Width == width) return;
            Dictionary<Control, KeyValuePair<Rectangle, int>> now = new Dictionary<Control, KeyValuePair<Rectangle, int>>();
            parent.SuspendLayout();
            foreach (Control c in parent.Controls)
            {
                if (c.Visible || c.Dock != DockStyle.None || (c.Anchor & AnchorStyles.Right) == 0) continue;
                KeyValuePair<Rectangle, int> p;
                int right = placed.TryGetValue(c, out p) && p.Key == c.Bounds ? p.Value : width - c.Right;
                if ((c.Anchor & AnchorStyles.Left) != 0) c.Width = Math.Max(0, parent.Width - right - c.Left);
                else c.Left = parent.Width - right - c.Width;
                now[c] = new KeyValuePair<Rectangle, int>(c.Bounds, right);
            }
            placed = now;
            width = parent.Width;
            parent.ResumeLayout();
        }
    }

    public static partial class XtraMessageBox
    {
        /// <summary>
        /// Stored only: no Show overload reads it, whereas in DevExpress it makes message boxes
        /// take the application's skin.
        /// </summary>
        public static bool AllowCustomLookAndFeel { get; set; }
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
        /// <summary>
        /// The look-and-feel argument is dropped and a plain MessageBox is shown, where DevExpress
        /// paints the box with that look-and-feel.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text) { return MessageBox.Show(text); }
        /// <summary>
        /// The look-and-feel argument is ignored here as well, so the box always has the system
        /// look.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    /// <summary>A label whose text look comes from its Appearance.</summary>
    public partial class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
            base.AutoSize = true;
            BackColor = Color.Transparent;
            UseMnemonic = false;
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public object StyleController { get; set; }
        /// <summary>
        /// LineVisible and LineOrientation are stored only, and no line is drawn, unlike
        /// DevExpress, which draws a line beside the label's text when LineVisible is set.
        /// </summary>
        public bool LineVisible { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        /// <summary>
        /// Stored only: text is shown as written, where DevExpress would read HTML-like formatting
        /// tags in it when this is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public bool ShowLineShadow { get; set; }
        /// <summary>
        /// ToolTip and SuperTip are stored only and never shown, unlike DevExpress, which shows
        /// them when the mouse rests on the label.
        /// </summary>
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                base.AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical) FitHeight();
            }
        }

        void FitHeight()
        {
            if (Width <= 0) return;
            Size s = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
            Height = s.Height + Padding.Vertical;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight(); }

        void ApplyAppearance()
        {
            if (Appearance.Options.UseFont || Appearance.HasFontValue) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
            if (Appearance.Image != null) Image = Appearance.Image;
            TextAlign = Appearance.TextOptions.ToContentAlignment();
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
        }
    }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public partial class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate
            {
                if (Appearance.Options.UseFont) Font = Appearance.Font;
                if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
                if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
            };
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public object StyleController { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    default: ImageAlign = ContentAlignment.MiddleCenter; break;
                }
            }
        }
        ImageLocation imageLocation;
        public bool AllowFocus { get { return TabStop; } set { TabStop = value; SetStyle(ControlStyles.Selectable, value); } }
        /// <summary>
        /// ToolTip and SuperTip are stored only and never shown, unlike DevExpress, which shows
        /// them when the mouse rests on the button.
        /// </summary>
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ImageList ImageList { get; set; }
    }

    public partial class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
    }

    public partial class CheckButton : SimpleButton
    {
        bool isChecked;
        public event EventHandler CheckedChanged;
        public bool Checked { get { return isChecked; } set { if (isChecked != value) { isChecked = value; if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty); Invalidate(); } } }
        /// <summary>
        /// Stored only: checking this button unchecks no other, whereas in DevExpress check buttons
        /// that share a group index act as a radio group.
        /// </summary>
        public int GroupIndex { get; set; }
        protected override void OnClick(EventArgs e) { Checked = !Checked; base.OnClick(e); }
    }

    /// <summary>A panel with an optional border and appearance.</summary>
    public partial class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle = BorderStyles.Default;
        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor; if (Appearance.Options.UseFont) Font = Appearance.Font; };
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(2);
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public object StyleController { get; set; }
        public bool ContentImageAlignment { get; set; }
        /// <summary>
        /// Stored only and never painted, unlike DevExpress, which draws the content image inside
        /// the panel.
        /// </summary>
        public Image ContentImage { get; set; }
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Padding = value == BorderStyles.NoBorder ? Padding.Empty : new Padding(2); Invalidate(); }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Appearance.Options.UseBorderColor ? Appearance.BorderColor : SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public enum GroupCaptionLocation { Default, Top, Left, Bottom, Right }

    /// <summary>A panel with a caption bar above its content.</summary>
    public partial class GroupControl : PanelControl
    {
        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += delegate { UpdatePadding(); Invalidate(); };
            ShowCaption = true;
            UpdatePadding();
        }
        public AppearanceObject AppearanceCaption { get; private set; }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; UpdatePadding(); Invalidate(); } }
        bool showCaption;
        /// <summary>
        /// Stored only: the caption is always painted as a bar along the top, whereas DevExpress
        /// places it on the side this names.
        /// </summary>
        public Locations CaptionLocation { get; set; }
        public int CaptionHeight { get { return showCaption ? CaptionFont.Height + 8 : 0; } }
        Font CaptionFont { get { return AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : new Font(Font, FontStyle.Bold); } }

        void UpdatePadding() { Padding = new Padding(2, 2 + CaptionHeight, 2, 2); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); UpdatePadding(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            Rectangle cap = new Rectangle(1, 1, Width - 2, CaptionHeight - 1);
            e.Graphics.FillRectangle(SystemBrushes.Control, cap);
            e.Graphics.DrawLine(SystemPens.ControlDark, 1, CaptionHeight, Width - 2, CaptionHeight);
            TextFormatFlags align = AppearanceCaption.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : AppearanceCaption.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            cap.Inflate(-4, 0);
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, cap, AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : SystemColors.ControlText, align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public partial class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; Appearance = new AppearanceObject(); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
    }

    /// <summary>One of the two panels of a SplitContainerControl.</summary>
    public partial class SplitGroupPanel : GroupControl
    {
        public SplitGroupPanel() { ShowCaption = false; BorderStyle = BorderStyles.NoBorder; }
        /// <summary>The least size (width or height) the splitter leaves this panel.</summary>
        public int MinSize { get; set; }
    }

    /// <summary>Two panels side by side (Horizontal) or stacked, with a draggable splitter.</summary>
    public partial class SplitContainerControl : PanelControl, ISupportInitialize
    {
        readonly SplitGroupPanel panel1, panel2;
        readonly Splitter splitter;
        bool horizontal = true;
        int position = 100;
        SplitPanelVisibility visibility;
        SplitCollapsePanel collapsePanel;
        bool collapsed;
        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitterMoved;

        public SplitContainerControl()
        {
            BorderStyle = BorderStyles.NoBorder;
            panel1 = new SplitGroupPanel(); panel1.Name = "Panel1";
            panel2 = new SplitGroupPanel(); panel2.Name = "Panel2";
            splitter = new Splitter();
            splitter.SplitterMoved += delegate
            {
                int p = horizontal ? panel1.Width : panel1.Height;
                if (FixedPanel == SplitFixedPanel.Panel2) p = horizontal ? panel2.Width : panel2.Height;
                if (p != position) { position = p; OnPositionChanged(); }
            };
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(splitter);
            ApplyLayout();
        }

        public SplitGroupPanel Panel1 { get { return panel1; } }
        public SplitGroupPanel Panel2 { get { return panel2; } }
        public SplitFixedPanel FixedPanel { get { return fixedPanel; } set { fixedPanel = value; ApplyLayout(); } }
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        public bool Horizontal { get { return horizontal; } set { horizontal = value; ApplyLayout(); } }
        public int SplitterPosition { get { return position; } set { if (position != value) { position = value; ApplyLayout(); OnPositionChanged(); } } }
        public SplitPanelVisibility PanelVisibility { get { return visibility; } set { visibility = value; ApplyLayout(); } }
        public SplitCollapsePanel CollapsePanel { get { return collapsePanel; } set { collapsePanel = value; } }
        public bool Collapsed { get { return collapsed; } set { collapsed = value; ApplyLayout(); } }
        public bool IsSplitterFixed { get { return !splitter.Enabled; } set { splitter.Enabled = !value; } }
        public bool ShowCaption { get; set; }

        Size sizeBeforeInit;
        void ISupportInitialize.BeginInit() { sizeBeforeInit = Size; }

        /// <summary>The designer fills the panels before it sizes the container: their controls are anchored
        /// to the sizes the panels get from its size and splitter position.</summary>
        void ISupportInitialize.EndInit()
        {
            if (Size == sizeBeforeInit) return;
            Size whole = DisplayRectangle.Size;
            int rest = horizontal ? whole.Width - position - splitter.Width : whole.Height - position - splitter.Height;
            foreach (SplitGroupPanel panel in new[] { panel1, panel2 })
            {
                int along = (panel == panel1) == (fixedPanel == SplitFixedPanel.Panel1) ? position : rest;
                panel.SuspendLayout();
                panel.Size = horizontal ? new Size(along, whole.Height) : new Size(whole.Width, along);
                foreach (Control c in panel.Controls)
                    if (c.Dock == DockStyle.None) { AnchorStyles anchor = c.Anchor; c.Anchor = AnchorStyles.None; c.Anchor = anchor; }
                panel.ResumeLayout(false);
            }
        }

        void OnPositionChanged()
        {
            if (SplitterPositionChanged != null) SplitterPositionChanged(this, EventArgs.Empty);
            if (SplitterMoved != null) SplitterMoved(this, EventArgs.Empty);
        }

        void ApplyLayout()
        {
            if (panel1 == null) return;
            SuspendLayout();
            bool hide1 = visibility == SplitPanelVisibility.Panel2 || (collapsed && collapsePanel == SplitCollapsePanel.Panel1);
            bool hide2 = visibility == SplitPanelVisibility.Panel1 || (collapsed && collapsePanel == SplitCollapsePanel.Panel2);
            SplitGroupPanel fixedOne = fixedPanel == SplitFixedPanel.Panel2 ? panel2 : panel1;
            SplitGroupPanel fillOne = fixedOne == panel1 ? panel2 : panel1;
            DockStyle side = horizontal ? (fixedOne == panel1 ? DockStyle.Left : DockStyle.Right) : (fixedOne == panel1 ? DockStyle.Top : DockStyle.Bottom);
            fixedOne.Dock = side;
            if (horizontal) fixedOne.Width = Math.Max(0, position); else fixedOne.Height = Math.Max(0, position);
            splitter.Dock = side;
            splitter.Size = new Size(5, 5);
            splitter.MinSize = Math.Max(1, fixedOne.MinSize);
            splitter.MinExtra = Math.Max(1, fillOne.MinSize);
            fillOne.Dock = DockStyle.Fill;
            // Docking order: the fill panel first in z-order index (docked last), then splitter, then the fixed one.
            Controls.SetChildIndex(fillOne, 0);
            Controls.SetChildIndex(splitter, 1);
            Controls.SetChildIndex(fixedOne, 2);
            panel1.Visible = !hide1; panel2.Visible = !hide2;
            splitter.Visible = !hide1 && !hide2;
            if (hide1 || hide2) { SplitGroupPanel shown = hide1 ? panel2 : panel1; shown.Dock = DockStyle.Fill; }
            ResumeLayout(true);
        }
    }

    /// <summary>A list box whose items are any objects or come from a data source.</summary>
    public partial class BaseListBoxControl : ListBox, ISupportInitialize
    {
        public BaseListBoxControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor; if (Appearance.Options.UseFont) Font = Appearance.Font; };
            IntegralHeight = false;
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        /// <summary>
        /// Stored only: no item is highlighted under the mouse, as DevExpress does when this is on.
        /// </summary>
        public bool HotTrackItems { get; set; }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public object StyleController { get; set; }
        public int MultiColumn2 { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        DevExpress.XtraEditors.Controls.BorderStyles borderStyle;
        public SortOrder SortOrder { get { return Sorted ? SortOrder.Ascending : SortOrder.None; } set { Sorted = value != SortOrder.None; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public partial class ListBoxControl : BaseListBoxControl { }

    /// <summary>A list box with an image per item (an ImageListBoxItem's ImageIndex in ImageList).</summary>
    public partial class ImageListBoxControl : BaseListBoxControl
    {
        readonly ImageListBoxItemCollection items;
        public ImageListBoxControl()
        {
            items = new ImageListBoxItemCollection(this);
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
        }
        public new ImageListBoxItemCollection Items { get { return items; } }
        public ImageList ImageList { get; set; }
        public new object SelectedValue
        {
            get { ImageListBoxItem i = SelectedItem as ImageListBoxItem; return i != null ? i.Value : base.SelectedValue; }
            set { for (int n = 0; n < base.Items.Count; n++) { ImageListBoxItem i = base.Items[n] as ImageListBoxItem; if (i != null && Equals(i.Value, value)) { SelectedIndex = n; return; } } }
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= base.Items.Count) return;
            ImageListBoxItem item = base.Items[e.Index] as ImageListBoxItem;
            int x = e.Bounds.X + 2;
            if (item != null && ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
            {
                Image img = ImageList.Images[item.ImageIndex];
                e.Graphics.DrawImage(img, x, e.Bounds.Y + (e.Bounds.Height - img.Height) / 2, img.Width, img.Height);
                x += img.Width + 3;
            }
            TextRenderer.DrawText(e.Graphics, Convert.ToString(base.Items[e.Index]), e.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }
        internal ObjectCollection BaseItems { get { return base.Items; } }
    }

    public partial class ImageListBoxItemCollection : IEnumerable
    {
        readonly ImageListBoxControl owner;
        internal ImageListBoxItemCollection(ImageListBoxControl owner) { this.owner = owner; }
        public int Count { get { return owner.BaseItems.Count; } }
        public ImageListBoxItem this[int index] { get { return owner.BaseItems[index] as ImageListBoxItem; } }
        public int Add(object value) { return Add(value, -1); }
        public int Add(object value, int imageIndex) { return owner.BaseItems.Add(value as ImageListBoxItem ?? new ImageListBoxItem(value, imageIndex)); }
        public int Add(ImageListBoxItem item) { return owner.BaseItems.Add(item); }
        public void AddRange(ImageListBoxItem[] items) { foreach (ImageListBoxItem i in items) owner.BaseItems.Add(i); }
        public void Clear() { owner.BaseItems.Clear(); }
        public void RemoveAt(int index) { owner.BaseItems.RemoveAt(index); }
        public void BeginUpdate() { owner.BeginUpdate(); }
        public void EndUpdate() { owner.EndUpdate(); }
        public IEnumerator GetEnumerator() { return owner.BaseItems.GetEnumerator(); }
    }

    /// <summary>A list box with a check box per item, on CheckedListBox.</summary>
    public partial class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public event ItemCheckEventHandler ItemChecking;
        public CheckedListBoxControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { if (Appearance.Options.UseBackColor && Appearance.BackColor.A == 255) BackColor = Appearance.BackColor; if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor; if (Appearance.Options.UseFont) Font = Appearance.Font; };
            IntegralHeight = false;
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public HighlightStyle HighlightedItemStyle { get; set; }
        /// <summary>
        /// Stored only: no item is highlighted under the mouse, as DevExpress does when this is on.
        /// </summary>
        public bool HotTrackItems { get; set; }
        public SortOrder SortOrder { get { return Sorted ? SortOrder.Ascending : SortOrder.None; } set { Sorted = value != SortOrder.None; } }
        public void CheckAll() { for (int i = 0; i < Items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < Items.Count; i++) SetItemChecked(i, false); }
        public object GetItemValue(int index) { return FilterItemOnProperty(Items[index], ValueMember); }
        protected override void OnItemCheck(ItemCheckEventArgs ice) { if (ItemChecking != null) ItemChecking(this, ice); base.OnItemCheck(ice); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Shared look settings that editors refer to; kept, not applied.</summary>
    public partial class StyleController : Component
    {
        public StyleController() { Appearance = new AppearanceObject(); }
        public StyleController(IContainer container) : this() { if (container != null) container.Add(this); }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public BorderStyles BorderStyle { get; set; }
    }
}
