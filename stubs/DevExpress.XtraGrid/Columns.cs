// Stand-in for DevExpress.XtraGrid.Columns (GridColumn, its collection, sort info, options, filter info)
// and the column enums of DevExpress.XtraGrid: plain objects whose changes make their view rebuild its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }
    public enum ColumnFilterMode { Value, DisplayText }
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public partial class OptionsColumn
    {
        public OptionsColumn() { AllowEdit = true; AllowFocus = true; AllowSort = DefaultBoolean.Default; AllowGroup = DefaultBoolean.Default; AllowMove = true; AllowSize = true; AllowShowHide = true; ShowCaption = true; ShowInCustomizationForm = true; }
        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowSize { get; set; }
        public bool AllowShowHide { get; set; }
        public bool ShowCaption { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool TabStop { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
    }

    public partial class OptionsColumnFilter
    {
        public OptionsColumnFilter() { AllowFilter = true; AllowAutoFilter = true; }
        public bool AllowFilter { get; set; }
        public bool AllowAutoFilter { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; }
        public DevExpress.XtraGrid.ColumnFilterMode FilterPopupMode { get; set; }
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnCheck { get; set; }
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnDateChange { get; set; }
    }

    /// <summary>A column's filter: a criteria string such as "[Name] LIKE '%x%'".</summary>
    public partial class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();
        public ColumnFilterInfo() { FilterString = ""; }
        public ColumnFilterInfo(string filterString) { FilterString = filterString ?? ""; }
        public ColumnFilterInfo(string filterString, string displayText) : this(filterString) { DisplayText = displayText; }
        public string FilterString { get; private set; }
        public string DisplayText { get; set; }
        public bool IsEmpty { get { return string.IsNullOrEmpty(FilterString); } }
    }

    public partial class GridSummaryItem
    {
        public GridSummaryItem() { DisplayFormat = ""; }
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
        public string FieldName { get; set; }
        public object Tag { get; set; }
    }
    public partial class GridColumnSummaryItem : GridSummaryItem { }

    /// <summary>A column of a grid, card or layout view: a field of the bound rows or an unbound value.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class GridColumn : Component
    {
        string fieldName = "", caption, name = "";
        bool visible;
        int visibleIndex = -1, width = 75, groupIndex = -1, sortIndex = -1;
        ColumnSortOrder sortOrder;
        ColumnFilterInfo filterInfo = ColumnFilterInfo.Empty;
        UnboundColumnType unboundType;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            SummaryItem = new GridColumnSummaryItem();
        }

        internal ColumnView view;
        public ColumnView View { get { return view; } }
        public string Name { get { return name; } set { name = value ?? ""; } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public string GetCaption() { return Caption; }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public GridColumnSummaryItem SummaryItem { get; private set; }
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public FixedStyle Fixed { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public int AbsoluteIndex { get { return view == null ? -1 : view.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (view != null && !view.IsInitializing) view.Columns.SetVisible(this, value, -1);
                else if (!value) visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                if (view != null && !view.IsInitializing) view.Columns.SetVisible(this, value >= 0, value);
                else { visibleIndex = value; visible = value >= 0; }
                Changed();
            }
        }
        internal int RawVisibleIndex { get { return visibleIndex; } set { visibleIndex = value; } }
        internal void SetVisibleRaw(bool v, int index) { visible = v; visibleIndex = v ? index : -1; }

        public int Width { get { return width; } set { width = value; if (view != null) view.OnColumnWidthChanged(this); } }
        /// <summary>
        /// VisibleWidth always equals Width in this stub, unlike DevExpress, where it gives the
        /// width the column actually takes on screen, which can differ from Width when columns are
        /// auto-sized to fill the view.
        /// </summary>
        public int VisibleWidth { get { return width; } }
        public int GroupIndex { get { return groupIndex; } set { if (groupIndex == value) return; groupIndex = value; if (view != null) view.OnGroupIndexChanged(this); } }
        internal void SetGroupIndexRaw(int v) { groupIndex = v; }
        public ColumnSortOrder SortOrder { get { return sortOrder; } set { if (sortOrder == value) return; sortOrder = value; if (value != ColumnSortOrder.None && sortIndex < 0 && groupIndex < 0 && view != null && !view.IsInitializing) sortIndex = view.NextSortIndex(); if (value == ColumnSortOrder.None) sortIndex = -1; Changed(); } }
        public int SortIndex { get { return sortIndex; } set { sortIndex = value; if (value < 0) sortOrder = ColumnSortOrder.None; else if (sortOrder == ColumnSortOrder.None) sortOrder = ColumnSortOrder.Ascending; Changed(); } }
        internal void SetSortRaw(ColumnSortOrder order, int index) { sortOrder = order; sortIndex = index; }
        public ColumnFilterInfo FilterInfo { get { return filterInfo; } set { filterInfo = value ?? ColumnFilterInfo.Empty; Changed(); } }
        public UnboundColumnType UnboundType { get { return unboundType; } set { unboundType = value; Changed(); } }
        public string UnboundExpression { get; set; }
        public bool IsUnbound { get { return unboundType != UnboundColumnType.Bound; } }

        public void ClearFilter() { FilterInfo = ColumnFilterInfo.Empty; }
        /// <summary>
        /// BestFit has an empty body in this stub, so the column keeps its width, unlike
        /// DevExpress, where BestFit resizes the column to fit its header and cell contents.
        /// </summary>
        public void BestFit() { }
        /// <summary>Groups the view by this column.</summary>
        public void Group() { if (GroupIndex < 0) GroupIndex = 0; }
        public void UnGroup() { GroupIndex = -1; }
        void Changed() { if (view != null) view.OnColumnChanged(this); }
        public override string ToString() { return Caption; }
    }

    public partial class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }
        public ColumnView View { get { return view; } }
        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn c in List) if (c.FieldName == fieldName) return c;
                return null;
            }
        }
        public GridColumn ColumnByName(string name) { foreach (GridColumn c in List) if (c.Name == name) return c; return null; }
        public GridColumn ColumnByFieldName(string fieldName) { return this[fieldName]; }
        public GridColumn Add() { GridColumn c = view.CreateColumn(); Add(c); return c; }
        public GridColumn AddField(string fieldName) { GridColumn c = Add(); c.FieldName = fieldName; return c; }
        public GridColumn AddVisible(string fieldName) { GridColumn c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { GridColumn c = AddVisible(fieldName); c.Caption = caption; return c; }
        public virtual void Add(GridColumn column) { if (column != null && !List.Contains(column)) List.Add(column); }
        public void AddRange(GridColumn[] columns) { view.BeginUpdate(); try { foreach (GridColumn c in columns) Add(c); } finally { view.EndUpdate(); } }
        public void Remove(GridColumn column) { if (List.Contains(column)) List.Remove(column); }
        public int IndexOf(GridColumn column) { return List.IndexOf(column); }
        internal void InnerListAdd(GridColumn column) { InnerList.Add(column); }
        public bool Contains(GridColumn column) { return List.Contains(column); }
        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).view = view; view.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).view = null; view.OnColumnsChanged(); }
        protected override void OnClearComplete() { view.OnColumnsChanged(); }
        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() { foreach (GridColumn c in List) yield return c; }

        /// <summary>The visible columns in their visible order.</summary>
        public List<GridColumn> GetVisibleColumns()
        {
            List<GridColumn> cols = new List<GridColumn>();
            foreach (GridColumn c in List) if (c.Visible) cols.Add(c);
            cols.Sort(delegate(GridColumn a, GridColumn b)
            {
                int r = a.RawVisibleIndex.CompareTo(b.RawVisibleIndex);
                return r != 0 ? r : IndexOf(a).CompareTo(IndexOf(b));
            });
            return cols;
        }

        internal void SetVisible(GridColumn column, bool visible, int index)
        {
            List<GridColumn> cols = GetVisibleColumns();
            cols.Remove(column);
            if (visible)
            {
                if (index < 0 || index > cols.Count) index = cols.Count;
                cols.Insert(index, column);
            }
            else column.SetVisibleRaw(false, -1);
            for (int i = 0; i < cols.Count; i++) cols[i].SetVisibleRaw(true, i);
        }
    }

    public partial class GridColumnSortInfo
    {
        public GridColumnSortInfo() { }
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
    }

    /// <summary>The view's sorted columns: adding one sets its sort order and index.</summary>
    public partial class GridColumnSortInfoCollection : CollectionBase
    {
        readonly ColumnView view;
        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        public GridColumnSortInfo this[int index]
        {
            get
            {
                List<GridColumn> cols = view.GetSortedColumns();
                return new GridColumnSortInfo(cols[index], cols[index].SortOrder);
            }
        }
        public new int Count { get { return view.GetSortedColumns().Count; } }
        public void Add(GridColumnSortInfo info) { view.BeginUpdate(); info.Column.SetSortRaw(info.SortOrder, view.NextSortIndex()); view.EndUpdate(); }
        public void Add(GridColumn column, ColumnSortOrder order) { Add(new GridColumnSortInfo(column, order)); }
        public void AddRange(GridColumnSortInfo[] infos) { if (view.designGroupCount > 0) { int n = view.designGroupCount; view.designGroupCount = 0; ClearAndAddRange(infos, n); return; } view.BeginUpdate(); foreach (GridColumnSortInfo i in infos) Add(i); view.EndUpdate(); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos) { view.BeginUpdate(); ClearSorting(); AddRange(infos); view.EndUpdate(); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount)
        {
            view.BeginUpdate();
            ClearSorting();
            foreach (GridColumn c in view.Columns) c.SetGroupIndexRaw(-1);
            for (int i = 0; i < infos.Length; i++)
            {
                if (i < groupCount) infos[i].Column.SetGroupIndexRaw(i);
                infos[i].Column.SetSortRaw(infos[i].SortOrder, view.NextSortIndex());
            }
            view.EndUpdate();
        }
        public new void Clear() { view.BeginUpdate(); ClearSorting(); view.EndUpdate(); }
        void ClearSorting() { foreach (GridColumn c in view.Columns) c.SetSortRaw(ColumnSortOrder.None, -1); }
        public int GroupCount { get { return view.GetGroupColumns().Count; } }
    }

    /// <summary>A column of a LayoutView; its field is the card cell that shows it.</summary>
    public partial class LayoutViewColumn : GridColumn
    {
        DevExpress.XtraGrid.Views.Layout.LayoutViewField field;
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField LayoutViewField { get { return field; } set { field = value; if (value != null) value.Column = this; } }
        public DevExpress.XtraGrid.Views.Layout.OptionsField OptionsField { get; } = new DevExpress.XtraGrid.Views.Layout.OptionsField();
    }
}
