// Stand-in for DevExpress.XtraTreeList (TreeList, its options, appearances and events),
// .Nodes (TreeListNode), .Columns (TreeListColumn), .Data and .ViewInfo: a painted tree with columns.
// Bound mode builds the nodes from a flat list by KeyFieldName/ParentFieldName (node Id = list index);
// unbound mode takes AppendNode. Rows show an expand button, the state image, and the columns' values
// (GetNodeDisplayValue for unbound columns, check boxes for boolean values).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>A painted cell of a tree: its node, column and bounds.</summary>
    public partial class CellInfo
    {
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class TreeListColumn : Component
    {
        internal TreeList tree;
        int visibleIndex = -1;
        bool visible;
        public TreeListColumn() { OptionsColumn = new TreeListOptionsColumn(); AppearanceCell = new AppearanceObject(); AppearanceHeader = new AppearanceObject(); Format = new FormatInfo(); Width = 75; FieldName = ""; }
        public TreeList TreeList { get { return tree; } }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (value && visibleIndex < 0) visibleIndex = 1000; if (tree != null) tree.Invalidate(); } }
        public int VisibleIndex { get { return visible ? visibleIndex : -1; } set { visibleIndex = value; visible = value >= 0; if (tree != null) tree.Invalidate(); } }
        public int AbsoluteIndex { get { return tree == null ? -1 : tree.Columns.IndexOf(this); } }
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo Format { get; private set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; }
        public int ImageIndex { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return GetCaption(); }
    }

    public partial class TreeListColumnCollection : CollectionBase
    {
        readonly TreeList tree;
        public TreeListColumnCollection(TreeList tree) { this.tree = tree; }
        public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }
        public TreeListColumn this[string fieldName] { get { foreach (TreeListColumn c in List) if (c.FieldName == fieldName) return c; return null; } }
        public TreeListColumn ColumnByName(string name) { foreach (TreeListColumn c in List) if (c.Name == name) return c; return null; }
        public TreeListColumn ColumnByFieldName(string fieldName) { return this[fieldName]; }
        public TreeListColumn Add() { TreeListColumn c = new TreeListColumn(); Add(c); return c; }
        public void Add(TreeListColumn c) { if (!List.Contains(c)) List.Add(c); }
        public void AddRange(TreeListColumn[] cols) { foreach (TreeListColumn c in cols) Add(c); }
        public TreeListColumn AddField(string fieldName) { TreeListColumn c = Add(); c.FieldName = fieldName; return c; }
        public int IndexOf(TreeListColumn c) { return List.IndexOf(c); }
        protected override void OnInsertComplete(int index, object value) { ((TreeListColumn)value).tree = tree; tree.Invalidate(); }
        public List<TreeListColumn> GetVisible()
        {
            List<TreeListColumn> r = new List<TreeListColumn>();
            foreach (TreeListColumn c in List) if (c.Visible) r.Add(c);
            r.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : IndexOf(a).CompareTo(IndexOf(b)));
            return r;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its record (bound mode) or its own values (unbound), children and state.</summary>
    public partial class TreeListNode
    {
        internal TreeList tree;
        internal readonly Dictionary<object, object> values = new Dictionary<object, object>();
        internal object record;
        bool expanded;
        public TreeListNode(int id, TreeListNodes owner) { Id = id; Owner = owner; tree = owner == null ? null : owner.TreeList; Nodes = new TreeListNodes(tree, this); }
        public int Id { get; internal set; }
        public TreeListNodes Owner { get; internal set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get { return Owner == null ? null : Owner.ParentNode; } }
        public TreeList TreeList { get { return tree; } }
        public object Tag { get; set; }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public int Level { get { int l = 0; for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
        public bool Visible { get; set; } = true;
        public bool Selected { get { return tree != null && tree.FocusedNode == this; } set { if (value && tree != null) tree.FocusedNode = this; } }
        public bool Focused { get { return Selected; } }
        public int StateImageIndex { get; set; } = -1;
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
        public bool Checked { get; set; }
        /// <summary>
        /// CheckState keeps only the Checked bool here, so setting Indeterminate stores Unchecked
        /// and reading never gives Indeterminate, unlike DevExpress, whose nodes keep an
        /// indeterminate state.
        /// </summary>
        public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
        public TreeListNode FirstNode { get { return Nodes.Count > 0 ? Nodes[0] : null; } }
        public TreeListNode NextNode { get { int i = Owner == null ? -1 : Owner.IndexOf(this); return i >= 0 && i + 1 < Owner.Count ? Owner[i + 1] : null; } }
        public TreeListNode PrevNode { get { int i = Owner == null ? -1 : Owner.IndexOf(this); return i > 0 ? Owner[i - 1] : null; } }
        public TreeListNode RootNode { get { TreeListNode n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (tree != null) tree.OnNodeExpandedChanged(this);
            }
        }
        public void ExpandAll() { Expanded = true; foreach (TreeListNode n in Nodes) n.ExpandAll(); }
        public bool HasAsParent(TreeListNode node) { for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true; return false; }

        public object GetValue(object columnOrField)
        {
            TreeListColumn c = columnOrField as TreeListColumn;
            string field = c != null ? c.FieldName : columnOrField is int ? null : Convert.ToString(columnOrField);
            if (columnOrField is int && tree != null) { c = tree.Columns[(int)columnOrField]; field = c.FieldName; }
            object v;
            if (values.TryGetValue(field ?? "", out v)) return v;
            if (c != null && values.TryGetValue(c, out v)) return v;
            if (record != null && !string.IsNullOrEmpty(field) && tree != null) return tree.GetRecordValue(record, field);
            return null;
        }
        public string GetDisplayText(object columnOrField)
        {
            TreeListColumn c = columnOrField as TreeListColumn ?? (tree == null ? null : tree.Columns[Convert.ToString(columnOrField)]);
            return tree != null && c != null ? tree.GetNodeText(this, c) : Convert.ToString(GetValue(columnOrField));
        }
        public void SetValue(object columnOrField, object value)
        {
            TreeListColumn c = columnOrField as TreeListColumn;
            string field = c != null ? c.FieldName : Convert.ToString(columnOrField);
            if (record != null && tree != null && tree.SetRecordValue(record, field, value)) { tree.Invalidate(); return; }
            values[field ?? ""] = value;
            if (tree != null) tree.Invalidate();
        }
        public object this[object columnOrField] { get { return GetValue(columnOrField); } set { SetValue(columnOrField, value); } }
    }

    public partial class TreeListNodes : IEnumerable
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        public TreeListNodes(TreeList tree) : this(tree, null) { }
        public TreeListNodes(TreeList tree, TreeListNode parent) { TreeList = tree; ParentNode = parent; }
        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }
        public TreeListNode FirstNode { get { return list.Count > 0 ? list[0] : null; } }
        public TreeListNode LastNode { get { return list.Count > 0 ? list[list.Count - 1] : null; } }
        public int IndexOf(TreeListNode n) { return list.IndexOf(n); }
        public bool Contains(TreeListNode n) { return list.Contains(n); }
        internal void AddInternal(TreeListNode n) { n.Owner = this; list.Add(n); }
        public TreeListNode Add(object nodeData) { return TreeList.AppendNode(nodeData, ParentNode); }
        public void Remove(TreeListNode n) { list.Remove(n); if (TreeList != null) TreeList.OnNodesChanged(); }
        public void Clear() { list.Clear(); if (TreeList != null && ParentNode == null) TreeList.OnNodesCleared(); else if (TreeList != null) TreeList.OnNodesChanged(); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum LineStyle { None, Percent50, Dark, Light, Wide, Large, Solid }
    public enum HitInfoType { None, Empty, Cell, Button, StateImage, SelectImage, Column, ColumnEdge, Row, RowIndent, RowIndicator, RowPreview, RowFooter, Band, FilterPanel, VScrollBar, HScrollBar }

    public partial class NodeEventArgs : EventArgs { public NodeEventArgs(TreeListNode node) { Node = node; } public TreeListNode Node { get; private set; } }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public partial class FocusedNodeChangedEventArgs : NodeEventArgs { public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; } public TreeListNode OldNode { get; private set; } }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public partial class GetNodeDisplayValueEventArgs : NodeEventArgs { public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; } public TreeListColumn Column { get; private set; } public object Value { get; set; } }
    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);
    public partial class GetStateImageEventArgs : NodeEventArgs { public GetStateImageEventArgs(TreeListNode node, int index) : base(node) { NodeImageIndex = index; } public int NodeImageIndex { get; set; } }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);
    public partial class GetSelectImageEventArgs : GetStateImageEventArgs { public GetSelectImageEventArgs(TreeListNode node, int index, bool focused) : base(node, index) { FocusedNode = focused; } public bool FocusedNode { get; private set; } }
    public partial class GetCustomNodeCellStyleEventArgs : NodeEventArgs { public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; } public TreeListColumn Column { get; private set; } public AppearanceObject Appearance { get; private set; } }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public partial class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }
    public partial class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, object value, string text) : base(cache, bounds, appearance) { Node = node; Column = column; CellValue = value; CellText = text; }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string CellText { get; set; }
        public bool Focused { get; set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public partial class CustomDrawNodeIndentEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeIndentEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node) : base(cache, bounds, appearance) { Node = node; }
        public TreeListNode Node { get; private set; }
        public bool IsNodeIndent { get; set; } = true;
    }
    public delegate void CustomDrawNodeIndentEventHandler(object sender, CustomDrawNodeIndentEventArgs e);
    public partial class CellValueChangedEventArgs : NodeEventArgs { public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; } public TreeListColumn Column { get; private set; } public object Value { get; private set; } }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public partial class TreeListHitInfo
    {
        public TreeListHitInfo() { }
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public Point MousePoint { get; internal set; }
        public bool InRow { get { return Node != null; } }
        public bool InRowCell { get { return HitInfoType == HitInfoType.Cell; } }
        public bool InColumn { get { return HitInfoType == HitInfoType.Column; } }
    }

    public partial class TreeListOptionsView
    {
        /// <summary>
        /// Of these view options the stub reads only ShowColumns, ShowHorzLines, ShowVertLines,
        /// ShowIndicator, ShowRoot, ShowButtons, ShowFocusedFrame and AutoWidth. The rest are
        /// stored and ignored, so ShowCheckBoxes, for one, draws no node check boxes, unlike
        /// DevExpress, where it does.
        /// </summary>
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowPreview { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public bool ShowCheckBoxes { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowHorzScrollBar { get; set; }
    }
    public partial class TreeListOptionsBehavior
    {
        /// <summary>
        /// Only AllowExpandOnDblClick is read in this stub. Editable and the editor options change
        /// nothing, because the only in-place editor the stub ever creates is the short-lived check
        /// editor in OnMouseUp.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
        public bool ResizeNodes { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool EnableFiltering { get; set; }
        public bool AutoChangeParent { get; set; } = true;
        public bool ImmediateEditor { get; set; } = true;
        public bool AutoFocusNewNode { get; set; }
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool ShowEditorOnMouseUp { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
    }
    public partial class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; public bool MultiSelect { get; set; } public bool InvertSelection { get; set; } public bool UseIndicatorForSelection { get; set; } }
    public partial class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; }
    public partial class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject("Row");
        public AppearanceObject EvenRow { get; } = new AppearanceObject("EvenRow");
        public AppearanceObject OddRow { get; } = new AppearanceObject("OddRow");
        public AppearanceObject FocusedRow { get; } = new AppearanceObject("FocusedRow");
        public AppearanceObject FocusedCell { get; } = new AppearanceObject("FocusedCell");
        public AppearanceObject SelectedRow { get; } = new AppearanceObject("SelectedRow");
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject("HideSelectionRow");
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject("HeaderPanel");
        public AppearanceObject FooterPanel { get; } = new AppearanceObject("FooterPanel");
        public AppearanceObject GroupFooter { get; } = new AppearanceObject("GroupFooter");
        public AppearanceObject GroupButton { get; } = new AppearanceObject("GroupButton");
        public AppearanceObject Preview { get; } = new AppearanceObject("Preview");
        public AppearanceObject Empty { get; } = new AppearanceObject("Empty");
        public AppearanceObject VertLine { get; } = new AppearanceObject("VertLine");
        public AppearanceObject HorzLine { get; } = new AppearanceObject("HorzLine");
        public AppearanceObject TreeLine { get; } = new AppearanceObject("TreeLine");
        public AppearanceObject FixedLine { get; } = new AppearanceObject("FixedLine");
        public AppearanceObject CustomizationFormHint { get; } = new AppearanceObject("CustomizationFormHint");
    }

    /// <summary>A tree with columns.</summary>
    public partial class TreeList : ScrollableControl, ISupportInitialize
    {
        object dataSource;
        IList list;
        IBindingList boundList;
        PropertyDescriptorCollection props;
        TreeListNode focusedNode;
        readonly List<TreeListNode> rows = new List<TreeListNode>();
        readonly Dictionary<object, bool> expandedKeys = new Dictionary<object, bool>();
        int nextId, initCount;
        const int Indent = 18, ButtonSize = 9;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this);
            OptionsView = new TreeListOptionsView();
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsMenu = new TreeListOptionsMenu();
            Appearance = new TreeListAppearanceCollection();
            RepositoryItems = new RepositoryItemCollection();
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
            KeyFieldName = "ID";
            ParentFieldName = "ParentID";
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public TreeListColumnCollection Columns { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsSelection OptionsSelection { get; private set; }
        public TreeListOptionsMenu OptionsMenu { get; private set; }
        public TreeListAppearanceCollection Appearance { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        /// <summary>
        /// RootValue and PreviewFieldName are never read here. A node whose parent key matches no
        /// record becomes a root whatever RootValue is, and no preview text is drawn.
        /// </summary>
        public object RootValue { get; set; }
        public string PreviewFieldName { get; set; }
        /// <summary>
        /// TreeLineStyle and SelectImageList are stored but never painted, and GetSelectImage is
        /// never raised, whereas DevExpress draws tree lines and select images for nodes.
        /// </summary>
        public LineStyle TreeLineStyle { get; set; }
        public object StateImageList { get; set; }
        public object SelectImageList { get; set; }
        public int HorzScrollStep { get; set; }
        public int RowHeight { get; set; } = -1;
        public int NodeCount { get { int n = 0; ForEach(Nodes, x => n++); return n; } }
        public int AllNodesCount { get { return NodeCount; } }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
        public event GetStateImageEventHandler GetStateImage;
        public event GetSelectImageEventHandler GetSelectImage;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeIndentEventHandler CustomDrawNodeIndent;
        /// <summary>
        /// NodeChanged is declared but never raised in this stub, even when nodes are added or
        /// removed.
        /// </summary>
        public event NodeEventHandler AfterExpand, AfterCollapse, AfterFocusNode, NodeChanged;
        /// <summary>
        /// CellValueChanged is never raised in this stub, not by TreeListNode.SetValue and not by
        /// the check box click in OnMouseUp, unlike DevExpress, which raises it when a cell's value
        /// is changed.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanged;

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) RefreshDataSource(); }
        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { if (initCount > 0 && --initCount == 0) Relayout(); }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }

        [AttributeProvider(typeof(IListSource)), DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        /// <summary>Builds the nodes from the bound list again, keeping expanded nodes and the focused record.</summary>
        public void RefreshDataSource()
        {
            if (initCount > 0) return;
            if (dataSource == null) { Relayout(); return; }
            object focusedKey = focusedNode == null ? null : focusedNode.GetValue(KeyFieldName);
            ForEach(Nodes, n => { object k = n.GetValue(KeyFieldName); if (k != null) expandedKeys[k] = n.Expanded; });
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            list = DevExpress.XtraGrid.Views.Base.ColumnView.ToList(dataSource, null);
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            props = ListBindingHelper.GetListItemProperties(list);
            Nodes.ClearInternal();
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            List<TreeListNode> all = new List<TreeListNode>();
            for (int i = 0; i < list.Count; i++)
            {
                TreeListNode n = new TreeListNode(i, null) { record = list[i] };
                SetTree(n);
                all.Add(n);
                object k = GetRecordValue(list[i], KeyFieldName);
                if (k != null && !byKey.ContainsKey(k)) byKey[k] = n;
            }
            foreach (TreeListNode n in all)
            {
                object pk = GetRecordValue(n.record, ParentFieldName);
                TreeListNode parent;
                if (pk != null && !(pk is DBNull) && byKey.TryGetValue(pk, out parent) && parent != n && !parent.HasAsParentOrSelf(n)) parent.Nodes.AddInternal(n);
                else Nodes.AddInternal(n);
                bool exp;
                object k = GetRecordValue(n.record, KeyFieldName);
                if (k != null && expandedKeys.TryGetValue(k, out exp)) n.SetExpandedRaw(exp);
            }
            TreeListNode f = focusedKey != null ? FindNodeByKeyID(focusedKey) : null;
            Relayout();
            SetFocused(f ?? (rows.Count > 0 ? rows[0] : null));
        }
        void SetTree(TreeListNode n) { n.SetTreeInternal(this); }
        void OnListChanged(object sender, ListChangedEventArgs e) { if (e.ListChangedType != ListChangedType.ItemChanged) RefreshDataSource(); else Invalidate(); }

        internal object GetRecordValue(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            PropertyDescriptor p = props != null ? props.Find(field, false) : null;
            if (p == null || !p.ComponentType.IsInstanceOfType(record)) p = TypeDescriptor.GetProperties(record).Find(field, false);
            try { return p == null ? null : p.GetValue(record); } catch (Exception) { return null; }
        }
        internal bool SetRecordValue(object record, string field, object value)
        {
            PropertyDescriptor p = TypeDescriptor.GetProperties(record).Find(field ?? "", false);
            if (p == null || p.IsReadOnly) return false;
            p.SetValue(record, value);
            return true;
        }
        public object GetDataRecordByNode(TreeListNode node) { return node == null ? null : node.record; }
        public TreeListNode GetNodeByVisibleIndex(int index) { return index >= 0 && index < rows.Count ? rows[index] : null; }
        public int GetVisibleIndexByNode(TreeListNode node) { return rows.IndexOf(node); }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNodes owner = parentNode == null ? Nodes : parentNode.Nodes;
            TreeListNode n = new TreeListNode(nextId++, owner);
            object[] vals = nodeData as object[];
            if (vals != null) for (int i = 0; i < vals.Length && i < Columns.Count; i++) n.values[Columns[i].FieldName] = vals[i];
            owner.AddInternal(n);
            if (initCount == 0) Relayout();
            return n;
        }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }
        public void DeleteNode(TreeListNode node) { if (node != null && node.Owner != null) node.Owner.Remove(node); }
        public void ClearNodes() { Nodes.Clear(); }
        internal void OnNodesCleared() { nextId = 0; focusedNode = null; Relayout(); }
        internal void OnNodesChanged() { if (initCount == 0) Relayout(); }

        public TreeListNode FindNodeByID(int id) { TreeListNode r = null; ForEach(Nodes, n => { if (r == null && n.Id == id) r = n; }); return r; }
        public TreeListNode FindNodeByKeyID(object keyID) { return FindNodeByFieldValue(KeyFieldName, keyID); }
        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            TreeListNode r = null;
            ForEach(Nodes, n => { if (r == null && Equals(n.GetValue(fieldName), value)) r = n; });
            return r;
        }
        static void ForEach(TreeListNodes nodes, Action<TreeListNode> a) { foreach (TreeListNode n in nodes) { a(n); ForEach(n.Nodes, a); } }
        public void NodesIterator(Action<TreeListNode> a) { ForEach(Nodes, a); }

        public TreeListNode FocusedNode { get { return focusedNode; } set { SetFocusedNode(value); } }
        public void SetFocusedNode(TreeListNode node)
        {
            if (node != null) for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) if (!p.Expanded) p.Expanded = true;
            SetFocused(node);
        }
        void SetFocused(TreeListNode node)
        {
            if (focusedNode == node) return;
            TreeListNode old = focusedNode;
            focusedNode = node;
            EnsureVisible(node);
            Invalidate();
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
            if (AfterFocusNode != null && node != null) AfterFocusNode(this, new NodeEventArgs(node));
        }
        public TreeListColumn FocusedColumn { get; set; }
        /// <summary>
        /// Selection is built anew on each read and holds only the focused node, or nothing when no
        /// node is focused. AddRef does not change the node's Owner.
        /// </summary>
        public TreeListNodes Selection { get { TreeListNodes s = new TreeListNodes(this); if (focusedNode != null) s.AddRef(focusedNode); return s; } }
        public void ExpandAll() { BeginUpdate(); ForEach(Nodes, n => n.SetExpandedRaw(true)); EndUpdate(); }
        public void CollapseAll() { BeginUpdate(); ForEach(Nodes, n => n.SetExpandedRaw(false)); EndUpdate(); }
        public void MoveFirst() { if (rows.Count > 0) FocusedNode = rows[0]; }
        public void MoveNext() { int i = rows.IndexOf(focusedNode); if (i + 1 < rows.Count) FocusedNode = rows[i + 1]; }
        public void MovePrev() { int i = rows.IndexOf(focusedNode); if (i > 0) FocusedNode = rows[i - 1]; }
        public void UpdateDataSource() { RefreshDataSource(); }
        /// <summary>
        /// keepNodesState is ignored here. Both overloads rebuild every node through
        /// RefreshDataSource, which always restores expanded state by key.
        /// </summary>
        public void UpdateDataSource(bool keepNodesState) { RefreshDataSource(); }
        public void RefreshNode(TreeListNode node) { Invalidate(); }
        public void LayoutChanged() { Relayout(); }
        /// <summary>
        /// PostEditor, CloseEditor and BestFitColumns have empty bodies in this stub, unlike
        /// DevExpress, where they save or close the active editor and size columns to fit their
        /// contents.
        /// </summary>
        public void PostEditor() { }
        public void CloseEditor() { }
        public void BestFitColumns() { }
        public void ForceInitialize() { RefreshDataSource(); }
        public void ExportToXls(string file) { DevExpress.XtraPrinting.DocumentExport.WriteXls(GetExportTable(), file); }
        public void ExportToHtml(string file) { DevExpress.XtraPrinting.DocumentExport.WriteHtml(GetExportTable(), file); }
        public void ExportToPdf(string file) { DevExpress.XtraPrinting.DocumentExport.WritePdf(GetExportTable(), file); }
        DevExpress.XtraPrinting.ExportTable GetExportTable()
        {
            DevExpress.XtraPrinting.ExportTable t = new DevExpress.XtraPrinting.ExportTable();
            List<TreeListColumn> cols = Columns.GetVisible();
            foreach (TreeListColumn c in cols) t.Header.Add(c.GetCaption());
            ForEach(Nodes, n => { List<string> r = new List<string>(); foreach (TreeListColumn c in cols) r.Add((c == cols[0] ? new string(' ', 2 * n.Level) : "") + GetNodeText(n, c)); t.Rows.Add(r); });
            return t;
        }

        internal void OnNodeExpandedChanged(TreeListNode n)
        {
            if (initCount > 0) return;
            Relayout();
            NodeEventHandler h = n.Expanded ? AfterExpand : AfterCollapse;
            if (h != null) h(this, new NodeEventArgs(n));
        }

        // ---- values and text ----
        public object GetNodeValue(TreeListNode n, TreeListColumn c)
        {
            object v = n.GetValue(c.FieldName);
            if (GetNodeDisplayValue != null)
            {
                GetNodeDisplayValueEventArgs e = new GetNodeDisplayValueEventArgs(n, c, v);
                GetNodeDisplayValue(this, e);
                v = e.Value;
            }
            return v;
        }
        internal string GetNodeText(TreeListNode n, TreeListColumn c)
        {
            object v = GetNodeValue(n, c);
            if (c.ColumnEdit != null) return c.ColumnEdit.GetDisplayText(c.Format.IsEmpty ? c.ColumnEdit.DisplayFormat : c.Format, v);
            return c.Format.IsEmpty ? Convert.ToString(v) : c.Format.GetDisplayText(v);
        }

        // ---- layout and painting ----
        int RowHeightPx { get { return RowHeight > 0 ? RowHeight : Math.Max(Font.Height + 4, StateImageSize.Height + 2); } }
        int HeaderHeight { get { return OptionsView.ShowColumns ? Font.Height + 8 : 0; } }
        int IndicatorWidth { get { return OptionsView.ShowIndicator ? 14 : 0; } }
        ImageList Images(object o) { return o as ImageList ?? (o is DevExpress.Utils.ImageCollection ? ((DevExpress.Utils.ImageCollection)o).ImageList : null); }
        Size StateImageSize { get { ImageList l = Images(StateImageList); return l == null ? Size.Empty : l.ImageSize; } }

        void Relayout()
        {
            if (initCount > 0) return;
            rows.Clear();
            AddRows(Nodes);
            // The minimum scroll width is always 0, so the control never scrolls sideways, and
            // HorzScrollStep and ShowHorzScrollBar have no effect. With AutoWidth off, columns
            // wider than the client area are clipped.
            AutoScrollMinSize = new Size(0, HeaderHeight + rows.Count * RowHeightPx);
            if (focusedNode != null && !rows.Contains(focusedNode) && !IsInTree(focusedNode)) focusedNode = null;
            Invalidate();
        }
        bool IsInTree(TreeListNode n) { bool found = false; ForEach(Nodes, x => { if (x == n) found = true; }); return found; }
        void AddRows(TreeListNodes nodes) { foreach (TreeListNode n in nodes) { if (!n.Visible) continue; rows.Add(n); if (n.Expanded) AddRows(n.Nodes); } }

        void EnsureVisible(TreeListNode n)
        {
            int i = rows.IndexOf(n);
            if (i < 0) return;
            int top = HeaderHeight + i * RowHeightPx + AutoScrollPosition.Y;
            if (top < HeaderHeight || top + RowHeightPx > ClientSize.Height) AutoScrollPosition = new Point(0, Math.Max(0, i * RowHeightPx - ClientSize.Height / 2));
        }

        List<KeyValuePair<TreeListColumn, Rectangle>> ColumnBounds(int y, int height)
        {
            List<KeyValuePair<TreeListColumn, Rectangle>> r = new List<KeyValuePair<TreeListColumn, Rectangle>>();
            List<TreeListColumn> cols = Columns.GetVisible();
            int total = 0;
            foreach (TreeListColumn c in cols) total += Math.Max(1, c.Width);
            int avail = ClientSize.Width - IndicatorWidth, x = IndicatorWidth;
            for (int i = 0; i < cols.Count; i++)
            {
                int w = OptionsView.AutoWidth ? (i == cols.Count - 1 ? avail - (x - IndicatorWidth) : avail * Math.Max(1, cols[i].Width) / Math.Max(1, total)) : cols[i].Width;
                r.Add(new KeyValuePair<TreeListColumn, Rectangle>(cols[i], new Rectangle(x, y, Math.Max(0, w), height)));
                x += w;
            }
            return r;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(Appearance.Empty.Options.UseBackColor ? Appearance.Empty.BackColor : BackColor);
            int rh = RowHeightPx;
            using (GraphicsCache cache = new GraphicsCache(g))
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    int y = HeaderHeight + i * rh + AutoScrollPosition.Y;
                    if (y + rh < HeaderHeight || y > ClientSize.Height) continue;
                    PaintRow(cache, rows[i], y, rh);
                }
                if (OptionsView.ShowColumns) PaintHeader(cache);
            }
        }

        void PaintHeader(GraphicsCache cache)
        {
            Rectangle hr = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            cache.Graphics.FillRectangle(SystemBrushes.Control, hr);
            foreach (KeyValuePair<TreeListColumn, Rectangle> c in ColumnBounds(0, HeaderHeight))
            {
                ControlPaint.DrawBorder3D(cache.Graphics, c.Value, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                    cache.Graphics.DrawString(c.Key.GetCaption(), Font, SystemBrushes.ControlText, Rectangle.Inflate(c.Value, -3, 0), sf);
            }
        }

        AppearanceObject RowAppearance(TreeListNode n, TreeListColumn c, bool focused)
        {
            AppearanceObject a = new AppearanceObject();
            if (focused && OptionsSelection.EnableAppearanceFocusedRow)
            {
                if (!ContainsFocus) a.Combine(Appearance.HideSelectionRow);
                a.Combine(Appearance.FocusedRow);
                if (!a.Options.UseBackColor) a.BackColor = ContainsFocus ? SystemColors.Highlight : SystemColors.ControlLight;
                if (!a.Options.UseForeColor) a.ForeColor = ContainsFocus ? SystemColors.HighlightText : SystemColors.ControlText;
            }
            if (NodeCellStyle != null) { GetCustomNodeCellStyleEventArgs e = new GetCustomNodeCellStyleEventArgs(n, c, new AppearanceObject()); NodeCellStyle(this, e); a.Combine(e.Appearance); }
            if (c != null) a.Combine(c.AppearanceCell);
            a.Combine(Appearance.Row);
            if (!a.Options.UseFont) a.Font = Font;
            if (!a.Options.UseBackColor) a.BackColor = BackColor;
            if (!a.Options.UseForeColor) a.ForeColor = ForeColor;
            return a;
        }

        void PaintRow(GraphicsCache cache, TreeListNode n, int y, int rh)
        {
            Graphics g = cache.Graphics;
            bool focused = n == focusedNode;
            int level = n.Level + (OptionsView.ShowRoot ? 1 : 0);
            List<KeyValuePair<TreeListColumn, Rectangle>> cols = ColumnBounds(y, rh);
            Rectangle indent = new Rectangle(IndicatorWidth, y, level * Indent, rh);
            AppearanceObject ia = RowAppearance(n, null, false);
            CustomDrawNodeIndentEventArgs ie = new CustomDrawNodeIndentEventArgs(cache, indent, ia, n);
            if (CustomDrawNodeIndent != null) CustomDrawNodeIndent(this, ie);
            if (!ie.Handled)
            {
                ia.FillRectangle(cache, indent);
                if (n.HasChildren && OptionsView.ShowButtons && level > 0)
                {
                    Rectangle b = ButtonBounds(n, y, rh);
                    g.FillRectangle(Brushes.White, b);
                    g.DrawRectangle(Pens.Gray, b);
                    g.DrawLine(Pens.Black, b.X + 2, b.Y + b.Height / 2, b.Right - 2, b.Y + b.Height / 2);
                    if (!n.Expanded) g.DrawLine(Pens.Black, b.X + b.Width / 2, b.Y + 2, b.X + b.Width / 2, b.Bottom - 2);
                }
            }
            int x = indent.Right;
            ImageList state = Images(StateImageList);
            if (state != null)
            {
                int idx = n.StateImageIndex;
                if (GetStateImage != null) { GetStateImageEventArgs e = new GetStateImageEventArgs(n, idx); GetStateImage(this, e); idx = e.NodeImageIndex; }
                if (idx >= 0 && idx < state.Images.Count) g.DrawImage(state.Images[idx], x + 1, y + (rh - state.ImageSize.Height) / 2, state.ImageSize.Width, state.ImageSize.Height);
                x += state.ImageSize.Width + 2;
            }
            for (int i = 0; i < cols.Count; i++)
            {
                TreeListColumn c = cols[i].Key;
                Rectangle cell = cols[i].Value;
                if (i == 0) cell = new Rectangle(x, y, Math.Max(0, cell.Right - x), rh);
                AppearanceObject a = RowAppearance(n, c, focused);
                object v = GetNodeValue(n, c);
                string text = c.ColumnEdit != null || !(v is bool) ? GetNodeText(n, c) : "";
                CustomDrawNodeCellEventArgs ce = new CustomDrawNodeCellEventArgs(cache, cell, a, n, c, v, text) { Focused = focused };
                if (CustomDrawNodeCell != null) CustomDrawNodeCell(this, ce);
                if (ce.Handled) continue;
                a.FillRectangle(cache, cell);
                if (v is bool || c.ColumnEdit is RepositoryItemCheckEdit)
                {
                    bool on = v is bool && (bool)v;
                    int s = Math.Min(13, rh - 2);
                    ControlPaint.DrawCheckBox(g, new Rectangle(cell.X + (cell.Width - s) / 2, cell.Y + (rh - s) / 2, s, s), on ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                }
                else if (v is Image) g.DrawImage((Image)v, cell.X + 1, cell.Y + 1, Math.Min(((Image)v).Width, cell.Width), Math.Min(((Image)v).Height, rh - 2));
                else
                    using (StringFormat sf = a.GetStringFormat())
                    {
                        sf.LineAlignment = StringAlignment.Center;
                        sf.FormatFlags |= StringFormatFlags.NoWrap;
                        g.DrawString(ce.CellText ?? "", a.Font, cache.GetSolidBrush(a.GetForeColor()), Rectangle.Inflate(cell, -2, 0), sf);
                    }
                if (OptionsView.ShowVertLines) g.DrawLine(Pens.Gainsboro, cell.Right - 1, y, cell.Right - 1, y + rh - 1);
            }
            if (OptionsView.ShowHorzLines) g.DrawLine(Pens.Gainsboro, IndicatorWidth, y + rh - 1, ClientSize.Width, y + rh - 1);
            if (focused && OptionsView.ShowFocusedFrame && ContainsFocus && cols.Count > 0) ControlPaint.DrawFocusRectangle(g, new Rectangle(x, y, ClientSize.Width - x - 1, rh - 1));
        }

        Rectangle ButtonBounds(TreeListNode n, int y, int rh)
        {
            int level = n.Level + (OptionsView.ShowRoot ? 1 : 0);
            return new Rectangle(IndicatorWidth + (level - 1) * Indent + (Indent - ButtonSize) / 2, y + (rh - ButtonSize) / 2, ButtonSize, ButtonSize);
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeListHitInfo hi = new TreeListHitInfo { MousePoint = pt, HitInfoType = HitInfoType.Empty };
            if (pt.Y < HeaderHeight)
            {
                foreach (KeyValuePair<TreeListColumn, Rectangle> c in ColumnBounds(0, HeaderHeight)) if (c.Value.Contains(pt)) { hi.Column = c.Key; hi.HitInfoType = HitInfoType.Column; }
                return hi;
            }
            int rh = RowHeightPx;
            int i = (pt.Y - HeaderHeight - AutoScrollPosition.Y) / rh;
            if (i < 0 || i >= rows.Count || pt.Y - HeaderHeight - AutoScrollPosition.Y < 0) return hi;
            TreeListNode n = rows[i];
            int y = HeaderHeight + i * rh + AutoScrollPosition.Y;
            hi.Node = n;
            if (pt.X < IndicatorWidth) { hi.HitInfoType = HitInfoType.RowIndicator; return hi; }
            Rectangle b = ButtonBounds(n, y, rh);
            int indentRight = IndicatorWidth + (n.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent;
            if (n.HasChildren && Rectangle.Inflate(b, 3, 3).Contains(pt)) { hi.HitInfoType = HitInfoType.Button; return hi; }
            if (pt.X < indentRight) { hi.HitInfoType = HitInfoType.RowIndent; return hi; }
            ImageList state = Images(StateImageList);
            if (state != null && pt.X < indentRight + state.ImageSize.Width + 2) { hi.HitInfoType = HitInfoType.StateImage; }
            foreach (KeyValuePair<TreeListColumn, Rectangle> c in ColumnBounds(y, rh)) if (c.Value.Contains(pt)) { hi.Column = c.Key; if (hi.HitInfoType != HitInfoType.StateImage) hi.HitInfoType = HitInfoType.Cell; }
            if (hi.HitInfoType == HitInfoType.Empty) hi.HitInfoType = HitInfoType.Row;
            return hi;
        }
        public TreeListHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            TreeListHitInfo hi = CalcHitInfo(e.Location);
            if (hi.Node != null)
            {
                if (hi.HitInfoType == HitInfoType.Button && e.Button == MouseButtons.Left) hi.Node.Expanded = !hi.Node.Expanded;
                else FocusedNode = hi.Node;
                if (hi.Column != null) FocusedColumn = hi.Column;
            }
            base.OnMouseDown(e);
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            TreeListHitInfo hi = CalcHitInfo(PointToClient(MousePosition));
            if (hi.Node != null && hi.HitInfoType != HitInfoType.Button && OptionsBehavior.AllowExpandOnDblClick && hi.Node.HasChildren) hi.Node.Expanded = !hi.Node.Expanded;
        }
        /// <summary>
        /// A click on a check box cell (a column whose ColumnEdit is a RepositoryItemCheckEdit) goes to
        /// the column's check editor in place: the click toggles it, then the item's MouseUp is raised
        /// with that editor as sender (the value the tree shows comes from the data, as before).
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            TreeListHitInfo hi = CalcHitInfo(e.Location);
            RepositoryItemCheckEdit item = hi.Column == null ? null : hi.Column.ColumnEdit as RepositoryItemCheckEdit;
            if (e.Button != MouseButtons.Left || hi.HitInfoType != HitInfoType.Cell || item == null || item.ReadOnly) return;
            using (DevExpress.XtraEditors.CheckEdit editor = (DevExpress.XtraEditors.CheckEdit)item.CreateEditor())
            {
                editor.SetBounds(e.X, e.Y, 1, 1);
                Controls.Add(editor);
                object v = GetNodeValue(hi.Node, hi.Column);
                editor.Checked = !(v is bool && (bool)v);
                item.RaiseMouseUp(editor, new MouseEventArgs(e.Button, e.Clicks, 0, 0, e.Delta));
                Controls.Remove(editor);
            }
            Invalidate();
        }
        protected override bool IsInputKey(Keys keyData) { Keys k = keyData & Keys.KeyCode; return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || base.IsInputKey(keyData); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            TreeListNode n = focusedNode;
            switch (e.KeyCode)
            {
                case Keys.Down: MoveNext(); break;
                case Keys.Up: MovePrev(); break;
                case Keys.Right: case Keys.Add: if (n != null && n.HasChildren) n.Expanded = true; break;
                case Keys.Left: case Keys.Subtract: if (n != null && n.Expanded) n.Expanded = false; else if (n != null && n.ParentNode != null) FocusedNode = n.ParentNode; break;
                case Keys.Home: MoveFirst(); break;
            }
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Invalidate(); }
        protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); Invalidate(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        internal void SetTreeInternal(TreeList t) { tree = t; Nodes.SetTree(t); }
        internal void SetExpandedRaw(bool v) { expanded = v; }
        internal bool HasAsParentOrSelf(TreeListNode n) { return this == n || HasAsParent(n); }
    }
    public partial class TreeListNodes
    {
        internal void SetTree(TreeList t) { TreeList = t; }
        internal void ClearInternal() { list.Clear(); }
        internal void AddRef(TreeListNode n) { list.Add(n); }
    }
}
