// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView: columns, row model (filter, sort, group),
// row handles, focus, selection, formats, style conditions, layout XML and export of the shown rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A group row: the rows of one value of a grouped column.</summary>
    public partial class GroupRowData
    {
        public int Handle;
        public int Level;
        public GridColumn Column;
        public object Value;
        public int FirstListIndex;
        public int DataRowCount;
        public bool Expanded;
        public GroupRowData Parent;
        public List<GroupRowData> Children = new List<GroupRowData>();
        public List<int> DataHandles = new List<int>();
    }

    public abstract partial class ColumnView : BaseView
    {
        protected IList list;
        PropertyDescriptorCollection props;
        IBindingList boundList;
        internal List<int> dataRows = new List<int>();           // list indices of the data rows, in display order
        internal List<GroupRowData> groups = new List<GroupRowData>(); // groups[-handle-1]
        internal List<int> visibleRows = new List<int>();        // handles of the rows shown, in order
        readonly HashSet<int> selected = new HashSet<int>();   // list indices (data rows) and group handles
        readonly Dictionary<string, bool> expandedGroups = new Dictionary<string, bool>();
        int focusedHandle = GridControl.InvalidRowHandle;
        int focusedListIndex = -1;
        string extraFilter = "";
        /// <summary>
        /// GroupCount as the designer sets it: the first that many columns of the SortInfo added
        /// next are grouped.
        /// </summary>
        internal int designGroupCount;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            FormatConditions = new StyleFormatConditionCollection(this);
            ActiveFilter = new ViewFilter(this);
            OptionsBehavior = new ColumnViewOptionsBehavior();
            OptionsSelection = new ColumnViewOptionsSelection();
            OptionsFilter = new ColumnViewOptionsFilter();
            OptionsLayout = new OptionsLayoutGrid();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public ViewFilter ActiveFilter { get; private set; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; private set; }
        public ColumnViewOptionsSelection OptionsSelection { get; private set; }
        public ColumnViewOptionsFilter OptionsFilter { get; private set; }
        public OptionsLayoutGrid OptionsLayout { get; private set; }
        public GridColumn FocusedColumn { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        internal virtual GridColumn CreateColumn() { return new GridColumn(); }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowFilterEventHandler CustomRowFilter;
        public event EventHandler StartSorting, EndSorting, StartGrouping, EndGrouping, ColumnFilterChanged, DataSourceChanged;
        public event CellValueChangedEventHandler CellValueChanged, CellValueChanging;
        public event LayoutUpgadeEventHandler LayoutUpgrade;
        public event EventHandler Click, DoubleClick, GotFocus, LostFocus;
        public event MouseEventHandler MouseDown, MouseUp, MouseMove, MouseWheel;
        public event EventHandler MouseEnter, MouseLeave;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler ShownEditor, HiddenEditor;
        internal void RaiseCellValueChanging(CellValueChangedEventArgs e) { if (CellValueChanging != null) CellValueChanging(this, e); }

        // ---- data source ----
        /// <summary>The rows of the data source as a list (DataTables through their default view).</summary>
        public IList DataList { get { return list; } }

        protected override void OnRefreshData()
        {
            object ds = DataSource;
            IList newList = ds == null ? null : ToList(ds, GridControl == null ? null : GridControl.DataMember);
            // StartSorting's handlers see the rows and groups as they are before the new ones are built
            if (newList != null && GetSortedColumns().Count + (AllowGrouping ? GetGroupColumns().Count : 0) > 0 && StartSorting != null) StartSorting(this, EventArgs.Empty);
            if (!ReferenceEquals(newList, list))
            {
                if (boundList != null) boundList.ListChanged -= OnListChanged;
                list = newList;
                boundList = list as IBindingList;
                if (boundList != null) boundList.ListChanged += OnListChanged;
                props = list == null ? null : ListBindingHelper.GetListItemProperties(list);
                if (list != null && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            }
            else if (list != null) props = ListBindingHelper.GetListItemProperties(list);
            BuildRows();
            OnRowsBuilt();
        }

        internal static IList ToList(object ds, string member)
        {
            IListSource src = ds as IListSource;
            if (src != null)
            {
                IList l = src.GetList();
                if (!string.IsNullOrEmpty(member) && ds is DataSet) return ((DataSet)ds).Tables[member].DefaultView;
                if (l is ITypedList && src.ContainsListCollection && l.Count > 0)
                {
                    object first = ListBindingHelper.GetList(ds, member);
                    return first as IList ?? l;
                }
                return l;
            }
            IList list = ds as IList;
            if (list != null) return list;
            IEnumerable e = ds as IEnumerable;
            if (e != null) { ArrayList a = new ArrayList(); foreach (object o in e) a.Add(o); return a; }
            return new ArrayList { ds };
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && Control.ModifierKeys == Keys.None && !IsLocked) { Invalidate(); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                props = ListBindingHelper.GetListItemProperties(list);
            RefreshData();
        }

        /// <summary>
        /// This stub ignores rowHandle and only repaints the whole view without rereading any row,
        /// whereas DevExpress's RefreshRow updates the given row.
        /// </summary>
        public void RefreshRow(int rowHandle) { Invalidate(); }
        public void PopulateColumns()
        {
            if (props == null) return;
            BeginUpdate();
            foreach (PropertyDescriptor p in props)
            {
                if (typeof(IList).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(byte[])) continue;
                if (Columns[p.Name] != null) continue;
                GridColumn c = Columns.AddField(p.Name);
                c.Name = "col" + p.Name;
                c.Caption = p.DisplayName;
                c.Visible = true;
                c.RawVisibleIndex = Columns.Count;
            }
            EndUpdate();
        }

        // ---- column changes ----
        internal void OnColumnsChanged() { RefreshData(); }
        internal virtual void OnColumnChanged(GridColumn c) { RefreshData(); }
        internal virtual void OnColumnWidthChanged(GridColumn c) { Invalidate(); }
        internal virtual void OnGroupIndexChanged(GridColumn column)
        {
            if (!IsInitializing)
            {
                List<GridColumn> g = GetGroupColumns();
                g.Remove(column);
                if (column.GroupIndex >= 0)
                {
                    int i = Math.Min(column.GroupIndex, g.Count);
                    g.Insert(i, column);
                    if (column.SortOrder == ColumnSortOrder.None) column.SetSortRaw(ColumnSortOrder.Ascending, column.SortIndex);
                }
                for (int i = 0; i < g.Count; i++) g[i].SetGroupIndexRaw(i);
            }
            RefreshData();
        }
        internal int NextSortIndex() { int m = -1; foreach (GridColumn c in Columns) if (c.GroupIndex < 0) m = Math.Max(m, c.SortIndex); return m + 1; }

        public List<GridColumn> GetGroupColumns()
        {
            List<GridColumn> g = new List<GridColumn>();
            foreach (GridColumn c in Columns) if (c.GroupIndex >= 0) g.Add(c);
            g.Sort((a, b) => a.GroupIndex.CompareTo(b.GroupIndex));
            return g;
        }
        public List<GridColumn> GetSortedColumns()
        {
            List<GridColumn> s = new List<GridColumn>();
            foreach (GridColumn c in Columns) if (c.SortOrder != ColumnSortOrder.None && c.GroupIndex < 0) s.Add(c);
            s.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
            return s;
        }
        public int SortedColumnCount { get { return GetSortedColumns().Count; } }
        public virtual int GroupCount { get { return 0; } set { designGroupCount = value; } }
        protected virtual bool AllowGrouping { get { return false; } }
        public void ClearSorting() { BeginUpdate(); foreach (GridColumn c in Columns) if (c.GroupIndex < 0) c.SetSortRaw(ColumnSortOrder.None, -1); EndUpdate(); }

        // ---- values ----
        PropertyDescriptor FindProperty(string name)
        {
            if (props == null || string.IsNullOrEmpty(name)) return null;
            return props.Find(name, false);
        }

        /// <summary>The value of a column in a row of the list: the data source's field of the column's field name, whatever
        /// the column's unbound type; else, for an unbound column, CustomUnboundColumnData's.</summary>
        public object GetListSourceRowCellValue(int listIndex, GridColumn column)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count || column == null) return null;
            object row = list[listIndex];
            PropertyDescriptor p = FindProperty(column.FieldName);
            if (p != null) { try { return p.GetValue(row); } catch (Exception) { return null; } }
            if (!column.IsUnbound && column.FieldName.Contains(".")) return GetPath(row, column.FieldName);
            if (CustomUnboundColumnData == null) return null;
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listIndex, row, null, true, GetRowHandleFromList(listIndex));
            CustomUnboundColumnData(this, e);
            return e.Value;
        }

        static object GetPath(object row, string path)
        {
            foreach (string part in path.Split('.'))
            {
                if (row == null) return null;
                PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(part, false);
                if (p == null) return null;
                row = p.GetValue(row);
            }
            return row;
        }

        public void SetListSourceRowCellValue(int listIndex, GridColumn column, object value)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count) return;
            object row = list[listIndex];
            PropertyDescriptor p = FindProperty(column.FieldName);
            if (p != null) p.SetValue(row, value);
            else if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, listIndex, row, value, false, GetRowHandleFromList(listIndex)));
            int h = GetRowHandleFromList(listIndex);
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(h, column, value));
            Invalidate();
        }

        /// <summary>No value: null, DBNull, or DateTime.MinValue, the null date of the date editor that a date column without ColumnEdit has.</summary>
        internal static bool IsNullValue(object value) { return value == null || value is DBNull || (value is DateTime && (DateTime)value == DateTime.MinValue); }

        public string GetListDisplayText(int listIndex, GridColumn column, object value)
        {
            string text;
            if (column.ColumnEdit != null) column.ColumnEdit.EnsureLoaded();
            if (value is Image) text = "";
            else if (column.ColumnEdit != null && column.DisplayFormat.IsEmpty) text = column.ColumnEdit.GetDisplayText(column.ColumnEdit.DisplayFormat, value);
            else if (IsNullValue(value)) text = "";
            else if (!column.DisplayFormat.IsEmpty) text = column.DisplayFormat.GetDisplayText(value);
            else if (value is DateTime && ((DateTime)value).TimeOfDay == TimeSpan.Zero) text = ((DateTime)value).ToShortDateString();
            else text = Convert.ToString(value, CultureInfo.CurrentCulture);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, text, listIndex, 0);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text ?? "";
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (IsGroupRow(rowHandle)) { GroupRowData g = groups[-rowHandle - 1]; return g.Column == column ? g.Value : null; }
            return GetListSourceRowCellValue(GetDataSourceRowIndex(rowHandle), column);
        }
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns[fieldName] ?? Columns.ColumnByName(fieldName) ?? TempColumn(fieldName)); }
        GridColumn TempColumn(string fieldName) { GridColumn c = new GridColumn(); c.FieldName = fieldName; return c; }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (IsGroupRow(rowHandle)) return GetGroupRowValueText(rowHandle);
            int li = GetDataSourceRowIndex(rowHandle);
            return GetListDisplayText(li, column, GetListSourceRowCellValue(li, column));
        }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns[fieldName] ?? TempColumn(fieldName)); }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { SetListSourceRowCellValue(GetDataSourceRowIndex(rowHandle), column, value); }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName] ?? TempColumn(fieldName), value); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public object GetFocusedValue() { return FocusedColumn == null ? null : GetFocusedRowCellValue(FocusedColumn); }

        // ---- filter ----
        public string ActiveFilterString
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (GridColumn c in Columns) if (!c.FilterInfo.IsEmpty) parts.Add(c.FilterInfo.FilterString);
                if (!string.IsNullOrEmpty(extraFilter)) parts.Add(extraFilter);
                if (parts.Count <= 1) return parts.Count == 0 ? "" : parts[0];
                return "(" + string.Join(") And (", parts.ToArray()) + ")";
            }
            // Assigning a filter here clears every column's FilterInfo and keeps the whole string
            // as one view-level filter. DevExpress instead spreads matching conditions back into
            // the columns' filters.
            set { BeginUpdate(); foreach (GridColumn c in Columns) c.FilterInfo = ColumnFilterInfo.Empty; extraFilter = value ?? ""; EndUpdate(); if (ColumnFilterChanged != null) ColumnFilterChanged(this, EventArgs.Empty); }
        }
        internal string ExtraFilter { get { return extraFilter; } set { extraFilter = value ?? ""; } }
        public bool ActiveFilterEnabled { get; set; } = true;

        bool PassesFilter(int listIndex, CriteriaOperator filter)
        {
            if (CustomRowFilter != null)
            {
                RowFilterEventArgs e = new RowFilterEventArgs(listIndex, true);
                CustomRowFilter(this, e);
                if (e.Handled) return e.Visible;
            }
            return CriteriaEvaluator.Fit((Func<string, object>)(name => GetFilterValue(listIndex, name)), filter);
        }

        object GetFilterValue(int listIndex, string name)
        {
            GridColumn c = Columns[name] ?? Columns.ColumnByName(name);
            object v = GetListSourceRowCellValue(listIndex, c ?? TempColumn(name));
            if (c != null && c.FilterMode == ColumnFilterMode.DisplayText) return GetListDisplayText(listIndex, c, v);
            return v is DBNull ? null : v;
        }

        // ---- sort and group ----
        int CompareColumn(GridColumn c, int a, int b, bool forGroup)
        {
            object va = GetListSourceRowCellValue(a, c), vb = GetListSourceRowCellValue(b, c);
            if (c.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(c, va, vb, c.SortOrder, a, b);
                if (forGroup) RaiseCustomColumnGroup(e); else CustomColumnSort(this, e);
                if (!e.Handled && forGroup) CustomColumnSort(this, e);
                if (e.Handled) return e.Result;
            }
            if (c.SortMode == ColumnSortMode.DisplayText || (forGroup && c.GroupInterval == ColumnGroupInterval.DisplayText))
                return string.Compare(GetListDisplayText(a, c, va), GetListDisplayText(b, c, vb), StringComparison.CurrentCultureIgnoreCase);
            if (forGroup && c.GroupInterval == ColumnGroupInterval.Alphabetical)
                return string.Compare(FirstLetter(GetListDisplayText(a, c, va)), FirstLetter(GetListDisplayText(b, c, vb)), StringComparison.CurrentCultureIgnoreCase);
            if (forGroup && (c.GroupInterval == ColumnGroupInterval.Date || (c.GroupInterval == ColumnGroupInterval.Default && va is DateTime)))
            {
                if (va is DateTime) va = ((DateTime)va).Date;
                if (vb is DateTime) vb = ((DateTime)vb).Date;
            }
            return CompareValues(va, vb);
        }
        internal virtual void RaiseCustomColumnGroup(CustomColumnSortEventArgs e) { }
        static string FirstLetter(string s) { return string.IsNullOrEmpty(s) ? "" : s.Substring(0, 1).ToUpperInvariant(); }

        public static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is string && b is string) return string.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is Image || b is Image) return 0;
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        static bool IsNumber(object o) { return o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float || o is uint || o is ulong; }

        void BuildRows()
        {
            int prevFocusList = focusedHandle >= 0 ? focusedListIndex : -1;
            string prevFocusGroup = focusedHandle < 0 && focusedHandle != GridControl.InvalidRowHandle && -focusedHandle - 1 < groups.Count ? GroupKey(groups[-focusedHandle - 1]) : null;
            SaveExpandedState();
            dataRows.Clear(); groups.Clear(); visibleRows.Clear();
            if (list != null)
            {
                CriteriaOperator filter = null;
                string fs = ActiveFilterEnabled ? ActiveFilterString : "";
                if (!string.IsNullOrEmpty(fs)) { try { filter = CriteriaOperator.Parse(fs); } catch (FormatException) { filter = null; } }
                for (int i = 0; i < list.Count; i++) if (PassesFilter(i, filter)) dataRows.Add(i);
                List<GridColumn> groupCols = AllowGrouping ? GetGroupColumns() : new List<GridColumn>();
                List<GridColumn> sortCols = GetSortedColumns();
                if (groupCols.Count + sortCols.Count > 0)
                {
                    Comparison<int> cmp = delegate(int a, int b)
                    {
                        foreach (GridColumn c in groupCols)
                        {
                            int r = CompareColumn(c, a, b, true);
                            if (r == 0 && c.SortMode != ColumnSortMode.Custom) r = 0;
                            if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                        }
                        foreach (GridColumn c in sortCols)
                        {
                            int r = CompareColumn(c, a, b, false);
                            if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                        }
                        return a.CompareTo(b);
                    };
                    int[] arr = dataRows.ToArray();
                    MergeSort(arr, cmp);
                    dataRows = new List<int>(arr);
                    if (EndSorting != null) EndSorting(this, EventArgs.Empty);
                }
                if (groupCols.Count > 0) BuildGroups(groupCols);
                else FlattenGroups();
            }
            // focus: keep the focused list row or group, else the first row
            int newFocus = GridControl.InvalidRowHandle;
            if (prevFocusList >= 0) { int h = dataRows.IndexOf(prevFocusList); if (h >= 0) newFocus = h; }
            if (newFocus == GridControl.InvalidRowHandle && prevFocusGroup != null)
                foreach (GroupRowData g in groups) if (GroupKey(g) == prevFocusGroup) { newFocus = g.Handle; break; }
            if (newFocus == GridControl.InvalidRowHandle && visibleRows.Count > 0) newFocus = visibleRows[0];
            if (newFocus >= 0 && !visibleRows.Contains(newFocus)) MakeRowVisible(newFocus);
            selected.RemoveWhere(x => x < 0 ? true : list == null || x >= list.Count || !dataRows.Contains(x));
            SetFocusedRowHandleCore(newFocus, true);
        }

        static void MergeSort(int[] a, Comparison<int> cmp)
        {
            if (a.Length < 2) return;
            int[] tmp = new int[a.Length];
            for (int width = 1; width < a.Length; width *= 2)
            {
                for (int lo = 0; lo < a.Length; lo += 2 * width)
                {
                    int mid = Math.Min(lo + width, a.Length), hi = Math.Min(lo + 2 * width, a.Length), i = lo, j = mid, k = lo;
                    while (i < mid && j < hi) tmp[k++] = cmp(a[i], a[j]) <= 0 ? a[i++] : a[j++];
                    while (i < mid) tmp[k++] = a[i++];
                    while (j < hi) tmp[k++] = a[j++];
                }
                Array.Copy(tmp, a, a.Length);
            }
        }

        void BuildGroups(List<GridColumn> groupCols)
        {
            List<GroupRowData> open = new List<GroupRowData>();
            for (int h = 0; h < dataRows.Count; h++)
            {
                int li = dataRows[h];
                int level = 0;
                while (level < open.Count && CompareColumn(groupCols[level], open[level].FirstListIndex, li, true) == 0) level++;
                open.RemoveRange(level, open.Count - level);
                for (int l = level; l < groupCols.Count; l++)
                {
                    GroupRowData g = new GroupRowData();
                    g.Handle = -(groups.Count + 1);
                    g.Level = l;
                    g.Column = groupCols[l];
                    g.Value = GetListSourceRowCellValue(li, groupCols[l]);
                    g.FirstListIndex = li;
                    g.Parent = l > 0 ? open[l - 1] : null;
                    if (g.Parent != null) g.Parent.Children.Add(g);
                    bool exp;
                    g.Expanded = expandedGroups.TryGetValue(GroupKey(g), out exp) ? exp : AutoExpandGroups;
                    groups.Add(g);
                    open.Add(g);
                }
                open[open.Count - 1].DataHandles.Add(h);
                foreach (GroupRowData g in open) g.DataRowCount++;
            }
            FlattenGroups();
        }
        internal virtual bool AutoExpandGroups { get { return OptionsBehavior.AutoExpandAllGroups; } }

        internal void FlattenGroups()
        {
            visibleRows.Clear();
            if (groups.Count == 0) for (int i = 0; i < dataRows.Count; i++) visibleRows.Add(i);
            foreach (GroupRowData g in groups) if (g.Parent == null) AddGroup(g);
        }
        void AddGroup(GroupRowData g)
        {
            visibleRows.Add(g.Handle);
            if (!g.Expanded) return;
            if (g.Children.Count > 0) foreach (GroupRowData c in g.Children) AddGroup(c);
            else visibleRows.AddRange(g.DataHandles);
        }
        string GroupKey(GroupRowData g)
        {
            string k = "";
            for (GroupRowData x = g; x != null; x = x.Parent) k = x.Column.FieldName + "=" + GetListDisplayText(x.FirstListIndex, x.Column, x.Value) + "|" + k;
            return k;
        }
        void SaveExpandedState() { foreach (GroupRowData g in groups) expandedGroups[GroupKey(g)] = g.Expanded; }

        public bool GetRowExpanded(int rowHandle) { return IsGroupRow(rowHandle) && groups[-rowHandle - 1].Expanded; }
        public void SetRowExpanded(int rowHandle, bool expanded) { SetRowExpanded(rowHandle, expanded, false); }
        public void SetRowExpanded(int rowHandle, bool expanded, bool recursive)
        {
            if (!IsGroupRow(rowHandle)) return;
            GroupRowData g = groups[-rowHandle - 1];
            g.Expanded = expanded;
            if (recursive) foreach (GroupRowData c in g.Children) SetRowExpanded(c.Handle, expanded, true);
            FlattenGroups();
            OnRowsBuilt();
        }
        public void ExpandAllGroups() { foreach (GroupRowData g in groups) g.Expanded = true; FlattenGroups(); OnRowsBuilt(); }
        public void CollapseAllGroups() { foreach (GroupRowData g in groups) g.Expanded = false; FlattenGroups(); if (FocusedRowHandle >= 0) { GroupRowData g = GroupOf(FocusedRowHandle); while (g != null && g.Parent != null) g = g.Parent; if (g != null) SetFocusedRowHandleCore(g.Handle, false); } OnRowsBuilt(); }
        public void ExpandGroupRow(int rowHandle) { SetRowExpanded(rowHandle, true); }
        public void CollapseGroupRow(int rowHandle) { SetRowExpanded(rowHandle, false); }
        GroupRowData GroupOf(int dataHandle) { foreach (GroupRowData g in groups) if (g.Children.Count == 0 && g.DataHandles.Contains(dataHandle)) return g; return null; }
        void MakeRowVisible(int dataHandle)
        {
            bool changed = false;
            for (GroupRowData g = GroupOf(dataHandle); g != null; g = g.Parent) if (!g.Expanded) { g.Expanded = true; changed = true; }
            if (changed) FlattenGroups();
        }
        /// <summary>
        /// This stub ignores invalidate and does nothing for group handles. It only expands the
        /// collapsed groups above a data row, with no scrolling. DevExpress's MakeRowVisible also
        /// scrolls the row into view and accepts group rows.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate) { if (rowHandle >= 0) { MakeRowVisible(rowHandle); OnRowsBuilt(); } }
        public int GetParentRowHandle(int rowHandle) { GroupRowData g = rowHandle >= 0 ? GroupOf(rowHandle) : IsGroupRow(rowHandle) ? groups[-rowHandle - 1].Parent : null; return g == null ? GridControl.InvalidRowHandle : g.Handle; }
        public int GetRowLevel(int rowHandle) { if (IsGroupRow(rowHandle)) return groups[-rowHandle - 1].Level; return groups.Count == 0 ? 0 : GetGroupColumns().Count; }
        public int GetChildRowCount(int rowHandle) { if (!IsGroupRow(rowHandle)) return 0; GroupRowData g = groups[-rowHandle - 1]; return g.Children.Count > 0 ? g.Children.Count : g.DataHandles.Count; }
        public int GetChildRowHandle(int rowHandle, int index) { GroupRowData g = groups[-rowHandle - 1]; return g.Children.Count > 0 ? g.Children[index].Handle : g.DataHandles[index]; }
        public int GetDataRowCountInGroup(int rowHandle) { return IsGroupRow(rowHandle) ? groups[-rowHandle - 1].DataRowCount : 0; }
        public GroupRowData GetGroupRowData(int rowHandle) { return IsGroupRow(rowHandle) ? groups[-rowHandle - 1] : null; }
        public object GetGroupRowValue(int rowHandle) { return IsGroupRow(rowHandle) ? groups[-rowHandle - 1].Value : null; }
        /// <summary>
        /// This stub ignores column and always returns the group row's own value, whereas
        /// DevExpress returns the given column's value for the group row.
        /// </summary>
        public object GetGroupRowValue(int rowHandle, GridColumn column) { return GetGroupRowValue(rowHandle); }
        public string GetGroupRowValueText(int rowHandle)
        {
            if (!IsGroupRow(rowHandle)) return "";
            GroupRowData g = groups[-rowHandle - 1];
            string text = GetListDisplayText(g.FirstListIndex, g.Column, g.Value);
            if (g.Column.GroupInterval == ColumnGroupInterval.Alphabetical) text = FirstLetter(text);
            if (CustomColumnDisplayText != null && g.Value is DateTime == false) { }
            return text;
        }
        public virtual string GetGroupRowDisplayText(int rowHandle)
        {
            if (!IsGroupRow(rowHandle)) return "";
            GroupRowData g = groups[-rowHandle - 1];
            return g.Column.GetCaption() + ": " + GetGroupRowValueText(rowHandle) + " (" + g.DataRowCount + ")";
        }

        // ---- row handles ----
        public int RowCount { get { return dataRows.Count; } }
        public int DataRowCount { get { return dataRows.Count; } }
        public int VisibleRowCount { get { return visibleRows.Count; } }
        public int GetVisibleRowHandle(int visibleIndex) { return visibleIndex >= 0 && visibleIndex < visibleRows.Count ? visibleRows[visibleIndex] : GridControl.InvalidRowHandle; }
        public int GetVisibleIndex(int rowHandle) { return visibleRows.IndexOf(rowHandle); }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < dataRows.Count; }
        public bool IsGroupRow(int rowHandle) { return rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle && -rowHandle - 1 < groups.Count; }
        public bool IsValidRowHandle(int rowHandle) { return IsDataRow(rowHandle) || IsGroupRow(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        public bool IsFilterRow(int rowHandle) { return rowHandle == GridControl.AutoFilterRowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsDataRow(rowHandle) ? dataRows[rowHandle] : -1; }
        public int GetRowHandle(int dataSourceIndex) { int h = dataRows.IndexOf(dataSourceIndex); return h < 0 ? GridControl.InvalidRowHandle : h; }
        int GetRowHandleFromList(int listIndex) { int h = dataRows.IndexOf(listIndex); return h < 0 ? GridControl.InvalidRowHandle : h; }
        public object GetRow(int rowHandle) { int li = GetDataSourceRowIndex(rowHandle); return li < 0 || list == null || li >= list.Count ? null : list[li]; }
        public DataRow GetDataRow(int rowHandle) { DataRowView v = GetRow(rowHandle) as DataRowView; return v == null ? null : v.Row; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public int FocusedRowHandle
        {
            get { return focusedHandle; }
            set
            {
                if (value >= dataRows.Count) value = dataRows.Count - 1;
                if (value < 0 && !IsGroupRow(value)) value = GridControl.InvalidRowHandle;
                if (value >= 0) { bool was = visibleRows.Contains(value); MakeRowVisible(value); if (!was) OnRowsBuilt(); }
                SetFocusedRowHandleCore(value, false);
            }
        }

        void SetFocusedRowHandleCore(int value, bool rebuilt)
        {
            int prev = focusedHandle;
            int prevList = focusedListIndex;
            focusedHandle = value;
            focusedListIndex = GetDataSourceRowIndex(value);
            if (!OptionsSelection.MultiSelect || rebuilt && selected.Count == 0)
            {
                bool sel = !OptionsSelection.MultiSelect;
                if (sel) { selected.Clear(); if (value >= 0) selected.Add(focusedListIndex); }
            }
            OnFocusedRowMoved();
            if ((prev != value || prevList != focusedListIndex) && FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, value));
            if (!OptionsSelection.MultiSelect && (prev != value || prevList != focusedListIndex)) RaiseSelectionChanged();
        }

        public void MoveFirst() { if (visibleRows.Count > 0) FocusedRowHandle = visibleRows[0]; }
        public void MoveLast() { if (visibleRows.Count > 0) FocusedRowHandle = visibleRows[visibleRows.Count - 1]; }
        public void MoveNext() { int i = visibleRows.IndexOf(focusedHandle); if (i + 1 < visibleRows.Count) FocusedRowHandle = visibleRows[i + 1]; }
        public void MovePrev() { int i = visibleRows.IndexOf(focusedHandle); if (i > 0) FocusedRowHandle = visibleRows[i - 1]; }
        public void MoveBy(int delta) { int i = visibleRows.IndexOf(focusedHandle) + delta; if (i >= 0 && i < visibleRows.Count) FocusedRowHandle = visibleRows[i]; }
        public bool IsFirstRow { get { return visibleRows.Count > 0 && visibleRows[0] == focusedHandle; } }
        public bool IsLastRow { get { return visibleRows.Count > 0 && visibleRows[visibleRows.Count - 1] == focusedHandle; } }

        // ---- selection ----
        public bool IsMultiSelect { get { return OptionsSelection.MultiSelect; } }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public int[] GetSelectedRows()
        {
            List<int> r = new List<int>();
            if (!OptionsSelection.MultiSelect) { if (IsValidRowHandle(focusedHandle)) r.Add(focusedHandle); return r.ToArray(); }
            foreach (int h in visibleRows) if (IsRowSelected(h)) r.Add(h);
            for (int h = 0; h < dataRows.Count; h++) if (!visibleRows.Contains(h) && selected.Contains(dataRows[h])) r.Add(h);
            return r.ToArray();
        }
        public bool IsRowSelected(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect) return rowHandle == focusedHandle && IsValidRowHandle(rowHandle);
            return rowHandle >= 0 ? IsDataRow(rowHandle) && selected.Contains(dataRows[rowHandle]) : selected.Contains(rowHandle);
        }
        public void SelectRow(int rowHandle) { if (!IsValidRowHandle(rowHandle)) return; if (!OptionsSelection.MultiSelect) { FocusedRowHandle = rowHandle; return; } if (selected.Add(rowHandle >= 0 ? dataRows[rowHandle] : rowHandle)) { OnSelectionDisplayChanged(); RaiseSelectionChanged(); } }
        public void UnselectRow(int rowHandle) { if (!IsValidRowHandle(rowHandle)) return; if (selected.Remove(rowHandle >= 0 ? dataRows[rowHandle] : rowHandle)) { OnSelectionDisplayChanged(); RaiseSelectionChanged(); } }
        public void SelectRows(int from, int to) { BeginSelection(); for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++) if (IsDataRow(i)) selected.Add(dataRows[i]); EndSelection(); }
        public void ClearSelection() { if (selected.Count == 0) return; selected.Clear(); OnSelectionDisplayChanged(); RaiseSelectionChanged(); }
        public void SelectAll() { foreach (int li in dataRows) selected.Add(li); OnSelectionDisplayChanged(); RaiseSelectionChanged(); }
        public void InvertRowSelection(int rowHandle) { if (IsRowSelected(rowHandle)) UnselectRow(rowHandle); else SelectRow(rowHandle); }
        int selectionLock;
        public void BeginSelection() { selectionLock++; }
        public void EndSelection() { if (selectionLock > 0 && --selectionLock == 0) { OnSelectionDisplayChanged(); RaiseSelectionChanged(); } }
        /// <summary>Sets the selection to exactly these rows (from the display control).</summary>
        internal void SetSelectionFromDisplay(IEnumerable<int> handles)
        {
            HashSet<int> n = new HashSet<int>();
            foreach (int h in handles) if (IsValidRowHandle(h)) n.Add(h >= 0 ? dataRows[h] : h);
            if (n.SetEquals(selected)) return;
            selected.Clear(); selected.UnionWith(n);
            RaiseSelectionChanged();
        }
        /// <summary>
        /// Every SelectionChanged here carries CollectionChangeAction.Refresh and an invalid row
        /// handle, even for a single SelectRow or UnselectRow. DevExpress reports Add or Remove
        /// with the affected row handle in those cases.
        /// </summary>
        void RaiseSelectionChanged() { if (selectionLock == 0 && SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle)); }

        // ---- hooks for the display ----
        internal virtual void OnRowsBuilt() { }
        internal virtual void OnFocusedRowMoved() { }
        internal virtual void OnSelectionDisplayChanged() { }
        internal void RaiseClick(EventArgs e) { if (Click != null) Click(this, WithMouse(e)); }
        internal void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, WithMouse(e)); }
        /// <summary>Click and DoubleClick carry the mouse position (in GridControl coordinates), as the parts' handlers read it.</summary>
        EventArgs WithMouse(EventArgs e)
        {
            if (e is MouseEventArgs || GridControl == null) return e;
            Point p = GridControl.PointToClient(Control.MousePosition);
            return new DevExpress.Utils.DXMouseEventArgs(Control.MouseButtons == MouseButtons.None ? MouseButtons.Left : Control.MouseButtons, 1, p.X, p.Y, 0);
        }
        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal void RaiseMouseEnter(EventArgs e) { if (MouseEnter != null) MouseEnter(this, e); }
        internal void RaiseMouseLeave(EventArgs e) { if (MouseLeave != null) MouseLeave(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { if (KeyPress != null) KeyPress(this, e); }

        /// <summary>The appearance a style condition gives a cell, or null.</summary>
        internal AppearanceObject GetConditionAppearance(int rowHandle, GridColumn column)
        {
            if (!IsDataRow(rowHandle)) return null;
            foreach (StyleFormatCondition c in FormatConditions)
            {
                if (c.Column == null || (!c.ApplyToRow && c.Column != column)) continue;
                if (c.Matches(GetRowCellValue(rowHandle, c.Column))) return c.Appearance;
            }
            return null;
        }

        // ---- layout ----
        public override void SaveLayoutToXml(string xmlFile) { using (FileStream fs = File.Create(xmlFile)) SaveLayoutToStream(fs); }
        public override void RestoreLayoutFromXml(string xmlFile) { if (!File.Exists(xmlFile)) return; using (FileStream fs = File.OpenRead(xmlFile)) RestoreLayoutFromStream(fs); }
        /// <summary>
        /// The XML written here is this stub's own Layout/Column format, not the library's
        /// serializer format. Layout files saved by DevExpress have a different root, so
        /// RestoreLayoutFromStream below returns without change on them.
        /// </summary>
        public override void SaveLayoutToStream(Stream stream)
        {
            XmlWriterSettings s = new XmlWriterSettings(); s.Indent = true;
            using (XmlWriter w = XmlWriter.Create(stream, s))
            {
                w.WriteStartElement("Layout");
                w.WriteAttributeString("View", Name ?? "");
                w.WriteAttributeString("Version", OptionsLayout.LayoutVersion ?? "");
                w.WriteAttributeString("Filter", extraFilter);
                SaveViewOptions(w);
                foreach (GridColumn c in Columns)
                {
                    w.WriteStartElement("Column");
                    w.WriteAttributeString("Name", c.Name);
                    w.WriteAttributeString("FieldName", c.FieldName);
                    w.WriteAttributeString("Visible", c.Visible ? "true" : "false");
                    w.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("Width", c.Width.ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("GroupIndex", c.GroupIndex.ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("SortOrder", c.SortOrder.ToString());
                    w.WriteAttributeString("SortIndex", c.SortIndex.ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("Filter", c.FilterInfo.FilterString);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
        internal virtual void SaveViewOptions(XmlWriter w) { }
        internal virtual void RestoreViewOptions(XmlElement e) { }

        public override void RestoreLayoutFromStream(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.Load(stream); } catch (XmlException) { return; }
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "Layout") return;
            string version = root.GetAttribute("Version");
            BeginUpdate();
            try
            {
                extraFilter = root.GetAttribute("Filter");
                RestoreViewOptions(root);
                List<KeyValuePair<GridColumn, int>> visible = new List<KeyValuePair<GridColumn, int>>();
                foreach (XmlElement e in root.GetElementsByTagName("Column"))
                {
                    GridColumn c = null;
                    if (e.GetAttribute("Name") != "") c = Columns.ColumnByName(e.GetAttribute("Name"));
                    if (c == null && e.GetAttribute("Name") == "") c = Columns[e.GetAttribute("FieldName")];
                    if (c == null) continue;
                    c.Width = int.Parse(e.GetAttribute("Width"), CultureInfo.InvariantCulture);
                    int vi = int.Parse(e.GetAttribute("VisibleIndex"), CultureInfo.InvariantCulture);
                    c.SetVisibleRaw(e.GetAttribute("Visible") == "true" && vi >= 0, vi);
                    if (c.Visible) visible.Add(new KeyValuePair<GridColumn, int>(c, vi));
                    c.SetGroupIndexRaw(int.Parse(e.GetAttribute("GroupIndex"), CultureInfo.InvariantCulture));
                    c.SetSortRaw((ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), e.GetAttribute("SortOrder")), int.Parse(e.GetAttribute("SortIndex"), CultureInfo.InvariantCulture));
                    c.FilterInfo = new ColumnFilterInfo(e.GetAttribute("Filter"));
                }
            }
            finally { EndUpdate(); }
            LayoutChanged();
            if (version != (OptionsLayout.LayoutVersion ?? "") && LayoutUpgrade != null) LayoutUpgrade(this, new LayoutUpgadeEventArgs(version));
        }

        // ---- export ----
        /// <summary>The shown rows as a table: header captions, then one line per data row (group rows as one cell).</summary>
        internal DevExpress.XtraPrinting.ExportTable GetExportTable()
        {
            if (dirty) RefreshData();
            DevExpress.XtraPrinting.ExportTable t = new DevExpress.XtraPrinting.ExportTable();
            t.Title = ViewCaption ?? Name;
            List<GridColumn> cols = Columns.GetVisibleColumns();
            foreach (GridColumn c in cols) t.Header.Add(c.GetCaption());
            IEnumerable<int> rows = groups.Count > 0 ? AllRowsInGroupOrder() : visibleRows;
            foreach (int h in rows)
            {
                List<string> line = new List<string>();
                if (IsGroupRow(h)) { line.Add(new string(' ', 2 * groups[-h - 1].Level) + GetGroupRowDisplayText(h)); t.GroupRows.Add(t.Rows.Count); }
                else foreach (GridColumn c in cols) line.Add(GetRowCellDisplayText(h, c));
                t.Rows.Add(line);
            }
            return t;
        }
        IEnumerable<int> AllRowsInGroupOrder()
        {
            List<int> r = new List<int>();
            foreach (GroupRowData g in groups) if (g.Parent == null) AddAll(g, r);
            return r;
        }
        void AddAll(GroupRowData g, List<int> r) { r.Add(g.Handle); if (g.Children.Count > 0) foreach (GroupRowData c in g.Children) AddAll(c, r); else r.AddRange(g.DataHandles); }

        /// <summary>
        /// These exports build one plain table of display texts and pass it to the stub's
        /// DocumentExport writers. DevExpress instead prints the view through its printing system,
        /// with its appearances and options.
        /// </summary>
        public override void ExportToPdf(string filePath) { DevExpress.XtraPrinting.DocumentExport.WritePdf(GetExportTable(), filePath); }
        public override void ExportToRtf(string filePath) { DevExpress.XtraPrinting.DocumentExport.WriteRtf(GetExportTable(), filePath); }
        public override void ExportToHtml(string filePath) { DevExpress.XtraPrinting.DocumentExport.WriteHtml(GetExportTable(), filePath); }
        public override void ExportToXls(string filePath) { DevExpress.XtraPrinting.DocumentExport.WriteXls(GetExportTable(), filePath); }
        public override void ExportToText(string filePath) { DevExpress.XtraPrinting.DocumentExport.WriteText(GetExportTable(), filePath); }
    }
}
