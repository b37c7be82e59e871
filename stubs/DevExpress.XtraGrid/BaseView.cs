// Stand-in for DevExpress.XtraGrid.Views.Base (BaseView, ColumnView, their events and options):
// the row model of every view. It reads the GridControl's data source (lists, IListSource such as
// DataTables, XPCollections), asks unbound columns through CustomUnboundColumnData, filters (column
// filters, ActiveFilterString, CustomRowFilter), sorts and groups, and keeps row handles, focus and
// selection. Data rows have handles 0..n-1 in display order; group rows have negative handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ScrollVisibility { Never, Always, Auto }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public partial class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public partial class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData, int rowHandle)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; RowHandle = rowHandle; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public int RowHandle { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public partial class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex, int groupRowHandle)
        { Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex; GroupRowHandle = groupRowHandle; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
        public int GroupRowHandle { get; private set; }
        public bool IsForGroupRow { get { return GroupRowHandle < 0; } }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public partial class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, ColumnSortOrder sortOrder, int listSourceRowIndex1, int listSourceRowIndex2)
        { Column = column; Value1 = value1; Value2 = value2; SortOrder = sortOrder; ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2; }
        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public partial class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible) { ListSourceRow = listSourceRow; Visible = visible; }
        public int ListSourceRow { get; private set; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    /// <summary>Arguments of the custom draw events: a handler paints into Graphics and sets Handled to skip the default look.</summary>
    public partial class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public partial class CustomDrawObjectEventArgs : CustomDrawEventArgs
    {
        public CustomDrawObjectEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectPainter painter, ObjectInfoArgs info) : base(cache, bounds, appearance) { Painter = painter; Info = info; }
        public ObjectPainter Painter { get; private set; }
        public ObjectInfoArgs Info { get; private set; }
    }

    public partial class RowObjectCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectPainter painter, ObjectInfoArgs info, int rowHandle) : base(cache, bounds, appearance, painter, info) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public partial class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
            : base(cache, bounds, appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public partial class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>The filter in force: the columns' filters joined with And.</summary>
    public partial class ViewFilter
    {
        readonly ColumnView view;
        public ViewFilter(ColumnView view) { this.view = view; }
        public void Clear() { view.BeginUpdate(); foreach (GridColumn c in view.Columns) c.FilterInfo = ColumnFilterInfo.Empty; view.ExtraFilter = ""; view.EndUpdate(); }
        public bool IsEmpty { get { return string.IsNullOrEmpty(view.ActiveFilterString); } }
        public int Count { get { int n = 0; foreach (GridColumn c in view.Columns) if (!c.FilterInfo.IsEmpty) n++; return n; } }
        public override string ToString() { return view.ActiveFilterString; }
    }

    // ---- options ----
    public partial class ViewPrintOptionsBase { public bool PrintHeader { get; set; } public bool PrintEmptyFields { get; set; } public bool UsePrintStyles { get; set; } public bool AutoWidth { get; set; } public bool ExpandAllDetails { get; set; } public bool PrintDetails { get; set; } public bool PrintGroupFooter { get; set; } public bool PrintFooter { get; set; } public bool PrintPreview { get; set; } public bool PrintHorzLines { get; set; } public bool PrintVertLines { get; set; } public bool PrintFilterInfo { get; set; } public bool EnableAppearanceEvenRow { get; set; } public bool EnableAppearanceOddRow { get; set; } public bool PrintSelectedRowsOnly { get; set; } public bool PrintCardCaption { get; set; } }
    public partial class ColumnViewOptionsBehavior
    {
        public ColumnViewOptionsBehavior() { Editable = true; AllowIncrementalSearch = false; AutoPopulateColumns = true; AllowDeleteRows = DefaultBoolean.Default; AllowAddRows = DefaultBoolean.Default; }
        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public bool AutoSelectAllInEditor { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public bool CacheValuesOnRowUpdating { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AllowFixedGroups { get; set; }
        public ScrollVisibility ScrollVisibility { get; set; }
        public bool FieldAutoHeight { get; set; }
        public bool AutoFocusNewCard { get; set; }
        public bool AutoHorzScrollBar { get; set; }
        public bool AllowPartialRedrawOnScrolling { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; }
        public bool AllowSortAnimation { get; set; }
        public bool SmartVertScrollBar { get; set; }
        public bool UseTabKey { get; set; }
        public bool AutoUpdateTotalSummary { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; }
    }
    public partial class ColumnViewOptionsSelection
    {
        public ColumnViewOptionsSelection() { EnableAppearanceFocusedRow = true; EnableAppearanceFocusedCell = true; EnableAppearanceHideSelection = true; UseIndicatorForSelection = true; }
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public bool InvertSelection { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode MultiSelectMode { get; set; }
    }
    public partial class ColumnViewOptionsFilter { public ColumnViewOptionsFilter() { AllowFilter = true; AllowMRUFilterList = true; AllowColumnMRUFilterList = true; } public bool AllowFilter { get; set; } public bool AllowMRUFilterList { get; set; } public bool AllowColumnMRUFilterList { get; set; } public bool AllowFilterEditor { get; set; } public bool Reset { get; set; } public int MRUFilterListCount { get; set; } public bool ShowAllTableValuesInFilterPopup { get; set; } public bool UseNewCustomFilterDialog { get; set; } }
    public partial class ColumnViewOptionsView { public ColumnViewOptionsView() { ShowFilterPanelMode = ShowFilterPanelMode.Default; } public ShowFilterPanelMode ShowFilterPanelMode { get; set; } public ShowButtonModeEnum ShowButtonMode { get; set; } public bool AnimationType { get; set; } }
    public partial class OptionsLayoutGrid
    {
        public OptionsLayoutGrid() { Columns = new OptionsColumnLayout(); StoreDataSettings = true; StoreVisualOptions = true; StoreAppearance = false; LayoutVersion = ""; }
        public OptionsColumnLayout Columns { get; private set; }
        public bool StoreAllOptions { get; set; }
        public bool StoreDataSettings { get; set; }
        public bool StoreVisualOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public string LayoutVersion { get; set; }
    }
    public partial class OptionsColumnLayout { public OptionsColumnLayout() { StoreLayout = true; AddNewColumns = true; RemoveOldColumns = true; } public bool StoreAllOptions { get; set; } public bool StoreLayout { get; set; } public bool StoreAppearance { get; set; } public bool AddNewColumns { get; set; } public bool RemoveOldColumns { get; set; } }

    /// <summary>The common part of every view: the GridControl it belongs to, its name and the update lock.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract partial class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        int lockCount, initCount;
        internal bool dirty;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string ViewCaption { get; set; }
        public virtual GridControl GridControl
        {
            get { return grid; }
            set { if (grid == value) return; grid = value; OnGridControlChanged(); }
        }
        public virtual object DataSource { get { return grid == null ? null : grid.DataSource; } }
        public bool IsInitializing { get { return initCount > 0; } }
        protected internal bool IsLocked { get { return lockCount > 0 || initCount > 0; } }
        public bool IsFocusedView { get { return grid != null && grid.FocusedView == this; } }
        public DevExpress.LookAndFeel.UserLookAndFeel ElementsLookAndFeel { get { return grid == null ? DevExpress.LookAndFeel.UserLookAndFeel.Default : grid.LookAndFeel; } }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public ViewPrintOptionsBase OptionsPrint { get; } = new ViewPrintOptionsBase();
        public bool Editable { get { return true; } }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) OnEndInit(); }
        protected virtual void OnEndInit() { RefreshData(); }
        public virtual void BeginUpdate() { lockCount++; }
        public virtual void EndUpdate() { if (lockCount > 0 && --lockCount == 0 && dirty) RefreshData(); }
        public void CancelUpdate() { if (lockCount > 0) lockCount--; }
        public virtual void BeginDataUpdate() { BeginUpdate(); }
        public virtual void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public virtual void BeginSort() { BeginUpdate(); }
        public virtual void EndSort() { EndUpdate(); }

        /// <summary>Reads the data source again and rebuilds the rows (deferred while locked).</summary>
        public void RefreshData() { if (IsLocked) { dirty = true; return; } dirty = false; OnRefreshData(); }
        protected abstract void OnRefreshData();
        public virtual void LayoutChanged() { RefreshData(); }
        public virtual void Invalidate() { Control c = DisplayControl; if (c != null) c.Invalidate(); }
        public virtual void Refresh() { RefreshData(); Control c = DisplayControl; if (c != null) c.Refresh(); }
        public virtual void Focus() { Control c = DisplayControl; if (c != null) c.Focus(); }
        public virtual bool IsVisible { get { Control c = DisplayControl; return c != null && c.Visible; } }
        protected virtual void OnGridControlChanged() { }
        internal abstract Control DisplayControl { get; }
        internal abstract Control CreateDisplayControl();
        internal virtual void OnDataSourceChanged() { RefreshData(); }

        /// <summary>
        /// Empty in this stub, so no preview appears, whereas DevExpress opens a print preview
        /// window for the view.
        /// </summary>
        public virtual void ShowPrintPreview() { }
        /// <summary>
        /// Empty here, so nothing is printed, whereas DevExpress sends the view's rows to a
        /// printer.
        /// </summary>
        public virtual void Print() { }
        public abstract void ExportToPdf(string filePath);
        public abstract void ExportToRtf(string filePath);
        public abstract void ExportToHtml(string filePath);
        public abstract void ExportToXls(string filePath);
        public abstract void ExportToText(string filePath);
        /// <summary>
        /// The four layout save and restore methods are empty in this stub. No file or stream is
        /// written or read, and a restore leaves the columns, sorting and filter as they are.
        /// DevExpress instead stores the view's layout and applies it again on restore.
        /// </summary>
        public virtual void SaveLayoutToXml(string xmlFile) { }
        public virtual void RestoreLayoutFromXml(string xmlFile) { }
        /// <summary>
        /// Writes nothing to the stream, so restoring later from it has no effect here.
        /// </summary>
        public virtual void SaveLayoutToStream(Stream stream) { }
        public virtual void RestoreLayoutFromStream(Stream stream) { }
        public override string ToString() { return Name ?? GetType().Name; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && grid != null && grid.MainView == this) grid.MainView = null;
            base.Dispose(disposing);
        }
    }
}
