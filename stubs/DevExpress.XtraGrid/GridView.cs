// Stand-in for DevExpress.XtraGrid.Views.Grid (GridView, its options, appearances and events) and
// Views.Grid.ViewInfo (hit info, group row and cell infos): the rows of ColumnView shown in a
// DataGridView in virtual mode. Every cell, group row and preview is painted here so the custom draw
// events, style conditions and appearances apply; header clicks sort, the header menu sorts, groups
// and filters, group rows expand and collapse.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupDrawMode { Default, Standard, Office2003 }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public partial class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public partial class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public partial class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }
        public int RowHandle { get; private set; }
        public int RowHeight { get; set; }
    }
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public partial class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance, DevExpress.Utils.Drawing.ObjectState state) { RowHandle = rowHandle; Appearance = appearance; State = state; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public DevExpress.Utils.Drawing.ObjectState State { get; private set; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public partial class FooterCellCustomDrawEventArgs : RowCellCustomDrawEventArgs
    {
        public FooterCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object value, string text) : base(cache, bounds, appearance, rowHandle, column, value, text) { }
        public GridFooterCellInfoArgs Info { get; set; }
        public ObjectPainter Painter { get; set; }
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    public partial class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject("Row");
        public AppearanceObject EvenRow { get; } = new AppearanceObject("EvenRow");
        public AppearanceObject OddRow { get; } = new AppearanceObject("OddRow");
        public AppearanceObject FocusedRow { get; } = new AppearanceObject("FocusedRow");
        public AppearanceObject FocusedCell { get; } = new AppearanceObject("FocusedCell");
        public AppearanceObject SelectedRow { get; } = new AppearanceObject("SelectedRow");
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject("HideSelectionRow");
        public AppearanceObject GroupRow { get; } = new AppearanceObject("GroupRow");
        public AppearanceObject GroupPanel { get; } = new AppearanceObject("GroupPanel");
        public AppearanceObject GroupButton { get; } = new AppearanceObject("GroupButton");
        public AppearanceObject GroupFooter { get; } = new AppearanceObject("GroupFooter");
        public AppearanceObject Preview { get; } = new AppearanceObject("Preview");
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject("HeaderPanel");
        public AppearanceObject FooterPanel { get; } = new AppearanceObject("FooterPanel");
        public AppearanceObject SeparatorLine { get; } = new AppearanceObject("SeparatorLine");
        public AppearanceObject ViewBackground { get; } = new AppearanceObject("ViewBackground");
        public AppearanceObject Empty { get; } = new AppearanceObject("Empty");
        public AppearanceObject HorzLine { get; } = new AppearanceObject("HorzLine");
        public AppearanceObject VertLine { get; } = new AppearanceObject("VertLine");
        public AppearanceObject TopNewRow { get; } = new AppearanceObject("TopNewRow");
        public AppearanceObject FilterPanel { get; } = new AppearanceObject("FilterPanel");
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject("ColumnFilterButton");
        public AppearanceObject DetailTip { get; } = new AppearanceObject("DetailTip");
        public AppearanceObject EvenRowPrint { get { return EvenRow; } }
        public AppearanceObject FieldValue { get; } = new AppearanceObject("FieldValue");
        public AppearanceObject FieldCaption { get; } = new AppearanceObject("FieldCaption");
        public AppearanceObject CardCaption { get; } = new AppearanceObject("CardCaption");
        public AppearanceObject FocusedCardCaption { get; } = new AppearanceObject("FocusedCardCaption");
        public AppearanceObject SelectedCardCaption { get; } = new AppearanceObject("SelectedCardCaption");
        public AppearanceObject Card { get; } = new AppearanceObject("Card");
        public AppearanceObject FocusedCard { get; } = new AppearanceObject("FocusedCard");
        public AppearanceObject SelectedCard { get; } = new AppearanceObject("SelectedCard");
        public AppearanceObject CardBorder { get; } = new AppearanceObject("CardBorder");
        public AppearanceObject EmptySpace { get; } = new AppearanceObject("EmptySpace");
        public AppearanceObject SeparatorLineColor { get; } = new AppearanceObject("SeparatorLineColor");
        public AppearanceObject FieldEditingValue { get; } = new AppearanceObject("FieldEditingValue");
        public AppearanceObject HideSelectionCardCaption { get; } = new AppearanceObject("HideSelectionCardCaption");
        public AppearanceObject FocusedField { get; } = new AppearanceObject("FocusedField");
    }

    public partial class GridOptionsView : ColumnViewOptionsView
    {
        public GridOptionsView() { ShowGroupPanel = true; ShowIndicator = true; ShowHorzLines = true; ShowVertLines = true; ShowColumnHeaders = true; ColumnAutoWidth = true; ShowGroupExpandCollapseButtons = true; ShowDetailButtons = true; ShowGroupedColumns = false; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowGroupedColumns { get; set; }
        bool showPreview;
        /// <summary>Turned on or off, the rows take or give back their preview's height at once (PreviewChanged).</summary>
        public bool ShowPreview { get { return showPreview; } set { if (showPreview == value) return; showPreview = value; if (PreviewChanged != null) PreviewChanged(); } }
        internal Action PreviewChanged;
        public bool ShowPreviewLines { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; }
        public bool ColumnAutoWidth { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowChildrenInGroupPanel { get; set; }
        public bool ShowHorizontalScrollBar { get; set; }
        public bool ShowNewItemRow { get; set; }
        public bool AllowCellMerge { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool ShowViewCaption { get; set; }
    }
    public partial class GridOptionsCustomization { public GridOptionsCustomization() { AllowSort = true; AllowGroup = true; AllowFilter = true; AllowColumnMoving = true; AllowColumnResizing = true; } public bool AllowSort { get; set; } public bool AllowGroup { get; set; } public bool AllowFilter { get; set; } public bool AllowColumnMoving { get; set; } public bool AllowColumnResizing { get; set; } public bool AllowRowSizing { get; set; } public bool AllowQuickHideColumns { get; set; } public bool AllowChangeColumnParent { get; set; } }
    public partial class GridOptionsMenu { public GridOptionsMenu() { EnableColumnMenu = true; EnableFooterMenu = true; EnableGroupPanelMenu = true; } public bool EnableColumnMenu { get; set; } public bool EnableFooterMenu { get; set; } public bool EnableGroupPanelMenu { get; set; } public bool ShowAutoFilterRowItem { get; set; } public bool ShowDateTimeGroupIntervalItems { get; set; } public bool ShowGroupSortSummaryItems { get; set; } }
    public partial class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } public bool ShowDetailTabs { get; set; } public bool AllowExpandEmptyDetails { get; set; } public bool AllowZoomDetail { get; set; } public bool EnableDetailToolTip { get; set; } public bool SmartDetailExpand { get; set; } }
    public partial class GridOptionsHint { public bool ShowCellHints { get; set; } public bool ShowColumnHeaderHints { get; set; } public bool ShowFooterHints { get; set; } }
    public partial class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } public bool EnterMoveNextColumn { get; set; } public bool AutoMoveRowFocus { get; set; } public bool UseTabKey { get; set; } }

    /// <summary>The plain row view: columns side by side, group rows, preview lines.</summary>
    public partial class GridView : ColumnView
    {
        GridDisplay display;

        public GridView() { Init(); }
        public GridView(GridControl grid) : this() { GridControl = grid; }
        void Init()
        {
            Appearance = new GridViewAppearances();
            AppearancePrint = new GridViewAppearances();
            OptionsView = new GridOptionsView { PreviewChanged = () => { if (display != null && !display.IsDisposed) display.SyncRows(); } };
            OptionsCustomization = new GridOptionsCustomization();
            OptionsMenu = new GridOptionsMenu();
            OptionsDetail = new GridOptionsDetail();
            OptionsHint = new GridOptionsHint();
            OptionsNavigation = new GridOptionsNavigation();
            GroupFormat = "{0}: [#image]{1} {2}";
            GroupPanelText = "";
            PreviewFieldName = "";
            RowHeight = -1;
            GroupRowHeight = -1;
            PreviewLineCount = -1;
            PreviewIndent = -1;
            LevelIndent = -1;
        }

        public GridViewAppearances Appearance { get; private set; }
        /// <summary>
        /// In this stub PaintAppearance returns the same object as Appearance, so it holds only
        /// what was set there. In DevExpress it is a separate set of appearances, merged from
        /// Appearance, the skin and the defaults, and used for painting.
        /// </summary>
        public GridViewAppearances PaintAppearance { get { return Appearance; } }
        public GridViewAppearances AppearancePrint { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsHint OptionsHint { get; private set; }
        public GridOptionsNavigation OptionsNavigation { get; private set; }
        public string GroupFormat { get; set; }
        public string GroupPanelText { get; set; }
        public string PreviewFieldName { get; set; }
        public int PreviewLineCount { get; set; }
        public int PreviewIndent { get; set; }
        public int RowHeight { get; set; }
        public int GroupRowHeight { get; set; }
        public int LevelIndent { get; set; }
        public int RowSeparatorHeight { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        /// <summary>
        /// TopRowIndex is only stored in this stub, and setting it does not scroll anything. In
        /// DevExpress, setting it scrolls the view so that this row is shown at the top.
        /// </summary>
        public int TopRowIndex { get; set; }
        public override int GroupCount { get { return GetGroupColumns().Count; } }
        protected override bool AllowGrouping { get { return true; } }
        public GridColumnCollection GroupedColumns { get { GridColumnCollection c = new GridColumnCollection(this); foreach (GridColumn g in GetGroupColumns()) c.InnerListAdd(g); return c; } }
        public GridColumnCollection VisibleColumns { get { GridColumnCollection c = new GridColumnCollection(this); foreach (GridColumn g in Columns.GetVisibleColumns()) c.InnerListAdd(g); return c; } }
        public void ClearGrouping() { BeginUpdate(); foreach (GridColumn c in Columns) c.SetGroupIndexRaw(-1); EndUpdate(); RefreshData(); }
        /// <summary>
        /// Both customization calls have empty bodies in this stub. In DevExpress they open and
        /// close the Customization Form.
        /// </summary>
        public void ShowCustomization() { }
        public void HideCustomization() { }
        /// <summary>
        /// The editor calls do nothing here, so no in-place editor ever opens. In DevExpress,
        /// ShowEditor activates the editor of the focused cell, and CloseEditor and HideEditor
        /// close it.
        /// </summary>
        public void ShowEditor() { }
        public void CloseEditor() { }
        public void HideEditor() { }
        /// <summary>
        /// PostEditor and UpdateCurrentRow always return true here and do no work. In DevExpress
        /// they post the editor's value and validate and save the row, and they return false when
        /// validation fails.
        /// </summary>
        public bool PostEditor() { return true; }
        public bool UpdateCurrentRow() { return true; }
        /// <summary>
        /// BestFitColumns leaves every width unchanged in this stub. In DevExpress it resizes the
        /// visible columns to fit their content.
        /// </summary>
        public void BestFitColumns() { }
        public void DeleteRow(int rowHandle) { int li = GetDataSourceRowIndex(rowHandle); if (li >= 0) { list.RemoveAt(li); RefreshData(); } }
        public void DeleteSelectedRows() { List<int> li = new List<int>(); foreach (int h in GetSelectedRows()) if (IsDataRow(h)) li.Add(GetDataSourceRowIndex(h)); li.Sort(); for (int i = li.Count - 1; i >= 0; i--) list.RemoveAt(li[i]); RefreshData(); }
        /// <summary>
        /// AddNewRow adds nothing in this stub. In DevExpress it adds a new row and focuses it.
        /// </summary>
        public void AddNewRow() { }
        public void CopyToClipboard() { List<string> lines = new List<string>(); foreach (int h in GetSelectedRows()) { List<string> cells = new List<string>(); foreach (GridColumn c in Columns.GetVisibleColumns()) cells.Add(GetRowCellDisplayText(h, c)); lines.Add(string.Join("\t", cells.ToArray())); } if (lines.Count > 0) Clipboard.SetText(string.Join(Environment.NewLine, lines.ToArray())); }

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow, CustomDrawRowPreview, CustomDrawRowIndicator;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event CustomColumnSortEventHandler CustomColumnGroup;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event RowHeightEventHandler CalcRowHeight, CalcPreviewText;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowObjectEventHandler GroupRowExpanded, GroupRowCollapsed;
        public event DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler PopupMenuShowing;

        internal override void RaiseCustomColumnGroup(CustomColumnSortEventArgs e) { if (CustomColumnGroup != null) CustomColumnGroup(this, e); }

        /// <summary>Where a point (in GridControl coordinates) is: row, column, group row, header.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo hi = new GridHitInfo(this, pt);
            if (display == null) return hi;
            DataGridView.HitTestInfo t = display.HitTest(pt.X, pt.Y);
            if (t.ColumnIndex >= 0 && t.ColumnIndex < display.Columns.Count) hi.Column = display.Columns[t.ColumnIndex].Tag as GridColumn;
            if (t.Type == DataGridViewHitTestType.ColumnHeader) { hi.HitTest = GridHitTest.Column; return hi; }
            if (t.Type == DataGridViewHitTestType.RowHeader && t.RowIndex >= 0) { hi.RowHandle = GetVisibleRowHandle(t.RowIndex); hi.HitTest = GridHitTest.RowIndicator; return hi; }
            if (t.Type == DataGridViewHitTestType.Cell && t.RowIndex >= 0)
            {
                hi.RowHandle = GetVisibleRowHandle(t.RowIndex);
                if (IsGroupRow(hi.RowHandle)) { hi.HitTest = pt.X < display.GroupButtonRight(hi.RowHandle) ? GridHitTest.RowGroupButton : GridHitTest.Row; hi.Column = GetGroupRowData(hi.RowHandle).Column; }
                else if (display.IsInPreview(t.RowIndex, pt.Y)) hi.HitTest = GridHitTest.RowPreview;
                else hi.HitTest = GridHitTest.RowCell;
                return hi;
            }
            hi.HitTest = display.DisplayRectangle.Contains(pt) ? GridHitTest.EmptyRow : GridHitTest.None;
            return hi;
        }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        // ---- display plumbing ----
        internal override Control DisplayControl { get { return display; } }
        internal override Control CreateDisplayControl() { display = new GridDisplay(this); if (GridControl != null) { GridControl.HookDisplay(display); GridControl.OnDisplayCreated(display); } return display; }
        internal override void OnRowsBuilt() { if (display != null) display.SyncRows(); }
        internal override void OnFocusedRowMoved() { if (display != null) display.SyncFocus(); }
        internal override void OnSelectionDisplayChanged() { if (display != null) display.SyncSelection(); }
        internal override void OnColumnChanged(GridColumn c) { base.OnColumnChanged(c); if (display != null && !IsLocked) display.SyncColumns(); }
        internal override void OnColumnWidthChanged(GridColumn c) { if (display != null) display.SyncColumnWidth(c); }
        public override void Invalidate() { if (display != null) display.Invalidate(); }
        public override void LayoutChanged() { RefreshData(); if (display != null) display.SyncColumns(); }
        protected override void OnEndInit() { base.OnEndInit(); if (display != null) display.SyncColumns(); }

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) { if (CustomDrawCell != null) CustomDrawCell(this, e); }
        internal bool HasCustomDrawCell { get { return CustomDrawCell != null; } }
        internal void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e) { if (CustomDrawGroupRow != null) CustomDrawGroupRow(this, e); }
        internal void RaiseCustomDrawRowPreview(RowObjectCustomDrawEventArgs e) { if (CustomDrawRowPreview != null) CustomDrawRowPreview(this, e); }
        internal void RaiseRowCellClick(RowCellClickEventArgs e) { if (RowCellClick != null) RowCellClick(this, e); }
        internal void RaiseRowClick(RowClickEventArgs e) { if (RowClick != null) RowClick(this, e); }
        internal int RaiseCalcRowHeight(int rowHandle, int height) { if (CalcRowHeight == null) return height; RowHeightEventArgs e = new RowHeightEventArgs(rowHandle, height); CalcRowHeight(this, e); return e.RowHeight; }
        internal void RaiseRowStyle(RowStyleEventArgs e) { if (RowStyle != null) RowStyle(this, e); }
        internal void RaiseRowCellStyle(RowCellStyleEventArgs e) { if (RowCellStyle != null) RowCellStyle(this, e); }
        internal void RaiseGroupRowExpanded(int handle, bool expanded) { RowObjectEventHandler h = expanded ? GroupRowExpanded : GroupRowCollapsed; if (h != null) h(this, new RowObjectEventArgs(handle, null)); }

        /// <summary>The preview text of a data row (PreviewFieldName), or "".</summary>
        public string GetRowPreviewDisplayText(int rowHandle)
        {
            if (!OptionsView.ShowPreview || string.IsNullOrEmpty(PreviewFieldName) || !IsDataRow(rowHandle)) return "";
            GridColumn c = Columns[PreviewFieldName];
            object v = c != null ? GetRowCellValue(rowHandle, c) : GetRowCellValue(rowHandle, PreviewFieldName);
            return v == null ? "" : Convert.ToString(v);
        }

        internal override void SaveViewOptions(XmlWriter w)
        {
            w.WriteAttributeString("ShowPreview", OptionsView.ShowPreview ? "true" : "false");
            w.WriteAttributeString("ShowGroupPanel", OptionsView.ShowGroupPanel ? "true" : "false");
        }
        internal override void RestoreViewOptions(XmlElement e)
        {
            if (!OptionsLayout.StoreAllOptions) return;
            if (e.HasAttribute("ShowPreview")) OptionsView.ShowPreview = e.GetAttribute("ShowPreview") == "true";
        }
    }

    public partial class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public object CellValue { get; set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public partial class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public partial class PopupMenuShowingEventArgs : EventArgs { public bool Allow { get; set; } = true; public GridHitInfo HitInfo { get; set; } }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, ColumnEdge, ColumnFilterButton, ColumnPanel, ColumnButton, GroupPanel, GroupPanelColumn, GroupPanelColumnFilterButton, Row, RowCell, RowIndicator, RowGroupButton, RowPreview, RowDetail, RowDetailIndicator, EmptyRow, Footer, RowFooter, GroupSummaryCell, FooterPanel, FilterPanel, VScrollBar, HScrollBar, MasterTabPageHeader, ViewCaption, RowEdge, CellButton }

    /// <summary>What lies under a point of a GridView.</summary>
    public partial class GridHitInfo
    {
        public GridHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        internal GridHitInfo(GridView view, Point pt) : this() { View = view; HitPoint = pt; }
        public GridView View { get; private set; }
        public Point HitPoint { get; private set; }
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool IsValid { get { return View != null; } }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowGroupButton || HitTest == GridHitTest.RowPreview || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InDataRow { get { return InRow && RowHandle >= 0; } }
        public bool InGroupRow { get { return InRow && RowHandle < 0 && RowHandle != GridControl.InvalidRowHandle; } }
        public bool InGroupRowButton { get { return HitTest == GridHitTest.RowGroupButton; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
        public bool InGroupPanel { get { return HitTest == GridHitTest.GroupPanel || HitTest == GridHitTest.GroupPanelColumn; } }
        public bool InFooter { get { return HitTest == GridHitTest.Footer; } }
        public bool InGroupColumn { get { return HitTest == GridHitTest.GroupPanelColumn; } }
        public bool InFilterPanel { get { return HitTest == GridHitTest.FilterPanel; } }
    }

    /// <summary>A painted group row: its text, value, column and expand button.</summary>
    public partial class GridGroupRowInfo : ObjectInfoArgs
    {
        public GridGroupRowInfo() { Paint = new GridPaint(); }
        public int RowHandle { get; set; }
        public int Level { get; set; }
        public string GroupText { get; set; }
        public object EditValue { get; set; }
        public GridColumn Column { get; set; }
        public bool GroupExpanded { get; set; }
        public Rectangle ButtonBounds { get; set; }
        public Rectangle DataBounds { get; set; }
        public Rectangle TextBounds { get; set; }
        public AppearanceObject Appearance { get; set; }
        public GridPaint Paint { get; private set; }
        public string GroupValueText { get; set; }
    }

    public partial class GridColumnInfoArgs : ObjectInfoArgs
    {
        public GridColumn Column { get; set; }
        public string Caption { get { return Column == null ? "" : Column.GetCaption(); } }
    }

    /// <summary>A painted cell; an editor painter finds it in its view info's Tag.</summary>
    public partial class GridCellInfo
    {
        public GridCellInfo(GridColumnInfoArgs column, int rowHandle, Rectangle bounds) { ColumnInfo = column; RowHandle = rowHandle; Bounds = bounds; }
        public GridColumnInfoArgs ColumnInfo { get; private set; }
        public GridColumn Column { get { return ColumnInfo.Column; } }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object CellValue { get; set; }
        public AppearanceObject Appearance { get; set; }
    }

    public partial class GridFooterCellInfoArgs : ObjectInfoArgs { public GridColumn Column { get; set; } public string DisplayText { get; set; } }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>The painting helpers a group row info offers its custom draw handlers.</summary>
    public partial class GridPaint
    {
        public void FillRectangle(Graphics g, Brush brush, Rectangle r) { g.FillRectangle(brush, r); }
        public void DrawRectangle(Graphics g, Pen pen, Rectangle r) { g.DrawRectangle(pen, r); }
        public void DrawFocusRectangle(Graphics g, Rectangle r, Color fore, Color back) { ControlPaint.DrawFocusRectangle(g, r, fore, back); }
    }

    /// <summary>Draws a group row: its expand button and its text in the info's appearance.</summary>
    public partial class GridGroupRowPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            if (info == null || info.Graphics == null) return;
            Graphics g = info.Graphics;
            Rectangle b = info.ButtonBounds;
            if (b.Width > 0)
            {
                g.FillRectangle(Brushes.White, b);
                g.DrawRectangle(Pens.Gray, b.X, b.Y, b.Width - 1, b.Height - 1);
                int my = b.Y + b.Height / 2, mx = b.X + b.Width / 2;
                g.DrawLine(Pens.Black, b.X + 2, my, b.Right - 3, my);
                if (!info.GroupExpanded) g.DrawLine(Pens.Black, mx, b.Y + 2, mx, b.Bottom - 3);
            }
            if (!string.IsNullOrEmpty(info.GroupText))
            {
                AppearanceObject app = info.Appearance ?? new AppearanceObject();
                Font font = app.Options.UseFont ? app.Font : new Font(app.Font, FontStyle.Bold);
                using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                    g.DrawString(info.GroupText, font, info.Cache.GetSolidBrush(app.GetForeColor()), info.TextBounds, sf);
            }
        }
    }
}
