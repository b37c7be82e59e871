// Stand-in for DevExpress.XtraReports.UI controls and bands (XRControl, XRLabel, XRLine, XRPageInfo,
// XRPictureBox, XRSubreport, XRTable, bindings, calculated fields, formatting rules, group fields):
// the objects a report's designer code builds; XtraReport (Report.cs) lays them out on pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Defines the report object model that designer code fills in: enums for field types, sort
    /// order, page breaks, anchoring and page info, along with controls, bands and keyed
    /// collections for bindings, calculated fields, formatting rules and group fields. Each control
    /// owns a Controls collection whose Add sets the child's Parent. BandCollection.Add sets each
    /// band's Parent to the report, so the Parent links form a tree. Font, Report and Band all walk
    /// up that tree: a control with no font of its own takes its parent's font, and falls back to
    /// DefaultFont at the root. Band sets its own font to null, so it always inherits. Position and
    /// size are kept as floats, and the integer views of them truncate.
    /// </summary>
    public enum FieldType { None, String, DateTime, TimeSpan, Byte, Int16, Int32, Float, Double, Decimal, Boolean, Guid }
    public enum XRColumnSortOrder { None, Ascending, Descending }
    public enum MultiColumnMode { None, UseColumnCount, UseColumnWidth }
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
    [Flags] public enum VerticalAnchorStyles { None = 0, Top = 1, Bottom = 2, Both = 3 }
    [Flags] public enum HorizontalAnchorStyles { None = 0, Left = 1, Right = 2, Both = 3 }
    public enum PageInfo { None, Number, NumberOfTotal, RomNumber, DateTime, UserName }
    public enum ImageSizeMode { Normal, StretchImage, AutoSize, ZoomImage, CenterImage, Squeeze }
    public enum LineDirection { Horizontal, Vertical, Slant, BackSlant }
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    public partial class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public partial class DataSourceRowEventArgs : EventArgs
    {
        public DataSourceRowEventArgs(int currentRow, int rowCount) { CurrentRow = currentRow; RowCount = rowCount; }
        public int CurrentRow { get; private set; }
        public int RowCount { get; private set; }
    }
    public delegate void DataSourceRowEventHandler(object sender, DataSourceRowEventArgs e);

    /// <summary>Binds a property (Text, …) of a control to a field of the report's current row.</summary>
    public partial class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, "") { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString) { PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString; }
        public string PropertyName { get; private set; }
        public object DataSource { get; private set; }
        public string DataMember { get; private set; }
        public string FormatString { get; set; }
    }
    public partial class XRBindingCollection : CollectionBase
    {
        public XRBinding this[int i] { get { return (XRBinding)List[i]; } }
        public XRBinding this[string propertyName] { get { foreach (XRBinding b in List) if (b.PropertyName == propertyName) return b; return null; } }
        public int Add(XRBinding b) { return List.Add(b); }
        public void AddRange(XRBinding[] bs) { foreach (XRBinding b in bs) List.Add(b); }
    }

    public partial class CalculatedField : Component
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Expression { get; set; }
        public FieldType FieldType { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }
    public partial class CalculatedFieldCollection : CollectionBase
    {
        public CalculatedField this[int i] { get { return (CalculatedField)List[i]; } }
        public CalculatedField this[string name] { get { foreach (CalculatedField f in List) if (f.Name == name) return f; return null; } }
        public int Add(CalculatedField f) { return List.Add(f); }
        public void AddRange(CalculatedField[] fs) { foreach (CalculatedField f in fs) List.Add(f); }
    }

    public partial class Formatting { public bool? Visible { get; set; } public Color ForeColor { get; set; } public Color BackColor { get; set; } public Font Font { get; set; } }
    /// <summary>Changes a control's look where its condition holds for the current row.</summary>
    public partial class FormattingRule : Component
    {
        public string Name { get; set; }
        public string Condition { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public Formatting Formatting { get; } = new Formatting();
    }
    public partial class FormattingRuleCollection : CollectionBase
    {
        public FormattingRule this[int i] { get { return (FormattingRule)List[i]; } }
        public int Add(FormattingRule r) { return List.Add(r); }
        public void AddRange(FormattingRule[] rs) { foreach (FormattingRule r in rs) List.Add(r); }
    }

    public partial class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
    }
    public partial class GroupFieldCollection : CollectionBase
    {
        public GroupField this[int i] { get { return (GroupField)List[i]; } }
        public int Add(GroupField f) { return List.Add(f); }
        public void AddRange(GroupField[] fs) { foreach (GroupField f in fs) List.Add(f); }
    }

    public partial class MultiColumn { public int ColumnCount { get; set; } public float ColumnSpacing { get; set; } public float ColumnWidth { get; set; } public MultiColumnMode Mode { get; set; } }

    public partial class XRControlCollection : CollectionBase
    {
        readonly XRControl owner;
        public XRControlCollection(XRControl owner) { this.owner = owner; }
        public XRControl this[int i] { get { return (XRControl)List[i]; } }
        public XRControl this[string name] { get { foreach (XRControl c in List) if (c.Name == name) return c; return null; } }
        public int Add(XRControl c) { c.Parent = owner; return List.Add(c); }
        public void AddRange(XRControl[] cs) { foreach (XRControl c in cs) Add(c); }
        public void Remove(XRControl c) { List.Remove(c); }
        public bool Contains(XRControl c) { return List.Contains(c); }
    }

    /// <summary>A report element placed in its band (units: hundredths of an inch).</summary>
    public partial class XRControl : Component
    {
        Font font;
        public XRControl() { Controls = new XRControlCollection(this); DataBindings = new XRBindingCollection(); StylePriority = new StylePriority(); FormattingRules = new FormattingRuleCollection(); Text = ""; Visible = true; ForeColor = Color.Empty; BackColor = Color.Empty; BorderColor = Color.Black; Size = new Size(100, 23); }
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public XRControl Parent { get; internal set; }
        public XRControlCollection Controls { get; private set; }
        public XRBindingCollection DataBindings { get; private set; }
        public FormattingRuleCollection FormattingRules { get; private set; }
        public StylePriority StylePriority { get; private set; }
        public Font Font { get { return font ?? (Parent != null ? Parent.Font : DefaultFont); } set { font = value; } }
        internal static readonly Font DefaultFont = new Font("Times New Roman", 9.75f);
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool KeepTogether { get; set; }
        public VerticalAnchorStyles AnchorVertical { get; set; }
        public HorizontalAnchorStyles AnchorHorizontal { get; set; }
        public string NavigateUrl { get; set; }
        public string StyleName { get; set; }
        public Point Location { get { return new Point((int)LocationFloat.X, (int)LocationFloat.Y); } set { LocationFloat = new PointFloat(value.X, value.Y); } }
        public Size Size { get { return new Size((int)SizeF.Width, (int)SizeF.Height); } set { SizeF = new SizeF(value.Width, value.Height); } }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public int Left { get { return Location.X; } set { LocationFloat = new PointFloat(value, LocationFloat.Y); } }
        public int Top { get { return Location.Y; } set { LocationFloat = new PointFloat(LocationFloat.X, value); } }
        public virtual int Width { get { return Size.Width; } set { SizeF = new SizeF(value, SizeF.Height); } }
        public virtual int Height { get { return Size.Height; } set { SizeF = new SizeF(SizeF.Width, value); } }
        public float WidthF { get { return SizeF.Width; } set { SizeF = new SizeF(value, SizeF.Height); } }
        public float HeightF { get { return SizeF.Height; } set { SizeF = new SizeF(SizeF.Width, value); } }
        public RectangleF BoundsF { get { return new RectangleF(LocationFloat.X, LocationFloat.Y, SizeF.Width, SizeF.Height); } }
        public XtraReport Report { get { XRControl c = this; while (c != null && !(c is XtraReport)) c = c.Parent; return (XtraReport)c; } }
        public Band Band { get { XRControl c = this; while (c != null && !(c is Band)) c = c.Parent; return (Band)c; } }
        public event PrintEventHandler BeforePrint, AfterPrint;
        internal bool RaiseBeforePrint() { PrintEventArgs e = new PrintEventArgs(); if (BeforePrint != null) BeforePrint(this, e); return !e.Cancel; }
        internal void RaiseAfterPrint() { if (AfterPrint != null) AfterPrint(this, new PrintEventArgs()); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class XRLabel : XRControl { public XRLabel() { Padding = new PaddingInfo(2, 2, 0, 0, 100f); } public XRSummary Summary { get; set; } public bool AutoWidth { get; set; } }
    public partial class XRSummary { public string FormatString { get; set; } }
    public partial class XRLine : XRControl { public int LineWidth { get; set; } = 1; public LineDirection LineDirection { get; set; } public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; } }
    public partial class XRPageInfo : XRControl { public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal; public string Format { get; set; } public int StartPageNumber { get; set; } = 1; }
    public partial class XRPictureBox : XRControl { public Image Image { get; set; } public string ImageUrl { get; set; } public ImageSizeMode Sizing { get; set; } }
    public partial class XRPanel : XRControl { }
    /// <summary>Prints another report (its DataSource as set for the current row) inside a band.</summary>
    public partial class XRSubreport : XRControl { public XtraReport ReportSource { get; set; } }
    public partial class XRTable : XRControl { public XRTableRowCollection Rows { get; } = new XRTableRowCollection(); }
    public partial class XRTableRow : XRControl { public XRTableCellCollection Cells { get; } = new XRTableCellCollection(); public float Weight { get; set; } = 1; }
    public partial class XRTableCell : XRLabel { public float Weight { get; set; } = 1; }
    public partial class XRTableRowCollection : CollectionBase { public XRTableRow this[int i] { get { return (XRTableRow)List[i]; } } public void AddRange(XRTableRow[] rs) { foreach (XRTableRow r in rs) List.Add(r); } public int Add(XRTableRow r) { return List.Add(r); } }
    public partial class XRTableCellCollection : CollectionBase { public XRTableCell this[int i] { get { return (XRTableCell)List[i]; } } public void AddRange(XRTableCell[] cs) { foreach (XRTableCell c in cs) List.Add(c); } public int Add(XRTableCell c) { return List.Add(c); } }

    /// <summary>A horizontal strip of a report printed once per page, group or row.</summary>
    public partial class Band : XRControl
    {
        public Band() { Height = 100; Font = null; }
        public override int Height { get { return base.Height; } set { base.Height = value; } }
        public bool KeepTogetherWithDetailReports { get; set; }
        public PageBreak PageBreak { get; set; }
        public MultiColumn MultiColumn { get; } = new MultiColumn();
        public int Level { get; set; }
    }
    public partial class DetailBand : Band { }
    public partial class PageHeaderBand : Band { }
    public partial class PageFooterBand : Band { }
    public partial class ReportHeaderBand : Band { }
    public partial class ReportFooterBand : Band { }
    public partial class TopMarginBand : Band { }
    public partial class BottomMarginBand : Band { }
    public partial class GroupHeaderBand : Band { public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection(); public bool RepeatEveryPage { get; set; } }
    public partial class GroupFooterBand : Band { }
    public partial class DetailReportBand : Band { public object DataSource { get; set; } public string DataMember { get; set; } }

    public partial class BandCollection : CollectionBase
    {
        readonly XtraReport report;
        public BandCollection(XtraReport report) { this.report = report; }
        public Band this[int i] { get { return (Band)List[i]; } }
        public int Add(Band b) { b.Parent = report; return List.Add(b); }
        public void AddRange(Band[] bs) { foreach (Band b in bs) Add(b); }
        public T Find<T>() where T : Band { foreach (Band b in List) if (b is T) return (T)b; return null; }
    }
}
