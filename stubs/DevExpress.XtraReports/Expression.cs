// Part of the XtraReports stand-in: evaluates the expressions of calculated fields and formatting
// rules: [Field], 'text', numbers, True/False/Null, + - * /, = <> < > <= >=, And/Or/Not and the functions
// Iif, IsNull, IsNullOrEmpty, Concat, Substring, Upper, Lower, Trim, Len, ToStr, StartsWith, Contains.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraReports.UI
{
    public partial class ReportExpression
    {
        readonly List<string> tokens = new List<string>();
        int pos;
        Func<string, object> field;

        public ReportExpression(string text)
        {
            foreach (Match m in Regex.Matches(text, @"\s*(\[[^\]]*\]|'(?:[^']|'')*'|<>|<=|>=|[=<>()+\-*/,]|[^\s=<>()+\-*/,\[']+)")) tokens.Add(m.Groups[1].Value);
        }

        public object Evaluate(Func<string, object> getField)
        {
            field = getField; pos = 0;
            if (tokens.Count == 0) return null;
            try { return Or(); } catch (Exception) { return null; }
        }

        bool Is(string t) { return pos < tokens.Count && string.Equals(tokens[pos], t, StringComparison.OrdinalIgnoreCase); }
        static bool True(object o) { return o is bool && (bool)o; }
        object Or() { object l = And(); while (Is("or")) { pos++; object r = And(); l = True(l) || True(r); } return l; }
        object And() { object l = Not(); while (Is("and")) { pos++; object r = Not(); l = True(l) && True(r); } return l; }
        object Not() { if (Is("not")) { pos++; return !True(Not()); } return Compare(); }
        object Compare()
        {
            object l = Sum();
            while (pos < tokens.Count && (Is("=") || Is("<>") || Is("<") || Is(">") || Is("<=") || Is(">=")))
            {
                string op = tokens[pos++];
                int c = DevExpress.XtraGrid.Views.Base.ColumnView.CompareValues(l, Sum());
                l = op == "=" ? c == 0 : op == "<>" ? c != 0 : op == "<" ? c < 0 : op == ">" ? c > 0 : op == "<=" ? c <= 0 : c >= 0;
            }
            return l;
        }
        object Sum()
        {
            object l = Product();
            while (Is("+") || Is("-"))
            {
                string op = tokens[pos++];
                object r = Product();
                if (op == "+" && (l is string || r is string)) l = Convert.ToString(l) + Convert.ToString(r);
                else l = op == "+" ? Num(l) + Num(r) : Num(l) - Num(r);
            }
            return l;
        }
        object Product() { object l = Unary(); while (Is("*") || Is("/")) { string op = tokens[pos++]; object r = Unary(); l = op == "*" ? Num(l) * Num(r) : Num(l) / Num(r); } return l; }
        static decimal Num(object o) { return o == null || o is DBNull ? 0 : Convert.ToDecimal(o, CultureInfo.InvariantCulture); }
        object Unary() { if (Is("-")) { pos++; return -Num(Unary()); } return Primary(); }

        object Primary()
        {
            string t = tokens[pos++];
            if (t == "(") { object v = Or(); pos++; return v; }
            if (t.StartsWith("[")) { object v = field(t.Substring(1, t.Length - 2)); return v is DBNull ? null : v; }
            if (t.StartsWith("'")) return t.Substring(1, t.Length - 2).Replace("''", "'");
            if (string.Equals(t, "true", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(t, "false", StringComparison.OrdinalIgnoreCase)) return false;
            if (string.Equals(t, "null", StringComparison.OrdinalIgnoreCase) || string.Equals(t, "?", StringComparison.Ordinal)) return null;
            decimal d;
            if (decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            List<object> args = new List<object>();
            if (Is("("))
            {
                pos++;
                if (!Is(")")) { args.Add(Or()); while (Is(",")) { pos++; args.Add(Or()); } }
                pos++;
            }
            return Call(t.ToLowerInvariant(), args);
        }

        static object Call(string name, List<object> a)
        {
            Func<int, string> s = i => i < a.Count ? Convert.ToString(a[i], CultureInfo.CurrentCulture) ?? "" : "";
            switch (name)
            {
                case "iif": for (int i = 0; i + 1 < a.Count; i += 2) if (True(a[i])) return a[i + 1]; return a.Count % 2 == 1 ? a[a.Count - 1] : null;
                case "isnull": return a.Count > 1 ? (a[0] ?? a[1]) : (a.Count == 0 || a[0] == null);
                case "isnullorempty": return a.Count == 0 || a[0] == null || s(0).Length == 0;
                case "concat": { string r = ""; for (int i = 0; i < a.Count; i++) r += s(i); return r; }
                case "substring":
                    {
                        string v = s(0);
                        int start = Math.Min(v.Length, Math.Max(0, (int)Num(a.Count > 1 ? a[1] : 0)));
                        int len = a.Count > 2 ? Math.Min(v.Length - start, Math.Max(0, (int)Num(a[2]))) : v.Length - start;
                        return v.Substring(start, len);
                    }
                case "upper": return s(0).ToUpper(CultureInfo.CurrentCulture);
                case "lower": return s(0).ToLower(CultureInfo.CurrentCulture);
                case "trim": return s(0).Trim();
                case "len": return s(0).Length;
                case "tostr": return s(0);
                case "startswith": return s(0).StartsWith(s(1), StringComparison.CurrentCulture);
                case "contains": return s(0).Contains(s(1));
                default: return null;
            }
        }
    }
}
