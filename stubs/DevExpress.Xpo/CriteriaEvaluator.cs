// Stand-in for DevExpress.Data.Filtering: in-memory evaluation of a criteria against an object.
// The object store loads the candidates of a query and keeps those for which Fit is true, so a
// criteria may name persistent and computed properties alike. Comparisons follow the database's
// rules: a bool compared with '1'/'0' compares as the CHAR(1) column it is stored in, Guids
// compare with their text, Like is case-sensitive with % and _. The grid stand-in's rows come as
// a Func<string, object> handing out values by name; Like ignores case there, as the grids' filters do.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Xpo;

namespace DevExpress.Data.Filtering
{
    public static class CriteriaEvaluator
    {
        /// <summary>True when the object fits the criteria; a null criteria fits every object.</summary>
        public static bool Fit(object target, CriteriaOperator criteria)
        {
            if (ReferenceEquals(criteria, null)) return true;
            return IsTrue(Evaluate(target, criteria));
        }

        private static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }

        public static object Evaluate(object target, CriteriaOperator op)
        {
            if (ReferenceEquals(op, null)) return null;
            OperandProperty prop = op as OperandProperty;
            if (!ReferenceEquals(prop, null)) return GetPath(target, prop.PropertyName);
            OperandValue val = op as OperandValue;
            if (!ReferenceEquals(val, null)) return val.Value;
            BinaryOperator bin = op as BinaryOperator;
            if (!ReferenceEquals(bin, null)) return EvaluateBinary(bin.OperatorType, Evaluate(target, bin.LeftOperand), Evaluate(target, bin.RightOperand), target is Func<string, object>);
            GroupOperator grp = op as GroupOperator;
            if (!ReferenceEquals(grp, null)) {
                bool and = grp.OperatorType == GroupOperatorType.And;
                bool any = false;
                foreach (CriteriaOperator child in grp.Operands) {
                    if (ReferenceEquals(child, null)) continue;
                    any = true;
                    bool r = IsTrue(Evaluate(target, child));
                    if (and && !r) return false;
                    if (!and && r) return true;
                }
                return and || !any;
            }
            UnaryOperator un = op as UnaryOperator;
            if (!ReferenceEquals(un, null)) {
                object v = Evaluate(target, un.Operand);
                if (un.OperatorType == UnaryOperatorType.IsNull) return v == null;
                // Every unary type other than IsNull is evaluated here as a logical Not of the
                // operand. DevExpress also has the unary types Minus, Plus and BitwiseNot, which
                // negate or complement a value instead.
                return !IsTrue(v);
            }
            ContainsOperator contains = op as ContainsOperator;
            if (!ReferenceEquals(contains, null)) {
                IEnumerable items = GetPath(target, contains.CollectionProperty.PropertyName) as IEnumerable;
                if (items == null) return false;
                foreach (object item in items) {
                    if (Fit(item, contains.Condition)) return true;
                }
                return false;
            }
            InOperator inOp = op as InOperator;
            if (!ReferenceEquals(inOp, null)) {
                object left = Evaluate(target, inOp.LeftOperand);
                foreach (CriteriaOperator o in inOp.Operands) {
                    if (AreEqual(left, Evaluate(target, o))) return true;
                }
                return false;
            }
            BetweenOperator between = op as BetweenOperator;
            if (!ReferenceEquals(between, null)) {
                object t = Evaluate(target, between.TestExpression);
                return IsTrue(EvaluateBinary(BinaryOperatorType.GreaterOrEqual, t, Evaluate(target, between.BeginExpression)))
                    && IsTrue(EvaluateBinary(BinaryOperatorType.LessOrEqual, t, Evaluate(target, between.EndExpression)));
            }
            FunctionOperator fn = op as FunctionOperator;
            if (!ReferenceEquals(fn, null)) return EvaluateFunction(target, fn);
            // Any other criteria type, such as an aggregate over a collection with Count, Sum or
            // Max, or a join operand, throws NotSupportedException here. DevExpress evaluates
            // these.
            throw new NotSupportedException("Criteria " + op.GetType().Name);
        }

        private static object EvaluateFunction(object target, FunctionOperator fn)
        {
            object a = fn.Operands.Count > 0 ? Evaluate(target, fn.Operands[0]) : null;
            object b = fn.Operands.Count > 1 ? Evaluate(target, fn.Operands[1]) : null;
            string sa = a == null ? null : a.ToString();
            string sb = b == null ? null : b.ToString();
            switch (fn.OperatorType) {
                case FunctionOperatorType.Contains: return sa != null && sb != null && sa.IndexOf(sb, StringComparison.Ordinal) >= 0;
                case FunctionOperatorType.StartsWith: return sa != null && sb != null && sa.StartsWith(sb, StringComparison.Ordinal);
                case FunctionOperatorType.EndsWith: return sa != null && sb != null && sa.EndsWith(sb, StringComparison.Ordinal);
                case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(sa);
                case FunctionOperatorType.Upper: return sa == null ? null : sa.ToUpperInvariant();
                case FunctionOperatorType.Lower: return sa == null ? null : sa.ToLowerInvariant();
                case FunctionOperatorType.Len: return sa == null ? (object)null : sa.Length;
            }
            throw new NotSupportedException("Function " + fn.OperatorType);
        }

