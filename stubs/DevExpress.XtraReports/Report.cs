// Stand-in for DevExpress.XtraReports.UI.XtraReport: lays out the report's bands over its data rows
// (group headers by group field, detail rows in columns, page header/footer, subreports, bindings,
// calculated fields, BeforePrint handlers) on pages in hundredths of an inch, shows the pages in a
// preview window, prints them, and exports them as PDF, HTML, RTF, XLS (SpreadsheetML) and text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>One thing printed on a page: text (with its box), a line or an image.</summary>
    public partial class RenderItem
    {
        public RectangleF Bounds;
        public string Text;
        public Font Font;
        public Color ForeColor = Color.Black, BackColor = Color.Empty, BorderColor = Color.Black;
        public BorderSide Borders;
        public TextAlignment Alignment;
        public bool WordWrap = true;
        public Image Image;
        public bool IsLine;
        public int LineWidth = 1;
        public PaddingInfo Padding;
        public XRPageInfo PageInfo;
    }
    public partial class RenderPage { public List<RenderItem> Items = new List<RenderItem>(); }

    [DesignerCategory("Component")]
    public partial class XtraReport : Band, ISupportInitialize
    {
        object dataSource;
        IList rows;
        List<RenderPage> pages;
        static readonly Graphics measure = CreateMeasureGraphics();

        public XtraReport()
        {
            Bands = new BandCollection(this);
            CalculatedFields = new CalculatedFieldCollection();
            FormattingRuleSheet = new FormattingRuleCollection();
            Parameters = new DevExpress.XtraReports.Parameters.ParameterCollection();
            PrintingSystem = new PrintingSystem();
            Margins = new Margins(100, 100, 100, 100);
            PageWidth = 850; PageHeight = 1100;
            PageColor = Color.White;
            CurrentRowIndex = -1;
        }

        public BandCollection Bands { get; private set; }
        public CalculatedFieldCollection CalculatedFields { get; private set; }
        public FormattingRuleCollection FormattingRuleSheet { get; private set; }
        public DevExpress.XtraReports.Parameters.ParameterCollection Parameters { get; private set; }
        public PrintingSystem PrintingSystem { get; private set; }
        public ExportOptions ExportOptions { get { return PrintingSystem.ExportOptions; } }
        public object DataSource { get { return dataSource; } set { dataSource = value; pages = null; } }
        public string DataMember { get; set; }
        public string DataAdapter { get; set; }
        public Margins Margins { get; set; }
        public int PageWidth { get; set; }
        public int PageHeight { get; set; }
        public Color PageColor { get; set; }
        public PaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
        public ReportUnit ReportUnit { get; set; }
        public string Version { get; set; }
        public string DisplayName { get; set; }
        public bool RequestParameters { get; set; }
        public string FilterString { get; set; }
        /// <summary>The designer's grid-drawing switch (design view only).</summary>
        public bool DrawGrid { get; set; }
        public event DataSourceRowEventHandler DataSourceRowChanged;
        public void BeginInit() { }
        public void EndInit() { }

        // ---- current row ----
        public int CurrentRowIndex { get; private set; }
        public int RowCount { get { return rows == null ? 0 : rows.Count; } }
        public object GetCurrentRow() { return rows != null && CurrentRowIndex >= 0 && CurrentRowIndex < rows.Count ? rows[CurrentRowIndex] : null; }
        public object GetCurrentColumnValue(string fieldName) { return GetFieldValue(GetCurrentRow(), fieldName); }
        public T GetCurrentColumnValue<T>(string fieldName) { object v = GetCurrentColumnValue(fieldName); return v is T ? (T)v : default(T); }

        internal object GetFieldValue(object row, string member)
        {
            if (string.IsNullOrEmpty(member)) return row;
            CalculatedField cf = CalculatedFields[member];
            if (cf != null) return new ReportExpression(cf.Expression ?? "").Evaluate(f => GetFieldValue(row, f));
            if (row == null) return null;
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(row);
            PropertyDescriptor p = props.Find(member, true);
            if (p == null && member.Contains("."))
            {
                // a path such as "Date.LocalTime": the member's own member; else a list's prefix before the field
                PropertyDescriptor head = props.Find(member.Substring(0, member.IndexOf('.')), true);
                if (head != null) { object v; try { v = head.GetValue(row); } catch (Exception) { return null; } return GetFieldValue(v, member.Substring(member.IndexOf('.') + 1)); }
                string last = member.Substring(member.LastIndexOf('.') + 1); p = props.Find(last, true); if (p == null) { cf = CalculatedFields[last]; if (cf != null) return GetFieldValue(row, last); }
            }
            try { return p == null ? null : p.GetValue(row); } catch (Exception) { return null; }
        }

        static IList ToList(object ds, string member)
        {
            if (ds == null) return null;
            DataSet set = ds as DataSet;
            if (set != null) return set.Tables.Count == 0 ? (IList)new ArrayList() : (string.IsNullOrEmpty(member) || !set.Tables.Contains(member) ? set.Tables[0] : set.Tables[member]).DefaultView;
            BindingSource bs = ds as BindingSource;
            if (bs != null) return bs.DataSource is Type ? new ArrayList() : ToList(bs.DataSource, bs.DataMember);
            if (ds is Type) return new ArrayList();
            IListSource src = ds as IListSource;
            if (src != null) return src.GetList();
            IList l = ds as IList;
            if (l != null) return l;
            IEnumerable e = ds as IEnumerable;
            if (e != null) { ArrayList a = new ArrayList(); foreach (object o in e) a.Add(o); return a; }
            return new ArrayList { ds };
        }

        // ---- layout ----
        static Graphics CreateMeasureGraphics()
        {
            Graphics g = Graphics.FromImage(new Bitmap(1, 1));
            g.PageUnit = GraphicsUnit.Pixel;
            return g;
        }

        class Layout
        {
            public List<RenderPage> Pages = new List<RenderPage>();
            public RenderPage Page;
            public float Y, Top, Bottom, Width;
            public bool Paged;
        }

        /// <summary>Builds the pages (data rows, bands, subreports) anew.</summary>
        public void CreateDocument()
        {
            Layout l = new Layout { Paged = true };
            float footer = HeightOf<PageFooterBand>();
            l.Width = Math.Max(50, PageWidth - Margins.Left - Margins.Right);
            l.Bottom = Math.Max(100, PageHeight - Margins.Top - Margins.Bottom - footer);
            if (!RaiseBeforePrint()) { pages = new List<RenderPage> { new RenderPage() }; return; }
            NewPage(l);
            RenderBody(l);
            foreach (RenderPage p in l.Pages)
            {
                PageFooterBand pf = Bands.Find<PageFooterBand>();
                if (pf == null) continue;
                Layout fl = new Layout { Page = p, Y = l.Bottom, Width = l.Width, Bottom = float.MaxValue };
                EmitBand(fl, pf, 0, l.Width);
            }
            pages = l.Pages;
        }

        float HeightOf<T>() where T : Band { T b = Bands.Find<T>(); return b == null || !b.Visible ? 0 : b.HeightF; }

        void NewPage(Layout l)
        {
            l.Page = new RenderPage();
            l.Pages.Add(l.Page);
            l.Y = 0;
            PageHeaderBand ph = Bands.Find<PageHeaderBand>();
            if (ph != null && ph.Visible) l.Y = EmitBand(l, ph, 0, l.Width);
            l.Top = l.Y; // the page's first band starts below its header
        }

        /// <summary>Report header, group headers, detail rows (in columns), report footer.</summary>
        void RenderBody(Layout l)
        {
            rows = ToList(dataSource, DataMember) ?? new ArrayList { null };
            List<GroupHeaderBand> groups = new List<GroupHeaderBand>();
            foreach (Band b in Bands) if (b is GroupHeaderBand && b.Visible) groups.Add((GroupHeaderBand)b);
            groups.Sort((a, b) => b.Level.CompareTo(a.Level));
            List<int> order = new List<int>();
            for (int i = 0; i < rows.Count; i++) order.Add(i);
            List<GroupField> keys = new List<GroupField>();
            foreach (GroupHeaderBand g in groups) foreach (GroupField f in g.GroupFields) keys.Add(f);
            if (keys.Count > 0)
            {
                IList rs = rows;
                order.Sort((a, b) =>
                {
                    foreach (GroupField f in keys)
                    {
                        int r = DevExpress.XtraGrid.Views.Base.ColumnView.CompareValues(GetFieldValue(rs[a], f.FieldName), GetFieldValue(rs[b], f.FieldName));
                        if (r != 0) return f.SortOrder == XRColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                });
            }
            ReportHeaderBand rh = Bands.Find<ReportHeaderBand>();
            if (rh != null && rh.Visible) Place(l, rh);
            DetailBand detail = Bands.Find<DetailBand>();
            GroupFooterBand gf = Bands.Find<GroupFooterBand>();
            string[] last = null;
            int column = 0;
            float rowTop = 0, rowHeight = 0;
            for (int n = 0; n < order.Count; n++)
            {
                CurrentRowIndex = order[n];
                if (DataSourceRowChanged != null) DataSourceRowChanged(this, new DataSourceRowEventArgs(CurrentRowIndex, rows.Count));
                object row = rows[CurrentRowIndex];
                string[] values = new string[groups.Count];
                for (int g = 0; g < groups.Count; g++)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (GroupField f in groups[g].GroupFields) sb.Append(Convert.ToString(GetFieldValue(row, f.FieldName), CultureInfo.InvariantCulture)).Append('\u0001');
                    values[g] = sb.ToString();
                }
                int changed = -1;
                for (int g = 0; g < groups.Count && changed < 0; g++) if (last == null || last[g] != values[g]) changed = g;
                if (changed >= 0)
                {
                    if (column > 0) { l.Y = rowTop + rowHeight; column = 0; }
                    if (last != null && gf != null && gf.Visible) Place(l, gf);
                    for (int g = changed; g < groups.Count; g++) Place(l, groups[g]);
                }
                last = values;
                if (detail == null || !detail.Visible) continue;
                int cols = detail.MultiColumn.Mode == MultiColumnMode.UseColumnCount && detail.MultiColumn.ColumnCount > 1 ? detail.MultiColumn.ColumnCount : 1;
                float colWidth = cols > 1 ? (l.Width - (cols - 1) * detail.MultiColumn.ColumnSpacing) / cols : l.Width;
                float h = MeasureBand(detail, colWidth);
                if (column == 0)
                {
                    if (l.Paged && l.Y + h > l.Bottom && l.Y > l.Top) NewPage(l);
                    rowTop = l.Y; rowHeight = 0;
                }
                Layout cl = new Layout { Page = l.Page, Y = rowTop, Width = colWidth, Bottom = float.MaxValue };
                float used = EmitBand(cl, detail, column * (colWidth + detail.MultiColumn.ColumnSpacing), colWidth);
                rowHeight = Math.Max(rowHeight, used);
                column++;
                if (column >= cols) { column = 0; l.Y = rowTop + rowHeight; }
                if (detail.PageBreak == PageBreak.AfterBand && n < order.Count - 1 && l.Paged && column == 0) NewPage(l);
            }
            if (column > 0) l.Y = rowTop + rowHeight;
            if (last != null && gf != null && gf.Visible) Place(l, gf);
            ReportFooterBand rf = Bands.Find<ReportFooterBand>();
            if (rf != null && rf.Visible) Place(l, rf);
        }

        void Place(Layout l, Band b)
        {
            float h = MeasureBand(b, l.Width);
            if (l.Paged && l.Y + h > l.Bottom && l.Y > l.Top) NewPage(l);
            l.Y += EmitBand(l, b, 0, l.Width);
        }

        float MeasureBand(Band b, float width)
        {
            Layout m = new Layout { Page = new RenderPage(), Width = width, Bottom = float.MaxValue };
            return EmitBand(m, b, 0, width, false);
        }

        float EmitBand(Layout l, Band band, float x, float width) { return EmitBand(l, band, x, width, true); }

        /// <summary>Prints a band's controls at (x, l.Y); returns the band's height after controls grew or shrank.</summary>
        float EmitBand(Layout l, Band band, float x, float width, bool raiseEvents)
        {
            List<XRControl> controls = new List<XRControl>();
            foreach (XRControl c in band.Controls) controls.Add(c);
            controls.Sort((a, b) => a.LocationFloat.Y.CompareTo(b.LocationFloat.Y));
            // each control printed so far: its designed bounds and the bottom it printed at (band-relative)
            List<KeyValuePair<RectangleF, float>> printed = new List<KeyValuePair<RectangleF, float>>();
            float bottom = 0, origBottom = 0;
            bool changedHeight = false;
            foreach (XRControl c in controls)
            {
                if (!c.Visible) continue;
                string saved = c.Text;
                ApplyBindings(c);
                if (raiseEvents && !c.RaiseBeforePrint()) { c.Text = saved; continue; }
                if (!raiseEvents && !c.RaiseBeforePrint()) { c.Text = saved; continue; }
                if (!c.Visible) { c.Text = saved; continue; }
                RectangleF r = c.BoundsF;
                // moved by as much as the lowest edge of what lies above it moved (a row of controls side by side once)
                float above = 0, printedAbove = 0;
                foreach (KeyValuePair<RectangleF, float> g in printed) if (g.Key.Bottom <= r.Top + 0.5f) { above = Math.Max(above, g.Key.Bottom); printedAbove = Math.Max(printedAbove, g.Value); }
                float shift = printedAbove - above;
                r.Offset(x, l.Y + shift);
                float h = r.Height;
                XRSubreport sub = c as XRSubreport;
                if (sub != null && sub.ReportSource != null)
                {
                    Layout sl = new Layout { Page = l.Page, Y = r.Top, Width = r.Width, Bottom = float.MaxValue };
                    h = sub.ReportSource.RenderInto(sl, r.Left, r.Width);
                }
                else if (c is XRLabel || c is XRPageInfo) h = EmitText(l.Page, c, r);
                else if (c is XRLine) l.Page.Items.Add(new RenderItem { Bounds = r, IsLine = true, ForeColor = c.ForeColor.IsEmpty ? Color.Black : c.ForeColor, LineWidth = ((XRLine)c).LineWidth, Text = ((XRLine)c).LineDirection == LineDirection.Vertical ? "|" : "-" });
                else if (c is XRPictureBox) { if (((XRPictureBox)c).Image != null) l.Page.Items.Add(new RenderItem { Bounds = r, Image = ((XRPictureBox)c).Image }); }
                else if (c is XRTable) h = EmitTable(l.Page, (XRTable)c, r);
                printed.Add(new KeyValuePair<RectangleF, float>(c.BoundsF, r.Top - l.Y + h));
                if (Math.Abs(h - r.Height) > 0.5f) changedHeight = true;
                bottom = Math.Max(bottom, r.Top - l.Y + h);
                origBottom = Math.Max(origBottom, c.BoundsF.Bottom);
                c.RaiseAfterPrint();
                if (c.DataBindings.Count > 0 || raiseEvents) c.Text = saved;
            }
            float height = band.HeightF;
            if (changedHeight) height = Math.Max(bottom, height - Math.Max(0, origBottom - bottom));
            return height;
        }

        void ApplyBindings(XRControl c)
        {
            foreach (XRBinding b in c.DataBindings)
            {
                object row = b.DataSource == null || ReferenceEquals(b.DataSource, dataSource) ? GetCurrentRow() : GetCurrentRow();
                object v = GetFieldValue(row, b.DataMember);
                string text = v == null || v is DBNull ? "" : string.IsNullOrEmpty(b.FormatString) ? Convert.ToString(v, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, b.FormatString, v);
                if (b.PropertyName == "Text") c.Text = text;
                else if (b.PropertyName == "Image" && c is XRPictureBox) ((XRPictureBox)c).Image = v as Image;
                else if (b.PropertyName == "Tag") c.Tag = v;
            }
        }

        float EmitText(RenderPage page, XRControl c, RectangleF r)
        {
            string text = c is XRPageInfo ? "" : c.Text ?? "";
            float h = r.Height;
            if (c.CanShrink && text.Length == 0 && !(c is XRPageInfo)) return 0;
            if (c.CanGrow && text.Length > 0 && (c.Multiline || c.WordWrap))
            {
                float inner = Math.Max(1, r.Width - c.Padding.Left - c.Padding.Right);
                SizeF s;
                using (Font f = WorldFont(c.Font)) s = measure.MeasureString(text, f, (int)inner);
                h = Math.Max(h, s.Height + c.Padding.Top + c.Padding.Bottom + 2);
            }
            page.Items.Add(new RenderItem
            {
                Bounds = new RectangleF(r.X, r.Y, r.Width, h), Text = text, Font = c.Font, ForeColor = c.ForeColor.IsEmpty ? Color.Black : c.ForeColor,
                BackColor = c.BackColor, BorderColor = c.BorderColor, Borders = c.Borders, Alignment = c.TextAlignment, WordWrap = c.WordWrap || c.Multiline,
                Padding = c.Padding, PageInfo = c as XRPageInfo
            });
            return h;
        }

        float EmitTable(RenderPage page, XRTable t, RectangleF r)
        {
            float y = r.Y;
            foreach (XRTableRow row in t.Rows)
            {
                float total = 0, x = r.X, rh = row.HeightF > 0 ? row.HeightF : 25;
                foreach (XRTableCell cell in row.Cells) total += cell.Weight;
                float maxH = rh;
                foreach (XRTableCell cell in row.Cells)
                {
                    ApplyBindings(cell);
                    cell.RaiseBeforePrint();
                    float w = r.Width * cell.Weight / Math.Max(0.001f, total);
                    maxH = Math.Max(maxH, EmitText(page, cell, new RectangleF(x, y, w, rh)));
                    x += w;
                }
                y += maxH;
            }
            return Math.Max(r.Height, y - r.Y);
        }

        /// <summary>Prints this report's rows (as a subreport) into another report's page; returns the height used.</summary>
        internal float RenderInto(object layout, float x, float width)
        {
            Layout l = (Layout)layout;
            float start = l.Y;
            Layout sub = new Layout { Page = l.Page, Y = l.Y, Width = width, Bottom = float.MaxValue, Paged = false };
            if (!RaiseBeforePrint()) return 0;
            // the subreport's controls are placed relative to the subreport's left edge
            RenderPage target = l.Page;
            RenderPage local = new RenderPage();
            sub.Page = local;
            RenderBody(sub);
            foreach (RenderItem i in local.Items) { i.Bounds.Offset(x, 0); target.Items.Add(i); }
            return sub.Y - start;
        }

        // ---- painting ----
        public int PageCount { get { EnsureDocument(); return pages.Count; } }
        void EnsureDocument() { if (pages == null) CreateDocument(); }
        internal List<RenderPage> Pages { get { EnsureDocument(); return pages; } }

        /// <summary>Draws page n (0-based) with Graphics in hundredths of an inch, the margins included.</summary>
        public void DrawPage(Graphics g, int n)
        {
            EnsureDocument();
            RenderPage p = pages[n];
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(Margins.Left, Margins.Top);
            foreach (RenderItem i in p.Items)
            {
                if (i.IsLine) { using (Pen pen = new Pen(i.ForeColor, Math.Max(1, i.LineWidth))) { float my = i.Bounds.Top + i.Bounds.Height / 2; if (i.Text == "|") g.DrawLine(pen, i.Bounds.Left + i.Bounds.Width / 2, i.Bounds.Top, i.Bounds.Left + i.Bounds.Width / 2, i.Bounds.Bottom); else g.DrawLine(pen, i.Bounds.Left, my, i.Bounds.Right, my); } continue; }
                if (i.Image != null) { DrawImage(g, i.Image, i.Bounds); continue; }
                if (!i.BackColor.IsEmpty && i.BackColor != Color.Transparent) using (Brush b = new SolidBrush(i.BackColor)) g.FillRectangle(b, i.Bounds);
                if (i.Borders != BorderSide.None) using (Pen pen = new Pen(i.BorderColor)) DrawBorders(g, pen, i.Bounds, i.Borders);
                string text = i.PageInfo != null ? PageInfoText(i.PageInfo, n) : i.Text;
                RectangleF tr = new RectangleF(i.Bounds.X + i.Padding.Left, i.Bounds.Y + i.Padding.Top, Math.Max(1, i.Bounds.Width - i.Padding.Left - i.Padding.Right), Math.Max(1, i.Bounds.Height - i.Padding.Top - i.Padding.Bottom));
                using (StringFormat sf = Format(i.Alignment, i.WordWrap))
                using (Brush b = new SolidBrush(i.ForeColor))
                using (Font f = WorldFont(i.Font))
                    g.DrawString(text ?? "", f, b, tr, sf);
            }
            g.Restore(state);
        }
        /// <summary>The font sized in world units (hundredths of an inch), so it scales with the page like everything else.</summary>
        static Font WorldFont(Font f) { f = f ?? XRControl.DefaultFont; return new Font(f.FontFamily, f.SizeInPoints * 100f / 72f, f.Style, GraphicsUnit.World); }
        static void DrawImage(Graphics g, Image img, RectangleF r)
        {
            float k = Math.Min(r.Width / img.Width, r.Height / img.Height);
            g.DrawImage(img, r.X, r.Y, img.Width * k, img.Height * k);
        }
        static void DrawBorders(Graphics g, Pen p, RectangleF r, BorderSide s)
        {
            if ((s & BorderSide.Left) != 0) g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom);
            if ((s & BorderSide.Top) != 0) g.DrawLine(p, r.Left, r.Top, r.Right, r.Top);
            if ((s & BorderSide.Right) != 0) g.DrawLine(p, r.Right, r.Top, r.Right, r.Bottom);
            if ((s & BorderSide.Bottom) != 0) g.DrawLine(p, r.Left, r.Bottom, r.Right, r.Bottom);
        }
        static StringFormat Format(TextAlignment a, bool wrap)
        {
            StringFormat sf = new StringFormat();
            string n = a.ToString();
            sf.Alignment = n.EndsWith("Center") ? StringAlignment.Center : n.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Near;
            sf.LineAlignment = n.StartsWith("Middle") ? StringAlignment.Center : n.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Near;
            if (!wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.EllipsisWord;
            return sf;
        }
        string PageInfoText(XRPageInfo pi, int n)
        {
            string number = (n + pi.StartPageNumber).ToString(CultureInfo.CurrentCulture), total = pages.Count.ToString(CultureInfo.CurrentCulture);
            switch (pi.PageInfo)
            {
                case PageInfo.Number: return string.IsNullOrEmpty(pi.Format) ? number : string.Format(pi.Format, number);
                case PageInfo.NumberOfTotal: return string.IsNullOrEmpty(pi.Format) ? number + " / " + total : string.Format(pi.Format, number, total);
                case PageInfo.DateTime: return string.IsNullOrEmpty(pi.Format) ? DateTime.Now.ToString(CultureInfo.CurrentCulture) : string.Format(pi.Format, DateTime.Now);
                case PageInfo.UserName: return Environment.UserName;
                default: return pi.Text;
            }
        }

        /// <summary>Page n as a bitmap at the given resolution.</summary>
        public Bitmap RenderPageImage(int n, float dpi)
        {
            EnsureDocument();
            Bitmap bmp = new Bitmap(Math.Max(1, (int)(PageWidth * dpi / 100)), Math.Max(1, (int)(PageHeight * dpi / 100)));
            bmp.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(PageColor.IsEmpty ? Color.White : PageColor);
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(dpi / 100f, dpi / 100f);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                DrawPage(g, n);
            }
            return bmp;
        }

        // ---- preview and printing ----
        public void ShowPreview() { CreateDocument(); new ReportPreviewForm(this).Show(); }
        public void ShowPreviewDialog() { CreateDocument(); using (ReportPreviewForm f = new ReportPreviewForm(this)) f.ShowDialog(); }
        public void ShowRibbonPreview() { ShowPreview(); }
        public void ShowRibbonPreviewDialog() { ShowPreviewDialog(); }
        public bool ShowPageSetupDialog()
        {
            using (PageSetupDialog d = new PageSetupDialog())
            {
                PageSettings ps = new PageSettings();
                ps.Margins = new Margins(Margins.Left, Margins.Right, Margins.Top, Margins.Bottom);
                ps.Landscape = Landscape;
                d.PageSettings = ps;
                try { if (d.ShowDialog() != DialogResult.OK) return false; }
                catch (Exception) { return false; }
                Margins = d.PageSettings.Margins;
                Landscape = d.PageSettings.Landscape;
                pages = null;
                return true;
            }
        }
        public PrintDocument CreatePrintDocument()
        {
            EnsureDocument();
            PrintDocument doc = new PrintDocument();
            int next = 0;
            doc.BeginPrint += (s, e) => next = 0;
            doc.PrintPage += (s, e) =>
            {
                e.Graphics.PageUnit = GraphicsUnit.Display;
                e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                DrawPage(e.Graphics, next++);
                e.HasMorePages = next < pages.Count;
            };
            return doc;
        }
        public void Print() { using (PrintDocument d = CreatePrintDocument()) d.Print(); }
        public void PrintDialog() { using (PrintDialog d = new PrintDialog()) using (PrintDocument doc = CreatePrintDocument()) { d.Document = doc; if (d.ShowDialog() == DialogResult.OK) doc.Print(); } }

        // ---- exports ----
        List<RenderItem> Ordered(RenderPage p) { List<RenderItem> l = new List<RenderItem>(p.Items); l.Sort((a, b) => Math.Abs(a.Bounds.Y - b.Bounds.Y) > 2 ? a.Bounds.Y.CompareTo(b.Bounds.Y) : a.Bounds.X.CompareTo(b.Bounds.X)); return l; }
        string ItemText(RenderItem i, int n) { return i.PageInfo != null ? PageInfoText(i.PageInfo, n) : i.Text; }

        public void ExportToPdf(string path)
        {
            EnsureDocument();
            List<string> contents = new List<string>();
            float ph = PageHeight * 0.72f;
            for (int n = 0; n < pages.Count; n++)
            {
                StringBuilder sb = new StringBuilder();
                foreach (RenderItem i in Ordered(pages[n]))
                {
                    float left = (Margins.Left + i.Bounds.X) * 0.72f, top = (Margins.Top + i.Bounds.Y) * 0.72f;
                    if (i.IsLine) { sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} m {2:0.##} {1:0.##} l S\n", left, ph - top - i.Bounds.Height * 0.36f, left + i.Bounds.Width * 0.72f); continue; }
                    string text = ItemText(i, n);
                    if (string.IsNullOrEmpty(text)) continue;
                    Font f = i.Font ?? XRControl.DefaultFont;
                    float size = f.SizeInPoints;
                    float width = Math.Max(10, (i.Bounds.Width - i.Padding.Left - i.Padding.Right) * 0.72f);
                    int perLine = Math.Max(1, (int)(width / (size * 0.5f)));
                    float y = ph - top - i.Padding.Top * 0.72f - size;
                    foreach (string line in Wrap(text, i.WordWrap ? perLine : int.MaxValue))
                    {
                        if (y < 0) break;
                        sb.Append("BT /").Append(f.Bold ? "F2 " : "F1 ").Append(size.ToString("0.##", CultureInfo.InvariantCulture)).Append(" Tf ")
                          .Append((left + i.Padding.Left * 0.72f).ToString("0.##", CultureInfo.InvariantCulture)).Append(' ').Append(y.ToString("0.##", CultureInfo.InvariantCulture))
                          .Append(" Td ").Append(DocumentExport.PdfString(line, width, size)).Append(" Tj ET\n");
                        y -= size * 1.2f;
                    }
                }
                contents.Add(sb.ToString());
            }
            DocumentExport.WritePdfPages(contents, PageWidth * 0.72f, ph, path);
        }
        public void ExportToPdf(Stream stream) { string tmp = Path.GetTempFileName(); ExportToPdf(tmp); byte[] b = File.ReadAllBytes(tmp); stream.Write(b, 0, b.Length); File.Delete(tmp); }

        static IEnumerable<string> Wrap(string text, int perLine)
        {
            foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                string rest = raw;
                while (rest.Length > perLine)
                {
                    int cut = rest.LastIndexOf(' ', perLine);
                    if (cut <= 0) cut = perLine;
                    yield return rest.Substring(0, cut);
                    rest = rest.Substring(cut).TrimStart();
                }
                yield return rest;
            }
        }

        public void ExportToHtml(string path)
        {
            EnsureDocument();
            StringBuilder sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>");
            sb.Append(WebUtility.HtmlEncode(ExportOptions.Html.Title ?? DisplayName ?? Name ?? "")).Append("</title></head><body style=\"background:#ccc\">\n");
            for (int n = 0; n < pages.Count; n++)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "<div style=\"position:relative;background:#fff;margin:8px auto;width:{0}px;height:{1}px\">\n", (int)(PageWidth * 0.96f), (int)(PageHeight * 0.96f));
                foreach (RenderItem i in Ordered(pages[n]))
                {
                    float x = (Margins.Left + i.Bounds.X) * 0.96f, y = (Margins.Top + i.Bounds.Y) * 0.96f;
                    if (i.IsLine) { sb.AppendFormat(CultureInfo.InvariantCulture, "<div style=\"position:absolute;left:{0:0}px;top:{1:0}px;width:{2:0}px;border-top:1px solid #000\"></div>\n", x, y + i.Bounds.Height * 0.48f, i.Bounds.Width * 0.96f); continue; }
                    if (i.Image != null) continue;
                    string text = ItemText(i, n);
                    if (string.IsNullOrEmpty(text)) continue;
                    Font f = i.Font ?? XRControl.DefaultFont;
                    sb.AppendFormat(CultureInfo.InvariantCulture, "<div style=\"position:absolute;left:{0:0}px;top:{1:0}px;width:{2:0}px;font-family:'{3}';font-size:{4:0.#}pt;{5}\">", x, y, i.Bounds.Width * 0.96f, f.Name, f.SizeInPoints, f.Bold ? "font-weight:bold" : "");
                    sb.Append(WebUtility.HtmlEncode(text).Replace("\r\n", "<br>").Replace("\n", "<br>")).Append("</div>\n");
                }
                sb.Append("</div>\n");
            }
            sb.Append("</body></html>\n");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        ExportTable ToTable()
        {
            EnsureDocument();
            ExportTable t = new ExportTable();
            t.Title = DisplayName ?? Name;
            for (int n = 0; n < pages.Count; n++)
            {
                List<string> line = null;
                float lineY = float.MinValue;
                foreach (RenderItem i in Ordered(pages[n]))
                {
                    string text = i.IsLine || i.Image != null ? null : ItemText(i, n);
                    if (string.IsNullOrEmpty(text)) continue;
                    if (line == null || Math.Abs(i.Bounds.Y - lineY) > 2) { line = new List<string>(); t.Rows.Add(line); lineY = i.Bounds.Y; }
                    line.Add(text);
                }
            }
            return t;
        }
        public void ExportToRtf(string path) { DocumentExport.WriteRtf(ToTable(), path); }
        public void ExportToXls(string path) { DocumentExport.WriteXls(ToTable(), path); }
        public void ExportToText(string path) { DocumentExport.WriteText(ToTable(), path); }
        public void ExportToImage(string path) { using (Bitmap b = RenderPageImage(0, 96)) b.Save(path, System.Drawing.Imaging.ImageFormat.Png); }
    }

    /// <summary>The preview window: the pages one under another, with print and export buttons.</summary>
    public partial class ReportPreviewForm : Form
    {
        public ReportPreviewForm(XtraReport report)
        {
            Text = string.IsNullOrEmpty(report.DisplayName) ? "Preview" : report.DisplayName;
            Size = new Size(900, 760);
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            for (int i = 0; i < report.PageCount; i++)
                panel.Controls.Add(new PictureBox { Image = report.RenderPageImage(i, 96), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(12), BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle });
            ToolStrip bar = new ToolStrip { Dock = DockStyle.Top };
            bar.Items.Add("Print…", null, (s, e) => { try { report.PrintDialog(); } catch (Exception ex) { MessageBox.Show(this, ex.Message); } });
            bar.Items.Add("Export PDF…", null, (s, e) => Export(report, "PDF|*.pdf", report.ExportToPdf));
            bar.Items.Add("Export HTML…", null, (s, e) => Export(report, "HTML|*.html", report.ExportToHtml));
            bar.Items.Add("Export RTF…", null, (s, e) => Export(report, "RTF|*.rtf", report.ExportToRtf));
            bar.Items.Add(new ToolStripLabel(report.PageCount + (report.PageCount == 1 ? " page" : " pages")));
            Controls.Add(panel);
            Controls.Add(bar);
        }
        void Export(XtraReport report, string filter, Action<string> export)
        {
            using (SaveFileDialog d = new SaveFileDialog { Filter = filter })
                if (d.ShowDialog(this) == DialogResult.OK) export(d.FileName);
        }
    }
}
