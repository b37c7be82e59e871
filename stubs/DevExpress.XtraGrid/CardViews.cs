// Stand-in for DevExpress.XtraGrid.Views.Card (CardView, card hit info, caption drawing) and
// Views.Layout (LayoutView, its template card and fields, layout hit info): the rows of ColumnView
// drawn as cards on a scrolling panel. A CardView card lists "caption: value" lines; a LayoutView card
// places each field where the template card's field lies. Clicks focus and select cards.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Card
{
    public partial class CardCaptionCustomDrawEventArgs : RowObjectCustomDrawEventArgs
    {
        public CardCaptionCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, string caption) : base(cache, bounds, appearance, new ObjectPainter(), new ObjectInfoArgs(cache) { Bounds = bounds }, rowHandle) { CardCaption = caption; }
        public string CardCaption { get; set; }
    }
    public delegate void CardCaptionCustomDrawEventHandler(object sender, CardCaptionCustomDrawEventArgs e);

    public partial class CardOptionsView
    {
        public CardOptionsView() { ShowCardCaption = true; ShowLines = true; ShowFieldCaptions = true; ShowEmptyFields = true; ShowQuickCustomizeButton = true; ShowCardExpandButton = true; }
        public bool ShowCardCaption { get; set; }
        public bool ShowLines { get; set; }
        public bool ShowFieldCaptions { get; set; }
        public bool ShowEmptyFields { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public bool ShowCardExpandButton { get; set; }
        public bool ShowHorzScrollBar { get; set; }
        public bool ShowFieldHints { get; set; }
        public bool ShowHeaderPanel { get; set; }
        public bool ShowCardLines { get; set; }
        public bool ShowCardBorderIfCaptionHidden { get; set; }
        public bool AllowHotTrackFields { get; set; }
        public bool ShowFilterPanel { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DevExpress.XtraGrid.Views.Layout.LayoutViewMode ViewMode { get; set; }
        public DevExpress.XtraGrid.Views.Layout.CardsAlignment CardsAlignment { get; set; }
        public DevExpress.XtraGrid.Views.Layout.LayoutCardArrangeRule CardArrangeRule { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public bool ShowButtonMode { get; set; }
    }
    public partial class CardOptionsBehavior : ColumnViewOptionsBehavior { public bool AllowExpandCollapse { get; set; } = true; public bool AllowSwitchViewModes { get; set; } public bool AutoHorzWidth { get; set; } public bool AllowRuntimeCustomization { get; set; } public bool AllowPanCards { get; set; } }
    public partial class CardOptionsCustomization { public bool AllowSort { get; set; } = true; public bool AllowFilter { get; set; } = true; public bool AllowRuntimeCustomization { get; set; } public bool AllowGroup { get; set; } }

    /// <summary>The rows shown as cards: a caption and "caption: value" lines.</summary>
    public partial class CardView : ColumnView
    {
        internal CardDisplay display;
        readonly HashSet<int> collapsed = new HashSet<int>();   // list indices

        public CardView() { Appearance = new GridViewAppearances(); AppearancePrint = new GridViewAppearances(); OptionsView = new CardOptionsView(); OptionsCustomization = new CardOptionsCustomization(); CardWidth = 200; CardInterval = 10; CardCaptionFormat = ""; MaximumCardColumns = -1; MaximumCardRows = -1; }
        public CardView(GridControl grid) : this() { GridControl = grid; }
        public GridViewAppearances Appearance { get; private set; }
        public GridViewAppearances PaintAppearance { get { return Appearance; } }
        public GridViewAppearances AppearancePrint { get; private set; }
        public CardOptionsView OptionsView { get; private set; }
        public CardOptionsCustomization OptionsCustomization { get; private set; }
        public int CardWidth { get; set; }
        public int CardInterval { get; set; }
        public string CardCaptionFormat { get; set; }
        public int MaximumCardColumns { get; set; }
        public int MaximumCardRows { get; set; }
        public int FocusedCardTopFieldIndex { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public event CardCaptionCustomDrawEventHandler CustomDrawCardCaption;
        public event RowCellCustomDrawEventHandler CustomDrawCardFieldValue, CustomDrawCardFieldCaption;

        public bool GetCardCollapsed(int rowHandle) { return IsDataRow(rowHandle) && collapsed.Contains(GetDataSourceRowIndex(rowHandle)); }
        public void SetCardCollapsed(int rowHandle, bool collapse)
        {
            if (!IsDataRow(rowHandle)) return;
            int li = GetDataSourceRowIndex(rowHandle);
            if (collapse) collapsed.Add(li); else collapsed.Remove(li);
            if (display != null && !IsLocked) display.Relayout();
        }
        public void CollapseAll() { for (int i = 0; i < RowCount; i++) SetCardCollapsed(i, true); }
        public void ExpandAll() { for (int i = 0; i < RowCount; i++) SetCardCollapsed(i, false); }
        public override void EndUpdate() { base.EndUpdate(); if (!IsLocked && display != null) display.Relayout(); }

        public CardHitInfo CalcHitInfo(Point pt)
        {
            CardHitInfo hi = new CardHitInfo();
            if (display == null) return hi;
            CardDisplay.Hit h = display.HitTestCards(pt);
            hi.RowHandle = h.RowHandle;
            hi.Column = h.Column;
            // Only None, Card, CardCaption, FieldCaption and FieldValue ever come out. This stub
            // draws no card expand button, up or down buttons, customize button or filter panel,
            // so the other CardHitTest values never occur, unlike DevExpress.
            hi.HitTest = h.RowHandle == GridControl.InvalidRowHandle ? CardHitTest.None : h.InCaption ? CardHitTest.CardCaption : h.Column == null ? CardHitTest.Card : h.InFieldCaption ? CardHitTest.FieldCaption : CardHitTest.FieldValue;
            return hi;
        }
        public CardHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        internal virtual string GetCardCaption(int rowHandle)
        {
            // Without a format, card 0 is captioned "Record N 1".
            string caption = string.IsNullOrEmpty(CardCaptionFormat) ? "Record N " + (rowHandle + 1) : CardCaptionFormat;
            // Only {0} gets the record number here; no field values are supplied as the remaining
            // arguments. {1} becomes empty. A format with {2} or higher throws inside
            // string.Format and is caught, so the caption stays exactly as written, including its
            // literal {0}.
            try { caption = string.Format(caption.Replace("{0}", (rowHandle + 1).ToString()), null, null); } catch (FormatException) { }
            return caption;
        }
        internal bool RaiseCustomDrawCardCaption(CardCaptionCustomDrawEventArgs e) { if (CustomDrawCardCaption != null) CustomDrawCardCaption(this, e); return e.Handled; }
        internal bool RaiseCustomDrawCardFieldValue(RowCellCustomDrawEventArgs e) { if (CustomDrawCardFieldValue != null) CustomDrawCardFieldValue(this, e); return e.Handled; }

        internal override Control DisplayControl { get { return display; } }
        internal override Control CreateDisplayControl() { display = new CardDisplay(this); if (GridControl != null) { GridControl.HookDisplay(display); GridControl.OnDisplayCreated(display); } return display; }
        internal override void OnRowsBuilt() { if (display != null) display.Relayout(); }
        internal override void OnFocusedRowMoved() { if (display != null) { display.EnsureVisible(FocusedRowHandle); display.Invalidate(); } }
        internal override void OnSelectionDisplayChanged() { if (display != null) display.Invalidate(); }
        public override void Invalidate() { if (display != null) display.Invalidate(); }
        internal virtual AppearanceObject CardAppearance(AppearanceObject app, bool caption, bool focused)
        {
            AppearanceObject a = new AppearanceObject();
            if (caption) { if (focused) a.Combine(Appearance.FocusedCardCaption); a.Combine(Appearance.CardCaption); if (!a.Options.UseBackColor) a.BackColor = focused ? SystemColors.Highlight : Color.FromArgb(214, 223, 236); if (!a.Options.UseForeColor) a.ForeColor = focused ? SystemColors.HighlightText : SystemColors.ControlText; }
            else { a.Combine(app); a.Combine(Appearance.Card); if (!a.Options.UseBackColor) a.BackColor = SystemColors.Window; if (!a.Options.UseForeColor) a.ForeColor = SystemColors.WindowText; }
            return a;
        }

        /// <summary>The fields a card shows, each with its bounds inside the card (null: lines under the caption).</summary>
        internal virtual List<KeyValuePair<GridColumn, Rectangle>> GetCardFields(int rowHandle, int width, Font font, out int height)
        {
            List<KeyValuePair<GridColumn, Rectangle>> r = new List<KeyValuePair<GridColumn, Rectangle>>();
            int y = 0;
            foreach (GridColumn c in Columns.GetVisibleColumns())
            {
                object v = GetRowCellValue(rowHandle, c);
                if (!OptionsView.ShowEmptyFields && (IsNullValue(v) || Convert.ToString(v) == "")) continue;
                int h = v is Image || c.ColumnEdit is RepositoryItemPictureEdit ? 64 : font.Height + 4;
                r.Add(new KeyValuePair<GridColumn, Rectangle>(c, new Rectangle(0, y, width, h)));
                y += h;
            }
            height = y;
            return r;
        }
        internal virtual bool ShowFieldCaption(GridColumn c) { return OptionsView.ShowFieldCaptions; }
        internal virtual int FieldCaptionWidth(GridColumn c, int cardWidth) { return cardWidth * 2 / 5; }
        internal virtual bool ShowCaption { get { return OptionsView.ShowCardCaption; } }
        internal virtual int CardWidthPx(Font font) { return CardWidth; }
        internal virtual bool SingleColumn { get { return false; } }
    }

    /// <summary>The scrolling panel that paints a card view's cards.</summary>
    internal class CardDisplay : ScrollableControl
    {
        readonly CardView view;
        readonly List<KeyValuePair<int, Rectangle>> cards = new List<KeyValuePair<int, Rectangle>>();
        const int CaptionPad = 4;

        public CardDisplay(CardView view)
        {
            this.view = view;
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = SystemColors.Control;
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        int CaptionHeight { get { return view.ShowCaption ? Font.Height + 2 * CaptionPad : 0; } }

        /// <summary>
        /// Cards wrap only when the next one would pass the panel's width. MaximumCardColumns and
        /// MaximumCardRows are ignored here, though DevExpress limits the card columns and rows by
        /// them. Example: width 200, interval 10 and a 500-pixel panel place cards at x = 10 and
        /// 220. A third card would end at 630, so it starts a new row at x = 10.
        /// </summary>
        public void Relayout()
        {
            cards.Clear();
            int interval = Math.Max(4, view.CardInterval);
            int width = view.CardWidthPx(Font);
            int x = interval, y = interval, rowHeight = 0, avail = Math.Max(width + 2 * interval, ClientSize.Width);
            for (int i = 0; i < view.VisibleRowCount; i++)
            {
                int h = view.GetVisibleRowHandle(i);
                if (!view.IsDataRow(h)) continue;
                int fieldsHeight;
                view.GetCardFields(h, width, Font, out fieldsHeight);
                int height = CaptionHeight + (view.GetCardCollapsed(h) ? 0 : fieldsHeight + 4);
                // The first card of a row is never moved down, so a card wider than the panel
                // still gets a row of its own instead of an empty row above it.
                if (view.SingleColumn || x + width + interval > avail && x > interval) { if (x > interval) { x = interval; y += rowHeight + interval; rowHeight = 0; } }
                cards.Add(new KeyValuePair<int, Rectangle>(h, new Rectangle(x, y, width, height)));
                rowHeight = Math.Max(rowHeight, height);
                if (view.SingleColumn) { y += height + interval; rowHeight = 0; }
                else x += width + interval;
            }
            // at least a card wide: Mono's scrolling fails (ArgumentOutOfRangeException) once a panel narrower than
            // its scroll bar is widened, when the width to scroll was 0
            AutoScrollMinSize = new Size(width + 2 * interval, y + rowHeight + interval);
            Invalidate();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

        Rectangle Shown(Rectangle r) { r.Offset(AutoScrollPosition); return r; }

        public void EnsureVisible(int handle)
        {
            foreach (KeyValuePair<int, Rectangle> c in cards)
                if (c.Key == handle)
                {
                    Rectangle r = Shown(c.Value);
                    if (r.Top < 0 || r.Bottom > ClientSize.Height) AutoScrollPosition = new Point(0, Math.Max(0, c.Value.Top - view.CardInterval));
                }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color back = view.Appearance.EmptySpace.Options.UseBackColor ? view.Appearance.EmptySpace.BackColor : BackColor;
            e.Graphics.Clear(back);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                foreach (KeyValuePair<int, Rectangle> c in cards)
                {
                    Rectangle r = Shown(c.Value);
                    if (r.Bottom < 0 || r.Top > ClientSize.Height) continue;
                    PaintCard(cache, c.Key, r);
                }
        }

        void PaintCard(GraphicsCache cache, int h, Rectangle r)
        {
            Graphics g = cache.Graphics;
            bool focused = h == view.FocusedRowHandle, selected = view.IsRowSelected(h);
            AppearanceObject cardApp = view.CardAppearance(null, false, focused);
            cardApp.FillRectangle(cache, r);
            if (view.ShowCaption)
            {
                Rectangle cr = new Rectangle(r.X, r.Y, r.Width, CaptionHeight);
                AppearanceObject capApp = view.CardAppearance(null, true, focused || selected);
                CardCaptionCustomDrawEventArgs ce = new CardCaptionCustomDrawEventArgs(cache, cr, capApp, h, view.GetCardCaption(h));
                if (!view.RaiseCustomDrawCardCaption(ce))
                {
                    capApp.FillRectangle(cache, cr);
                    using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                        g.DrawString(ce.CardCaption, new Font(capApp.Font, FontStyle.Bold), cache.GetSolidBrush(capApp.GetForeColor()), Rectangle.Inflate(cr, -CaptionPad, 0), sf);
                }
            }
            if (!view.GetCardCollapsed(h))
            {
                int fh;
                foreach (KeyValuePair<GridColumn, Rectangle> f in view.GetCardFields(h, r.Width, Font, out fh))
                {
                    Rectangle fr = f.Value;
                    fr.Offset(r.X, r.Y + CaptionHeight + 2);
                    PaintField(cache, h, f.Key, fr, cardApp);
                }
            }
            g.DrawRectangle(focused || selected ? SystemPens.Highlight : Pens.Silver, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        void PaintField(GraphicsCache cache, int h, GridColumn c, Rectangle fr, AppearanceObject cardApp)
        {
            Graphics g = cache.Graphics;
            object value = view.GetRowCellValue(h, c);
            string text = view.GetRowCellDisplayText(h, c);
            Rectangle vr = fr;
            if (view.ShowFieldCaption(c))
            {
                int cw = view.FieldCaptionWidth(c, fr.Width);
                Rectangle capr = new Rectangle(fr.X + 4, fr.Y, cw - 4, fr.Height);
                AppearanceObject fc = new AppearanceObject(); fc.Combine(view.Appearance.FieldCaption); fc.Combine(cardApp);
                using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Near, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                    g.DrawString(c.GetCaption() + ":", fc.Font, cache.GetSolidBrush(fc.GetForeColor()), capr, sf);
                vr = new Rectangle(fr.X + cw, fr.Y, fr.Width - cw, fr.Height);
            }
            AppearanceObject va = new AppearanceObject(); va.Combine(view.GetConditionAppearance(h, c)); va.Combine(c.AppearanceCell); va.Combine(view.Appearance.FieldValue); va.Combine(cardApp);
            RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(cache, vr, va, h, c, value, text);
            if (view.RaiseCustomDrawCardFieldValue(e)) return;
            Image img = value as Image;
            if (img == null && value is byte[] && c.ColumnEdit is RepositoryItemPictureEdit) { try { img = Image.FromStream(new System.IO.MemoryStream((byte[])value)); } catch (ArgumentException) { } }
            if (img != null)
            {
                float k = Math.Min(1f, Math.Min((float)vr.Width / img.Width, (float)(vr.Height - 2) / img.Height));
                g.DrawImage(img, vr.X + 2, vr.Y + 1, img.Width * k, img.Height * k);
                return;
            }
            if (value is bool) { ControlPaint.DrawCheckBox(g, new Rectangle(vr.X + 2, vr.Y + 2, 13, 13), (bool)value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat); return; }
            using (StringFormat sf = va.GetStringFormat())
            {
                sf.LineAlignment = StringAlignment.Near;
                g.DrawString(e.DisplayText ?? "", va.Font, cache.GetSolidBrush(va.GetForeColor()), new Rectangle(vr.X + 2, vr.Y + 1, vr.Width - 4, vr.Height - 1), sf);
            }
        }

        internal struct Hit { public int RowHandle; public GridColumn Column; public bool InCaption, InFieldCaption; public Rectangle FieldBounds; }

        public Hit HitTestCards(Point p)
        {
            Hit hit = new Hit { RowHandle = GridControl.InvalidRowHandle };
            foreach (KeyValuePair<int, Rectangle> c in cards)
            {
                Rectangle r = Shown(c.Value);
                if (!r.Contains(p)) continue;
                hit.RowHandle = c.Key;
                if (p.Y < r.Y + CaptionHeight) { hit.InCaption = true; return hit; }
                int fh;
                foreach (KeyValuePair<GridColumn, Rectangle> f in view.GetCardFields(c.Key, r.Width, Font, out fh))
                {
                    Rectangle fr = f.Value;
                    fr.Offset(r.X, r.Y + CaptionHeight + 2);
                    if (!fr.Contains(p)) continue;
                    hit.Column = f.Key;
                    hit.FieldBounds = fr;
                    hit.InFieldCaption = view.ShowFieldCaption(f.Key) && p.X < fr.X + view.FieldCaptionWidth(f.Key, fr.Width);
                }
                return hit;
            }
            return hit;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            Hit hit = HitTestCards(e.Location);
            if (hit.RowHandle != GridControl.InvalidRowHandle)
            {
                if (view.OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0) view.InvertRowSelection(hit.RowHandle);
                else if (!(e.Button == MouseButtons.Right && view.IsRowSelected(hit.RowHandle)))
                {
                    if (view.OptionsSelection.MultiSelect) { view.BeginSelection(); view.ClearSelection(); view.SelectRow(hit.RowHandle); view.EndSelection(); }
                    view.FocusedRowHandle = hit.RowHandle;
                }
            }
            view.RaiseMouseDown(e);
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e) { view.RaiseMouseUp(e); base.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { view.RaiseMouseMove(e); base.OnMouseMove(e); }
        protected override void OnMouseEnter(EventArgs e) { view.RaiseMouseEnter(e); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { view.RaiseMouseLeave(e); base.OnMouseLeave(e); }
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); }
        protected override void OnClick(EventArgs e) { view.RaiseClick(e); base.OnClick(e); }
        protected override void OnDoubleClick(EventArgs e) { view.RaiseDoubleClick(e); base.OnDoubleClick(e); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Invalidate(); }
        protected override bool IsInputKey(Keys keyData) { return (keyData & Keys.KeyCode) == Keys.Up || (keyData & Keys.KeyCode) == Keys.Down || (keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right || base.IsInputKey(keyData); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            view.RaiseKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down) view.MoveNext();
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up) view.MovePrev();
            else if (e.KeyCode == Keys.Home) view.MoveFirst();
            else if (e.KeyCode == Keys.End) view.MoveLast();
            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e) { view.RaiseKeyUp(e); base.OnKeyUp(e); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); if (view.GridControl != null) view.GridControl.FocusedView = view; }
    }
}

namespace DevExpress.XtraGrid.Views.Card.ViewInfo
{
    public enum CardHitTest { None, Card, CardCaption, CardExpandButton, FieldCaption, FieldValue, CardUpButton, CardDownButton, QuickCustomizeButton, CloseZoomButton, FilterPanel, VScrollBar }

    public partial class CardHitInfo
    {
        public CardHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public CardHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InCard { get { return HitTest != CardHitTest.None; } }
        public bool InCardCaption { get { return HitTest == CardHitTest.CardCaption; } }
        public bool InField { get { return HitTest == CardHitTest.FieldCaption || HitTest == CardHitTest.FieldValue; } }
        public bool InFieldValue { get { return HitTest == CardHitTest.FieldValue; } }
        public bool InCardExpandButton { get { return HitTest == CardHitTest.CardExpandButton; } }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }
    public enum CardsAlignment { Near, Center, Far }
    public enum LayoutCardArrangeRule { ShowWholeCards, AllowPartialCards }

    public partial class OptionsField { public bool AllowEdit { get; set; } = true; public bool SortFilterButtonShowMode { get; set; } public bool AllowHotTrack { get; set; } }
    public partial class LayoutViewOptionsMultiRecordMode { public bool StretchCardToViewWidth { get; set; } public bool StretchCardToViewHeight { get; set; } public CardsAlignment MultiColumnScrollBarOrientation { get; set; } public int MaxCardColumns { get; set; } public int MaxCardRows { get; set; } }
    public partial class LayoutViewOptionsSingleRecordMode { public bool StretchCardToViewWidth { get; set; } public bool StretchCardToViewHeight { get; set; } public CardsAlignment CardAlignment { get; set; } }
    public partial class LayoutViewOptionsItemText { public int TextToControlDistance { get; set; } public DevExpress.Utils.Locations TextLocation { get; set; } public bool AlignControlsWithHiddenText { get; set; } }

    /// <summary>A field of the template card: where its column's value shows.</summary>
    public partial class LayoutViewField : DevExpress.XtraLayout.LayoutControlItem
    {
        public ContentAlignment ImageAlignment { get; set; }
        public LayoutViewColumn Column { get; internal set; }
        public RepositoryItem RepositoryItem { get { return Column == null ? null : Column.ColumnEdit; } }
        public string FieldName { get { return Column == null ? "" : Column.FieldName; } }
        public int EditorPreferredWidth { get; set; }
    }

    /// <summary>The template card of a layout view: its fields and their places.</summary>
    public partial class LayoutViewCard : DevExpress.XtraLayout.LayoutControlGroup
    {
        public GroupElementLocation ExpandButtonLocation { get; set; }
    }

    /// <summary>The rows shown as cards laid out like the template card.</summary>
    public partial class LayoutView : DevExpress.XtraGrid.Views.Card.CardView
    {
        LayoutViewCard templateCard;
        public LayoutView() { OptionsMultiRecordMode = new LayoutViewOptionsMultiRecordMode(); OptionsSingleRecordMode = new LayoutViewOptionsSingleRecordMode(); OptionsItemText = new LayoutViewOptionsItemText(); CardMinSize = new Size(200, 0); CardHorzInterval = 8; CardVertInterval = 8; }
        public LayoutView(GridControl grid) : this() { GridControl = grid; }
        public LayoutViewCard TemplateCard { get { return templateCard; } set { templateCard = value; RefreshData(); } }
        public LayoutViewOptionsMultiRecordMode OptionsMultiRecordMode { get; private set; }
        public LayoutViewOptionsSingleRecordMode OptionsSingleRecordMode { get; private set; }
        public LayoutViewOptionsItemText OptionsItemText { get; private set; }
        public Size CardMinSize { get; set; }
        public int CardHorzInterval { get; set; }
        public int CardVertInterval { get; set; }
        public AppearanceObject AppearanceFieldCaption { get { return Appearance.FieldCaption; } }
        internal override GridColumn CreateColumn() { return new LayoutViewColumn(); }

        public new DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo CalcHitInfo(Point pt)
        {
            DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hi = new DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo();
            if (display == null) return hi;
            DevExpress.XtraGrid.Views.Card.CardDisplay.Hit h = display.HitTestCards(pt);
            hi.RowHandle = h.RowHandle;
            hi.Column = h.Column;
            hi.HitField = h.Column is LayoutViewColumn ? ((LayoutViewColumn)h.Column).LayoutViewField : null;
            // As in CardView.CalcHitInfo, only None, Card, CardCaption, FieldCaption and
            // FieldValue occur. FieldPopupActionArea, LayoutItem and the button, panel and scroll
            // bar codes are never reported.
            hi.HitTest = h.RowHandle == GridControl.InvalidRowHandle ? DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitTest.None : h.InCaption ? DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitTest.CardCaption : h.Column == null ? DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitTest.Card : h.InFieldCaption ? DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitTest.FieldCaption : DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitTest.FieldValue;
            return hi;
        }

        internal override bool ShowCaption { get { return OptionsView.ShowCardCaption; } }
        /// <summary>
        /// SingleRecord and Column modes, and stretched cards outside Row and MultiRow, all stack
        /// every card in one column. DevExpress's SingleRecord mode shows one card at a time and
        /// its Carousel mode shows a carousel. Here Carousel and MultiColumn simply wrap cards like
        /// a CardView.
        /// </summary>
        internal override bool SingleColumn { get { return OptionsView.ViewMode == LayoutViewMode.Column || OptionsView.ViewMode == LayoutViewMode.SingleRecord || OptionsMultiRecordMode.StretchCardToViewWidth && OptionsView.ViewMode != LayoutViewMode.Row && OptionsView.ViewMode != LayoutViewMode.MultiRow; } }
        internal override int CardWidthPx(Font font)
        {
            Rectangle b = TemplateBounds();
            int w = Math.Max(CardMinSize.Width, b.Width);
            // The stretched width leaves room for the card intervals on both sides and for a
            // vertical scroll bar. With a 600-pixel client width, an interval of 10 and a 17-pixel
            // scroll bar, the card is at least 600 - 20 - 17 = 563 wide.
            if ((OptionsMultiRecordMode.StretchCardToViewWidth || OptionsSingleRecordMode.StretchCardToViewWidth && OptionsView.ViewMode == LayoutViewMode.SingleRecord) && display != null) w = Math.Max(w, display.ClientSize.Width - 2 * Math.Max(4, CardInterval) - SystemInformation.VerticalScrollBarWidth);
            return w > 0 ? w : 200;
        }

        /// <summary>
        /// The union of the template fields' rectangles taken straight from their Location and
        /// Size. No layout engine arranges the template card in this stub.
        /// </summary>
        Rectangle TemplateBounds()
        {
            Rectangle b = Rectangle.Empty;
            foreach (GridColumn c in Columns)
            {
                LayoutViewField f = c is LayoutViewColumn ? ((LayoutViewColumn)c).LayoutViewField : null;
                if (f == null || !c.Visible && c.VisibleIndex < 0 && f.Size.IsEmpty) continue;
                Rectangle r = new Rectangle(f.Location, f.Size);
                b = b.IsEmpty ? r : Rectangle.Union(b, r);
            }
            return b;
        }

        internal override List<KeyValuePair<GridColumn, Rectangle>> GetCardFields(int rowHandle, int width, Font font, out int height)
        {
            Rectangle tb = TemplateBounds();
            if (tb.IsEmpty) return base.GetCardFields(rowHandle, width, font, out height);
            List<KeyValuePair<GridColumn, Rectangle>> r = new List<KeyValuePair<GridColumn, Rectangle>>();
            // Example: with the template's right edge at 180 and a card width of 250, extra is 70,
            // and every field reaching that edge grows 70 pixels wider.
            int extra = width - Math.Max(1, tb.Right);
            foreach (GridColumn c in Columns)
            {
                LayoutViewField f = c is LayoutViewColumn ? ((LayoutViewColumn)c).LayoutViewField : null;
                if (f == null || f.Size.IsEmpty) continue;
                Rectangle fr = new Rectangle(f.Location, f.Size);
                if (fr.Right >= tb.Right && extra > 0) fr.Width += extra;   // the right-most fields stretch with the card
                r.Add(new KeyValuePair<GridColumn, Rectangle>(c, fr));
            }
            // The caption height subtracted here (font height + 8) equals CardDisplay's caption
            // height with its padding of 4. So when CardMinSize.Height is set, the card's caption
            // and fields together reach that height.
            height = Math.Max(tb.Bottom, CardMinSize.Height - (ShowCaption ? font.Height + 8 : 0));
            return r;
        }
        internal override bool ShowFieldCaption(GridColumn c)
        {
            LayoutViewField f = c is LayoutViewColumn ? ((LayoutViewColumn)c).LayoutViewField : null;
            return f == null ? OptionsView.ShowFieldCaptions : f.TextVisible;
        }
        internal override int FieldCaptionWidth(GridColumn c, int width)
        {
            LayoutViewField f = c is LayoutViewColumn ? ((LayoutViewColumn)c).LayoutViewField : null;
            return f != null && f.TextSize.Width > 0 ? f.TextSize.Width + Math.Max(0, f.TextToControlDistance) : base.FieldCaptionWidth(c, width);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public enum LayoutViewHitTest { None, Card, CardCaption, FieldCaption, FieldValue, FieldPopupActionArea, LayoutItem, CloseZoomButton, FilterPanel, VScrollBar, HScrollBar }

    public partial class LayoutViewHitInfo
    {
        public LayoutViewHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public LayoutViewHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public LayoutViewField HitField { get; internal set; }
        public bool InCard { get { return HitTest != LayoutViewHitTest.None; } }
        public bool InCardCaption { get { return HitTest == LayoutViewHitTest.CardCaption; } }
        public bool InField { get { return HitTest == LayoutViewHitTest.FieldCaption || HitTest == LayoutViewHitTest.FieldValue; } }
        public bool InFieldValue { get { return HitTest == LayoutViewHitTest.FieldValue; } }
        public bool InFieldCaption { get { return HitTest == LayoutViewHitTest.FieldCaption; } }
        public bool IsValid { get { return true; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public partial class GridBand : Component
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public GridBandCollection Children { get; } = new GridBandCollection();
        public BandedGridColumnCollection Columns { get; } = new BandedGridColumnCollection();
    }
    public partial class GridBandCollection : System.Collections.CollectionBase
    {
        public GridBand this[int i] { get { return (GridBand)List[i]; } }
        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) List.Add(b); }
        public int Add(GridBand b) { return List.Add(b); }
    }
    public partial class BandedGridColumn : GridColumn { public int RowIndex { get; set; } public int ColIndex { get; set; } public bool AutoFillDown { get; set; } public GridBand OwnerBand { get; set; } }
    public partial class BandedGridColumnCollection : System.Collections.CollectionBase { public void Add(BandedGridColumn c) { List.Add(c); } }

    /// <summary>A grid view whose columns sit under bands; shown as a plain GridView.</summary>
    public partial class BandedGridView : GridView
    {
        public GridBandCollection Bands { get; } = new GridBandCollection();
        internal override GridColumn CreateColumn() { return new BandedGridColumn(); }
    }
    public partial class AdvBandedGridView : BandedGridView { }
}
