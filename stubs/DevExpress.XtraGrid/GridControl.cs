// Stand-in for DevExpress.XtraGrid.GridControl and the namespace's small types (style format
// conditions, view collection, embedded navigator): a UserControl that shows its MainView's display
// control (a DataGridView for GridView, a card panel for CardView/LayoutView) and hands the data
// source to it. Mouse and key events of the display are raised on the GridControl too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public partial class ViewFocusEventArgs : EventArgs
    {
        public ViewFocusEventArgs(BaseView view, BaseView previousView) { View = view; PreviousView = previousView; }
        public BaseView View { get; private set; }
        public BaseView PreviousView { get; private set; }
    }
    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);

    /// <summary>Gives the matching cells (or rows) of a column an appearance.</summary>
    public partial class StyleFormatCondition
    {
        public StyleFormatCondition() { Appearance = new AppearanceObject(); }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) : this() { Condition = condition; Column = column; Tag = tag; Value1 = value1; }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1, object value2, bool applyToRow) : this(condition, column, tag, value1) { Value2 = value2; ApplyToRow = applyToRow; }
        public AppearanceObject Appearance { get; private set; }
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public object Tag { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public string Expression { get; set; }

        public bool Matches(object value)
        {
            if (!Enabled) return false;
            int c1 = ColumnView.CompareValues(value, Convert(value, Value1));
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return c1 == 0;
                case FormatConditionEnum.NotEqual: return c1 != 0;
                case FormatConditionEnum.Greater: return c1 > 0;
                case FormatConditionEnum.GreaterOrEqual: return c1 >= 0;
                case FormatConditionEnum.Less: return c1 < 0;
                case FormatConditionEnum.LessOrEqual: return c1 <= 0;
                case FormatConditionEnum.Between: return c1 >= 0 && ColumnView.CompareValues(value, Convert(value, Value2)) <= 0;
                case FormatConditionEnum.NotBetween: return c1 < 0 || ColumnView.CompareValues(value, Convert(value, Value2)) > 0;
                // The None and Expression conditions never match in this stub, while DevExpress
                // evaluates the Expression criteria string for an Expression condition.
                default: return false;
            }
        }
        static object Convert(object like, object v)
        {
            if (like == null || v == null || like.GetType() == v.GetType()) return v;
            try { return System.Convert.ChangeType(v, like.GetType(), System.Globalization.CultureInfo.InvariantCulture); } catch (Exception) { return v; }
        }
    }

    public partial class StyleFormatConditionCollection : CollectionBase
    {
        readonly ColumnView view;
        public StyleFormatConditionCollection(ColumnView view) { this.view = view; }
        public StyleFormatCondition this[int index] { get { return (StyleFormatCondition)List[index]; } }
        public int Add(StyleFormatCondition c) { int i = List.Add(c); view.Invalidate(); return i; }
        public void AddRange(StyleFormatCondition[] conditions) { foreach (StyleFormatCondition c in conditions) List.Add(c); view.Invalidate(); }
    }

    public partial class ViewRepositoryCollection : CollectionBase
    {
        readonly GridControl grid;
        public ViewRepositoryCollection(GridControl grid) { this.grid = grid; }
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public int Add(BaseView view) { if (List.Contains(view)) return List.IndexOf(view); view.GridControl = grid; return List.Add(view); }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
        public void Remove(BaseView view) { List.Remove(view); }
        public bool Contains(BaseView view) { return List.Contains(view); }
    }

    /// <summary>The record navigator under a grid: kept for the designers' settings, not shown.</summary>
    public partial class ControlNavigator
    {
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public DevExpress.XtraEditors.NavigatorButtonsTextLocation TextLocation { get; set; }
        public ImeMode ImeMode { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public Image BackgroundImage { get; set; }
        public AnchorStyles Anchor { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTipEx { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.XtraEditors.Controls.BorderStyles ButtonStyle { get; set; }
    }

    public partial class GridLevelNode { public string RelationName { get; set; } public BaseView LevelTemplate { get; set; } }
    public partial class GridLevelTree { public GridLevelNode[] Nodes { get { return new GridLevelNode[0]; } } }

    /// <summary>A grid: shows its MainView over the DataSource.</summary>
    public partial class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;
        public const int AutoFilterRowHandle = -2147483646;
        public const int NewItemRowHandle = -2147483647;

        BaseView mainView, focusedView;
        object dataSource;
        string dataMember;
        int initCount, updateCount;
        Control display;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator();
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
            LevelTree = new GridLevelTree();
            BackColor = SystemColors.Window;
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public RepositoryItemCollection ExternalRepository { get; set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }
        public GridLevelTree LevelTree { get; private set; }
        /// <summary>
        /// This is only stored in this stub and no navigator is ever shown, unlike DevExpress,
        /// where setting it to true shows the record navigator under the grid.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public bool UseDisabledStatePainter { get; set; }
        /// <summary>
        /// This is only stored in this stub and the control's border does not change, unlike
        /// DevExpress, where it sets the grid's border style.
        /// </summary>
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public event EventHandler DataSourceChanged;
        public event ViewFocusEventHandler FocusedViewChanged;
        public event KeyEventHandler ProcessGridKey;

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null) { ViewCollection.Add(value); value.GridControl = this; }
                ShowDisplay();
                FocusedView = value;
                if (value != null && initCount == 0) value.OnDataSourceChanged();
            }
        }
        public BaseView DefaultView { get { return mainView; } }
        public BaseView FocusedView
        {
            get { return focusedView ?? mainView; }
            set { if (focusedView == value) return; BaseView prev = focusedView; focusedView = value; if (FocusedViewChanged != null) FocusedViewChanged(this, new ViewFocusEventArgs(value, prev)); }
        }
        public BaseView KeyboardFocusView { get { return FocusedView; } }

        [AttributeProvider(typeof(IListSource)), DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value)) { RefreshDataSource(); return; }
                dataSource = value;
                if (initCount == 0 && mainView != null) mainView.OnDataSourceChanged();
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            }
        }
        public string DataMember { get { return dataMember; } set { dataMember = value; if (mainView != null && initCount == 0) mainView.OnDataSourceChanged(); } }

        public void RefreshDataSource() { if (mainView != null) mainView.RefreshData(); }
        public void BeginUpdate() { updateCount++; if (mainView != null) mainView.BeginUpdate(); }
        public void EndUpdate() { if (updateCount > 0) { updateCount--; if (mainView != null) mainView.EndUpdate(); } }
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0 && mainView != null) mainView.OnDataSourceChanged(); }
        public void ForceInitialize() { if (mainView != null) mainView.RefreshData(); }
        /// <summary>
        /// This always gives the main view in this stub, whatever the point. DevExpress instead
        /// returns the view under the point, which can be a detail view, or null outside any view.
        /// </summary>
        public BaseView GetViewAt(Point p) { return mainView; }
        /// <summary>
        /// This is always true in this stub, unlike DevExpress, where it is true only when the
        /// printing library can be loaded.
        /// </summary>
        public bool IsPrintingAvailable { get { return true; } }
        public void ShowPrintPreview() { if (mainView != null) mainView.ShowPrintPreview(); }
        public void Print() { if (mainView != null) mainView.Print(); }
        public void ExportToPdf(string file) { if (mainView != null) mainView.ExportToPdf(file); }
        public void ExportToHtml(string file) { if (mainView != null) mainView.ExportToHtml(file); }
        public void ExportToRtf(string file) { if (mainView != null) mainView.ExportToRtf(file); }
        public void ExportToXls(string file) { if (mainView != null) mainView.ExportToXls(file); }
        public void ExportToText(string file) { if (mainView != null) mainView.ExportToText(file); }

        void ShowDisplay()
        {
            SuspendLayout();
            if (display != null) { Controls.Remove(display); display = null; }
            if (mainView != null)
            {
                display = mainView.DisplayControl ?? mainView.CreateDisplayControl();
                display.Dock = DockStyle.Fill;
                Controls.Add(display);
            }
            ResumeLayout();
        }

        /// <summary>Raises the GridControl's own mouse, key and drag events for what happens in its display.</summary>
        internal void HookDisplay(Control c)
        {
            c.Click += (s, e) => OnClick(e);
            c.DoubleClick += (s, e) => OnDoubleClick(e);
            c.MouseDown += (s, e) => OnMouseDown(e);
            c.MouseUp += (s, e) => OnMouseUp(e);
            c.MouseMove += (s, e) => OnMouseMove(e);
            c.MouseClick += (s, e) => OnMouseClick(e);
            c.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            c.MouseEnter += (s, e) => OnMouseEnter(e);
            c.MouseLeave += (s, e) => OnMouseLeave(e);
            c.KeyDown += (s, e) => { if (ProcessGridKey != null) ProcessGridKey(this, e); if (!e.Handled) OnKeyDown(e); };
            c.KeyUp += (s, e) => OnKeyUp(e);
            c.KeyPress += (s, e) => OnKeyPress(e);
            c.DragEnter += (s, e) => OnDragEnter(e);
            c.DragOver += (s, e) => OnDragOver(e);
            c.DragDrop += (s, e) => OnDragDrop(e);
            c.DragLeave += (s, e) => OnDragLeave(e);
            c.GiveFeedback += (s, e) => OnGiveFeedback(e);
            c.QueryContinueDrag += (s, e) => OnQueryContinueDrag(e);
        }

        public override bool AllowDrop { get { return base.AllowDrop; } set { base.AllowDrop = value; if (display != null) display.AllowDrop = value; } }
        internal void OnDisplayCreated(Control c) { c.AllowDrop = AllowDrop; }
    }
}

namespace DevExpress.XtraGrid.Editors
{
    /// <summary>The namespace of the grid's in-place editors; the grid here paints cells through the editors' registered painters.</summary>
    public static partial class GridEditors { }
}
