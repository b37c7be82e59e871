// Stand-in for EWSoftware.PDI (vCard and vCalendar objects, parsers, properties), as the project
// calls it. This file: the content lines "NAME;PARAM=x;FLAG:value" both formats are made of,
// with line unfolding, escapes and QUOTED-PRINTABLE values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace EWSoftware.PDI
{
    internal class ContentLine
    {
        public string Name;
        public List<string> Parameters = new List<string>();
        public string Value = "";

        public bool Has(string parameter)
        {
            foreach (string p in Parameters)
            {
                string s = p.ToUpperInvariant();
                if (s == parameter || s == "TYPE=" + parameter || s.StartsWith("TYPE=") && Array.IndexOf(s.Substring(5).Split(','), parameter) >= 0)
                    return true;
            }
            return false;
        }

        public static List<ContentLine> Read(string text)
        {
            List<ContentLine> result = new List<ContentLine>();
            List<string> lines = new List<string>();
            foreach (string raw in (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                if (raw.Length > 0 && (raw[0] == ' ' || raw[0] == '\t') && lines.Count > 0)
                    lines[lines.Count - 1] += raw.Substring(1);
                else if (lines.Count > 0 && lines[lines.Count - 1].EndsWith("=") && IsQuotedPrintable(lines[lines.Count - 1]))
                    lines[lines.Count - 1] = lines[lines.Count - 1].Substring(0, lines[lines.Count - 1].Length - 1) + raw;
                else
                    lines.Add(raw);
            }
            foreach (string line in lines)
            {
                int colon = IndexOfUnquoted(line, ':');
                if (colon <= 0)
                    continue;
                ContentLine cl = new ContentLine();
                string[] head = line.Substring(0, colon).Split(';');
                cl.Name = head[0].Trim().ToUpperInvariant();
                int dot = cl.Name.IndexOf('.');
                if (dot >= 0)
                    cl.Name = cl.Name.Substring(dot + 1);
                for (int i = 1; i < head.Length; i++)
                    cl.Parameters.Add(head[i].Trim());
                string value = line.Substring(colon + 1);
                if (cl.Has("QUOTED-PRINTABLE") || cl.Has("ENCODING=QUOTED-PRINTABLE"))
                    value = DecodeQuotedPrintable(value, Charset(cl));
                cl.Value = value;
                result.Add(cl);
            }
            return result;
        }

        static bool IsQuotedPrintable(string line)
        {
            int colon = IndexOfUnquoted(line, ':');
            return colon > 0 && line.Substring(0, colon).ToUpperInvariant().Contains("QUOTED-PRINTABLE");
        }

        static int IndexOfUnquoted(string s, char c)
        {
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '"') quoted = !quoted;
                else if (s[i] == c && !quoted) return i;
            }
            return -1;
        }

        static Encoding Charset(ContentLine cl)
        {
            foreach (string p in cl.Parameters)
                if (p.ToUpperInvariant().StartsWith("CHARSET="))
                    try { return Encoding.GetEncoding(p.Substring(8).Trim('"')); } catch (ArgumentException) { }
            return Encoding.UTF8;
        }

        static string DecodeQuotedPrintable(string value, Encoding encoding)
        {
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '=' && i + 2 < value.Length + 0 && i + 2 <= value.Length - 1 &&
                    Uri.IsHexDigit(value[i + 1]) && Uri.IsHexDigit(value[i + 2]))
                {
                    bytes.Add(byte.Parse(value.Substring(i + 1, 2), NumberStyles.HexNumber));
                    i += 2;
                }
                else
                    bytes.AddRange(encoding.GetBytes(value[i].ToString()));
            }
            return encoding.GetString(bytes.ToArray());
        }

        public static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        public static string Unescape(string value)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < (value ?? "").Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    char n = value[++i];
                    sb.Append(n == 'n' || n == 'N' ? '\n' : n);
                }
                else
                    sb.Append(value[i]);
            }
            return sb.ToString().Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// Splits a structured value at unescaped separators and unescapes the parts.
        /// </summary>
        public static string[] Split(string value, char separator, int count)
        {
            List<string> parts = new List<string>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length) { sb.Append(value[i]).Append(value[++i]); }
                else if (value[i] == separator) { parts.Add(Unescape(sb.ToString())); sb.Length = 0; }
                else sb.Append(value[i]);
            }
            parts.Add(Unescape(sb.ToString()));
            while (parts.Count < count) parts.Add("");
            return parts.ToArray();
        }

        public static void Write(StringBuilder sb, string name, string value)
        {
            sb.Append(name).Append(':').Append(value).Append("\r\n");
        }

        public static string FormatDate(DateTime d)
        {
            return d.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
        }

        public static DateTime ParseDate(string s)
        {
            s = (s ?? "").Trim();
            if (s.Length == 0)
                return DateTime.MinValue;
            bool utc = s.EndsWith("Z");
            s = s.TrimEnd('Z').Replace("-", "").Replace(":", "");
            string[] formats = { "yyyyMMdd'T'HHmmss", "yyyyMMdd'T'HHmm", "yyyyMMdd" };
            DateTime d;
            if (!DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return DateTime.MinValue;
            return utc ? DateTime.SpecifyKind(d, DateTimeKind.Utc).ToLocalTime() : d;
        }
    }
}
