// Stand-in for DevExpress.Data.Filtering: the parser behind CriteriaOperator.Parse. It reads the
// text that CriteriaOperator.ToString writes: [Property] or Property.Path, 'text', numbers,
// #date#, {guid}, true/false/null, ? parameters, = <> != < > <= >= Like, And Or Not (&& || !),
// Is [Not] Null, In (...), Between(a, b), [Collection][condition] and the functions Contains,
// StartsWith, EndsWith, IsNullOrEmpty, IsNull, Upper, Lower, Len.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    internal class CriteriaParser
    {
        private readonly string text;
        private readonly object[] parameters;
        private int pos;
        private int paramIndex;

        public CriteriaParser(string text, object[] parameters)
        {
            this.text = text;
            this.parameters = parameters ?? new object[0];
        }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator result = ParseOr();
            SkipSpace();
            if (pos < text.Length) throw Error("unexpected '" + text.Substring(pos) + "'");
            return result;
        }

        private Exception Error(string message)
        {
            // Syntax errors surface as FormatException in this stub, while the DevExpress parser
            // reports them with its own CriteriaParserException type.
            return new FormatException("Criteria \"" + text + "\" at " + pos + ": " + message);
        }

        private void SkipSpace()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
        }

        private bool TrySymbol(string symbol)
        {
            SkipSpace();
            if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) == 0) { pos += symbol.Length; return true; }
            return false;
        }

        private void Expect(string symbol)
        {
            if (!TrySymbol(symbol)) throw Error("'" + symbol + "' expected");
        }

        // A keyword matches case-insensitively and only as a whole word.
        private bool TryKeyword(string word)
        {
            SkipSpace();
            if (pos + word.Length > text.Length) return false;
            if (string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = pos + word.Length;
            if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_')) return false;
            pos = end;
            return true;
        }

        private CriteriaOperator ParseOr()
        {
            CriteriaOperator left = ParseAnd();
            List<CriteriaOperator> ops = null;
            while (TryKeyword("Or") || TrySymbol("||")) {
                if (ops == null) ops = new List<CriteriaOperator> { left };
                ops.Add(ParseAnd());
            }
            return ops == null ? left : new GroupOperator(GroupOperatorType.Or, ops);
        }

        private CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = ParseNot();
            List<CriteriaOperator> ops = null;
            while (TryKeyword("And") || TrySymbol("&&")) {
                if (ops == null) ops = new List<CriteriaOperator> { left };
                ops.Add(ParseNot());
            }
            return ops == null ? left : new GroupOperator(GroupOperatorType.And, ops);
        }

        private CriteriaOperator ParseNot()
        {
            if (TryKeyword("Not")) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            SkipSpace();
            if (pos < text.Length && text[pos] == '!' && (pos + 1 >= text.Length || text[pos + 1] != '=')) {
                pos++;
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            }
            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParsePrimary();
            // After the left operand only comparison, Like, Is Null, In and Between are
            // recognised. Arithmetic such as "[A] + 1" therefore ends the expression early, and
            // ParseAll then rejects the rest, whereas DevExpress's Parse accepts +, -, *, / and %.
            if (TrySymbol("<>") || TrySymbol("!=")) return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.NotEqual);
            if (TrySymbol("<=")) return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.LessOrEqual);
            if (TrySymbol(">=")) return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.GreaterOrEqual);
            if (TrySymbol("==") || TrySymbol("=")) return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Equal);
            if (TrySymbol("<")) return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Less);
            if (TrySymbol(">")) return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Greater);
            if (TryKeyword("Like")) return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Like);
            if (TryKeyword("Is")) {
                bool not = TryKeyword("Not");
                if (!TryKeyword("Null")) throw Error("'Null' expected");
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            int save = pos;
            bool negated = TryKeyword("Not");
            if (TryKeyword("In")) {
                Expect("(");
                InOperator inOp = new InOperator(left, ParseList());
                return negated ? (CriteriaOperator)new UnaryOperator(UnaryOperatorType.Not, inOp) : inOp;
            }
            if (TryKeyword("Between")) {
                Expect("(");
                List<CriteriaOperator> args = ParseList();
                if (args.Count != 2) throw Error("Between needs two values");
                BetweenOperator between = new BetweenOperator(left, args[0], args[1]);
                return negated ? (CriteriaOperator)new UnaryOperator(UnaryOperatorType.Not, between) : between;
            }
            pos = save;
            return left;
        }

        // Reads "a, b, c)" after an opening parenthesis.
        private List<CriteriaOperator> ParseList()
        {
            List<CriteriaOperator> list = new List<CriteriaOperator>();
            if (TrySymbol(")")) return list;
            do { list.Add(ParseOr()); } while (TrySymbol(","));
            Expect(")");
            return list;
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipSpace();
            if (pos >= text.Length) throw Error("operand expected");
            char c = text[pos];
            if (c == '(') {
                pos++;
                CriteriaOperator inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (c == '[') {
                int close = text.IndexOf(']', pos);
                if (close < 0) throw Error("']' expected");
                OperandProperty prop = new OperandProperty(text.Substring(pos + 1, close - pos - 1));
                pos = close + 1;
                return ParseCollectionCondition(prop);
            }
            if (c == '\'') return new OperandValue(ReadString());
            if (c == '#') {
                int close = text.IndexOf('#', pos + 1);
                if (close < 0) throw Error("'#' expected");
                string s = text.Substring(pos + 1, close - pos - 1);
                pos = close + 1;
                return new OperandValue(DateTime.Parse(s, CultureInfo.InvariantCulture));
            }
            if (c == '{') {
                int close = text.IndexOf('}', pos);
                if (close < 0) throw Error("'}' expected");
                string s = text.Substring(pos + 1, close - pos - 1);
                pos = close + 1;
                return new OperandValue(new Guid(s));
            }
            if (c == '?') {
                pos++;
                if (paramIndex >= parameters.Length) throw Error("missing parameter");
                return CriteriaOperator.FromObject(parameters[paramIndex++]);
            }
            if (char.IsDigit(c) || ((c == '-' || c == '.') && pos + 1 < text.Length && char.IsDigit(text[pos + 1]))) return new OperandValue(ReadNumber());
            if (char.IsLetter(c) || c == '_') {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.')) pos++;
                string word = text.Substring(start, pos - start);
                switch (word.ToLowerInvariant()) {
                    case "true": return new OperandValue(true);
                    case "false": return new OperandValue(false);
                    case "null": return new OperandValue(null);
                }
                SkipSpace();
                if (pos < text.Length && text[pos] == '(') {
                    pos++;
                    return MakeFunction(word, ParseList());
                }
                return ParseCollectionCondition(new OperandProperty(word));
            }
            throw Error("unexpected '" + c + "'");
        }

        // "[Folders][[OID] = {...}]" is a contains-condition over a collection property.
        private CriteriaOperator ParseCollectionCondition(OperandProperty prop)
        {
            if (pos < text.Length && text[pos] == '[') {
                pos++;
                CriteriaOperator condition = null;
                if (!TrySymbol("]")) {
                    condition = ParseOr();
                    Expect("]");
                }
                // A collection condition ends at its closing bracket. An aggregate suffix such as
                // ".Count()" or ".Sum([X])", which the DevExpress parser accepts after
                // "[Collection][condition]", is not read, so it fails as unexpected text.
                return new ContainsOperator(prop, condition);
            }
            return prop;
        }

        private CriteriaOperator MakeFunction(string name, List<CriteriaOperator> args)
        {
            switch (name.ToLowerInvariant()) {
                case "isnull":
                    if (args.Count == 1) return new UnaryOperator(UnaryOperatorType.IsNull, args[0]);
                    // IsNull is taken only with one argument. The two-argument form IsNull(value,
                    // replacement), which DevExpress accepts and evaluates to the replacement when
                    // the value is null, falls through to the unknown-function error.
                    break;
                case "contains": return new FunctionOperator(FunctionOperatorType.Contains, args.ToArray());
                case "startswith": return new FunctionOperator(FunctionOperatorType.StartsWith, args.ToArray());
                case "endswith": return new FunctionOperator(FunctionOperatorType.EndsWith, args.ToArray());
                case "isnullorempty": return new FunctionOperator(FunctionOperatorType.IsNullOrEmpty, args.ToArray());
                case "upper": return new FunctionOperator(FunctionOperatorType.Upper, args.ToArray());
                case "lower": return new FunctionOperator(FunctionOperatorType.Lower, args.ToArray());
                case "len": return new FunctionOperator(FunctionOperatorType.Len, args.ToArray());
            }
            // Any function name outside the short list above throws here, unlike the DevExpress
            // parser, which also knows functions such as Trim, Substring, Concat and Iif.
            throw Error("unknown function " + name);
        }

        private object ReadString()
        {
            StringBuilder sb = new StringBuilder();
            pos++;
            while (true) {
                if (pos >= text.Length) throw Error("unterminated string");
                char ch = text[pos++];
                if (ch == '\'') {
                    if (pos < text.Length && text[pos] == '\'') { sb.Append('\''); pos++; continue; }
                    break;
                }
                sb.Append(ch);
            }
            if (pos < text.Length && text[pos] == 'c' && sb.Length == 1) { pos++; return sb[0]; }
            return sb.ToString();
        }

        private object ReadNumber()
        {
            int start = pos;
            if (text[pos] == '-') pos++;
            while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
            string num = text.Substring(start, pos - start);
            char suffix = pos < text.Length ? char.ToLowerInvariant(text[pos]) : '\0';
            switch (suffix) {
                case 'm': pos++; return decimal.Parse(num, CultureInfo.InvariantCulture);
                case 'l': pos++; return long.Parse(num, CultureInfo.InvariantCulture);
                case 'f': pos++; return float.Parse(num, CultureInfo.InvariantCulture);
                case 'd': pos++; return double.Parse(num, CultureInfo.InvariantCulture);
            }
            if (num.IndexOf('.') >= 0) return double.Parse(num, CultureInfo.InvariantCulture);
            long l = long.Parse(num, CultureInfo.InvariantCulture);
            if (l >= int.MinValue && l <= int.MaxValue) return (int)l;
            return l;
        }
    }
}