        /// <summary>Reads a dotted property path; a null on the way gives null.</summary>
        public static object GetPath(object target, string path)
        {
            Func<string, object> byName = target as Func<string, object>;
            if (byName != null) return byName(path);
            object current = target;
            foreach (string part in path.Split('.')) {
                if (current == null) return null;
                current = GetMember(current, part);
            }
            return current;
        }

        private static object GetMember(object target, string name)
        {
            XPBaseObject xp = target as XPBaseObject;
            if (xp != null && name == "GCRecord") return xp.GetMemberValue("GCRecord");
            Type type = target.GetType();
            PropertyInfo pi = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
            if (pi != null && pi.GetIndexParameters().Length == 0) return pi.GetValue(target, null);
            FieldInfo fi = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (fi != null) return fi.GetValue(target);
            if (xp != null) return xp.GetMemberValue(name);
            throw new InvalidOperationException("Property '" + name + "' not found in " + type.FullName);
        }

        internal static object EvaluateBinary(BinaryOperatorType type, object left, object right, bool ignoreCase = false)
        {
            switch (type) {
                case BinaryOperatorType.Equal:
                    return left != null && right != null && AreEqual(left, right);
                case BinaryOperatorType.NotEqual:
                    if (left == null || right == null) return (left == null) != (right == null);
                    return !AreEqual(left, right);
                case BinaryOperatorType.Like:
                    if (left == null || right == null) return false;
                    return LikeRegex(right.ToString(), ignoreCase).IsMatch(ToText(left));
            }
            if (left == null || right == null) return false;
            int c = Compare(left, right);
            switch (type) {
                case BinaryOperatorType.Greater: return c > 0;
                case BinaryOperatorType.Less: return c < 0;
                case BinaryOperatorType.GreaterOrEqual: return c >= 0;
                case BinaryOperatorType.LessOrEqual: return c <= 0;
            }
            // Only comparison and Like operator types are handled. Arithmetic and bitwise binary
            // types (Plus, Minus, Multiply, Divide, Modulo, BitwiseAnd and the like) throw
            // NotSupportedException here, where DevExpress computes them.
            throw new NotSupportedException(type.ToString());
        }

        private static Regex LikeRegex(string pattern, bool ignoreCase)
        {
            StringBuilder sb = new StringBuilder("^");
            foreach (char ch in pattern) {
                if (ch == '%') sb.Append(".*");
                else if (ch == '_') sb.Append('.');
                else sb.Append(Regex.Escape(ch.ToString()));
            }
            sb.Append('$');
            return new Regex(sb.ToString(), ignoreCase ? RegexOptions.Singleline | RegexOptions.IgnoreCase : RegexOptions.Singleline);
        }

        private static string ToText(object v)
        {
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is Enum) return Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture);
            if (v is IFormattable) return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
            XPBaseObject xp = v as XPBaseObject;
            if (xp != null) return ToText(xp.ClassInfo.KeyProperty.GetValue(xp));
            return v.ToString();
        }

        private static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float
                || v is uint || v is ulong || v is ushort || v is sbyte || v is Enum;
        }

        internal static bool AreEqual(object left, object right)
        {
            if (left == null || right == null) return left == null && right == null;
            return Compare(left, right) == 0;
        }

        /// <summary>Orders two non-null values the way the database column holding them would.</summary>
        internal static int Compare(object left, object right)
        {
            XPBaseObject lo = left as XPBaseObject, ro = right as XPBaseObject;
            if (lo != null) left = lo.ClassInfo.KeyProperty.GetValue(lo);
            if (ro != null) right = ro.ClassInfo.KeyProperty.GetValue(ro);
            if (left is bool && right is bool) return ((bool)left).CompareTo((bool)right);
            if (left is bool || right is bool) {
                if (IsNumber(left) || IsNumber(right)) return Convert.ToDecimal(left is bool ? ((bool)left ? 1 : 0) : left).CompareTo(Convert.ToDecimal(right is bool ? ((bool)right ? 1 : 0) : right));
                return string.CompareOrdinal(ToText(left), ToText(right));
            }
            if (IsNumber(left) && IsNumber(right)) {
                if (left is double || left is float || right is double || right is float)
                    return Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
                return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
            }
            if (left is DateTime && right is DateTime) return ((DateTime)left).CompareTo((DateTime)right);
            if (left is Guid && right is Guid) return string.CompareOrdinal(left.ToString(), right.ToString());
            if (left.GetType() == right.GetType() && left is IComparable) return ((IComparable)left).CompareTo(right);
            if ((IsNumber(left) && right is string) || (left is string && IsNumber(right))) {
                decimal d;
                string s = (left as string) ?? (string)right;
                if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) {
                    return Convert.ToDecimal(left is string ? d : left).CompareTo(Convert.ToDecimal(right is string ? d : right));
                }
            }
            return string.CompareOrdinal(ToText(left), ToText(right));
        }
    }
}
