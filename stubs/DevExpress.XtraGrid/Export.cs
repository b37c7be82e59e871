// Part of the XtraGrid stand-in (namespace DevExpress.XtraPrinting): writes a table of text (the rows a
// view shows, or the lines a report renders) as plain but real PDF, RTF, HTML, XLS (SpreadsheetML)
// and text files. Used by the views' ExportTo* and by the reports' exports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace DevExpress.XtraPrinting
{
    /// <summary>A title, header cells and rows of text cells; GroupRows lists rows that are one spanning cell.</summary>
    public partial class ExportTable
    {
        public string Title { get; set; }
        public List<string> Header { get; } = new List<string>();
        public List<List<string>> Rows { get; } = new List<List<string>>();
        public HashSet<int> GroupRows { get; } = new HashSet<int>();
    }

    public static partial class DocumentExport
    {
        public static void WriteHtml(ExportTable t, string path)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(t.Title ?? "")).Append("</title></head><body>\n<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">\n");
            if (t.Header.Count > 0)
            {
                sb.Append("<tr>");
                foreach (string h in t.Header) sb.Append("<th>").Append(WebUtility.HtmlEncode(h)).Append("</th>");
                sb.Append("</tr>\n");
            }
            for (int i = 0; i < t.Rows.Count; i++)
            {
                sb.Append("<tr>");
                if (t.GroupRows.Contains(i)) sb.Append("<td colspan=\"").Append(Math.Max(1, t.Header.Count)).Append("\"><b>").Append(WebUtility.HtmlEncode(t.Rows[i][0])).Append("</b></td>");
                else foreach (string c in t.Rows[i]) sb.Append("<td>").Append(WebUtility.HtmlEncode(c).Replace("\n", "<br>")).Append("</td>");
                sb.Append("</tr>\n");
            }
            sb.Append("</table>\n</body></html>\n");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        public static void WriteText(ExportTable t, string path)
        {
            StringBuilder sb = new StringBuilder();
            if (t.Header.Count > 0) sb.AppendLine(string.Join("\t", t.Header.ToArray()));
            foreach (List<string> r in t.Rows) sb.AppendLine(string.Join("\t", r.ToArray()));
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        static string RtfText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s ?? "")
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch == '\n') sb.Append("\\line ");
                else if (ch == '\r') { }
                else if (ch > 127) sb.Append("\\u").Append((int)(short)ch).Append('?');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        public static void WriteRtf(ExportTable t, string path)
        {
            StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs18\n");
            int cols = Math.Max(1, t.Header.Count);
            int cellWidth = 9600 / cols;
            Action<List<string>, bool, bool> row = (cells, bold, span) =>
            {
                sb.Append("\\trowd\\trgaph60");
                int n = span ? 1 : cols;
                for (int i = 1; i <= n; i++) sb.Append("\\clbrdrt\\brdrs\\clbrdrb\\brdrs\\clbrdrl\\brdrs\\clbrdrr\\brdrs\\cellx").Append(span ? 9600 : cellWidth * i);
                sb.Append('\n');
                for (int i = 0; i < n; i++) sb.Append("\\pard\\intbl ").Append(bold ? "\\b " : "").Append(RtfText(i < cells.Count ? cells[i] : "")).Append(bold ? "\\b0" : "").Append("\\cell\n");
                sb.Append("\\row\n");
            };
            if (!string.IsNullOrEmpty(t.Title)) sb.Append("\\pard\\b ").Append(RtfText(t.Title)).Append("\\b0\\par\n");
            if (t.Header.Count > 0) row(t.Header, true, false);
            for (int i = 0; i < t.Rows.Count; i++) row(t.Rows[i], t.GroupRows.Contains(i), t.GroupRows.Contains(i));
            sb.Append("\\pard\\par}\n");
            File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
        }

        /// <summary>An Excel XML (SpreadsheetML 2003) workbook with one sheet.</summary>
        public static void WriteXls(ExportTable t, string path)
        {
            // This writes a SpreadsheetML 2003 XML text file, unlike the XLS export of DevExpress,
            // which writes a binary Excel workbook.
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            sb.Append("<Styles><Style ss:ID=\"h\"><Font ss:Bold=\"1\"/></Style></Styles>\n<Worksheet ss:Name=\"Sheet1\"><Table>\n");
            Action<List<string>, bool> row = (cells, bold) =>
            {
                sb.Append("<Row>");
                foreach (string c in cells)
                {
                    double d;
                    bool num = double.TryParse(c, NumberStyles.Float, CultureInfo.CurrentCulture, out d) && c.Trim().Length > 0;
                    sb.Append("<Cell").Append(bold ? " ss:StyleID=\"h\"" : "").Append("><Data ss:Type=\"").Append(num ? "Number" : "String").Append("\">")
                      .Append(num ? d.ToString(CultureInfo.InvariantCulture) : SecurityElementEscape(c)).Append("</Data></Cell>");
                }
                sb.Append("</Row>\n");
            };
            if (t.Header.Count > 0) row(t.Header, true);
            for (int i = 0; i < t.Rows.Count; i++) row(t.Rows[i], t.GroupRows.Contains(i));
            sb.Append("</Table></Worksheet>\n</Workbook>\n");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }
        static string SecurityElementEscape(string s) { return System.Security.SecurityElement.Escape(s ?? ""); }

        /// <summary>A PDF of text lines on A4 pages in Helvetica (WinAnsi); cells are laid out in columns.</summary>
        public static void WritePdf(ExportTable t, string path)
        {
            // Only the text is placed. Cells that are too long are cut short with an ellipsis, and
            // no borders, colors or cell appearances are drawn. DevExpress's PDF export, by
            // contrast, renders the grid as it prints, with its lines and appearances.
            List<PdfLine> lines = new List<PdfLine>();
            int cols = Math.Max(1, t.Header.Count);
            float colWidth = 523f / cols;
            if (!string.IsNullOrEmpty(t.Title)) lines.Add(new PdfLine(new[] { t.Title }, 523f, true, 12));
            if (t.Header.Count > 0) lines.Add(new PdfLine(t.Header.ToArray(), colWidth, true, 9));
            for (int i = 0; i < t.Rows.Count; i++)
                lines.Add(t.GroupRows.Contains(i) ? new PdfLine(new[] { t.Rows[i][0] }, 523f, true, 9) : new PdfLine(t.Rows[i].ToArray(), colWidth, false, 9));
            WritePdfLines(lines, path);
        }

        public class PdfLine
        {
            public PdfLine(string[] cells, float cellWidth, bool bold, float size) { Cells = cells; CellWidth = cellWidth; Bold = bold; Size = size; }
            public string[] Cells; public float CellWidth; public bool Bold; public float Size;
            public float X = 36;
        }

        public static string PdfString(string s, float maxWidth, float size)
        {
            StringBuilder sb = new StringBuilder("(");
            int maxChars = Math.Max(1, (int)(maxWidth / (size * 0.5f)));
            string text = (s ?? "").Replace("\r", "").Replace("\n", " ");
            if (text.Length > maxChars) text = text.Substring(0, Math.Max(1, maxChars - 1)) + "…";
            Encoding win = Encoding.GetEncoding(1252);
            foreach (byte b in win.GetBytes(text))
            {
                char ch = (char)b;
                if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\').Append(ch);
                else if (b < 32 || b > 126) sb.Append('\\').Append(Convert.ToString(b, 8).PadLeft(3, '0'));
                else sb.Append(ch);
            }
            return sb.Append(')').ToString();
        }

        public static void WritePdfLines(List<PdfLine> lines, string path)
        {
            List<string> pages = new List<string>();
            StringBuilder page = null;
            float y = 0;
            foreach (PdfLine l in lines)
            {
                float h = l.Size + 4;
                if (page == null || y - h < 36) { if (page != null) pages.Add(page.ToString()); page = new StringBuilder(); y = 806; }
                y -= h;
                for (int i = 0; i < l.Cells.Length; i++)
                    page.Append("BT /").Append(l.Bold ? "F2 " : "F1 ").Append(l.Size.ToString(CultureInfo.InvariantCulture)).Append(" Tf ")
                        .Append((l.X + i * l.CellWidth).ToString("0.##", CultureInfo.InvariantCulture)).Append(' ').Append(y.ToString("0.##", CultureInfo.InvariantCulture))
                        .Append(" Td ").Append(PdfString(l.Cells[i], l.CellWidth - 4, l.Size)).Append(" Tj ET\n");
            }
            if (page != null) pages.Add(page.ToString());
            WritePdfPages(pages, 595, 842, path);
        }

        /// <summary>Writes a PDF whose pages have the given content streams (Helvetica as /F1, Helvetica-Bold as /F2).</summary>
        public static void WritePdfPages(List<string> pages, float width, float height, string path)
        {
            if (pages.Count == 0) pages.Add("");
            List<string> objects = new List<string>();
            // 1 catalog, 2 pages, 3 font regular, 4 font bold, then page/content pairs
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++) kids.Append(5 + 2 * i).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            Encoding enc = Encoding.GetEncoding(28591);
            string box = "[0 0 " + width.ToString("0.##", CultureInfo.InvariantCulture) + " " + height.ToString("0.##", CultureInfo.InvariantCulture) + "]";
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox " + box + " /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents " + (6 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + enc.GetByteCount(pages[i]) + " >>\nstream\n" + pages[i] + "endstream");
            }
            using (FileStream fs = File.Create(path))
            {
                List<long> offsets = new List<long>();
                Action<string> write = s => { byte[] b = enc.GetBytes(s); fs.Write(b, 0, b.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++) { offsets.Add(fs.Position); write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n"); }
                long xref = fs.Position;
                StringBuilder sb = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
                sb.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                write(sb.ToString());
            }
        }
    }
}
