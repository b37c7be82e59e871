// Stand-in for DevExpress.Xpo.Generators: turns the parts of a criteria that name plain columns
// into a SQL condition that narrows what the store reads. The session still evaluates the whole
// criteria in memory on the objects read (CriteriaEvaluator), so the condition only has to keep
// every object that could fit; a part it can't express is left out (it keeps all rows).
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
using FirebirdSql.Data.FirebirdClient;

namespace DevExpress.Xpo.Generators
{
    public static class SqlCriteria
    {
        /// <summary>A SQL condition over the class's table chain (aliases t0..tn) with @p0.. parameters, or null.</summary>
        public static string Translate(XPClassInfo info, CriteriaOperator criteria, out object[] args)
        {
            bool exact;
            return Translate(info, criteria, out args, out exact);
        }

        /// <summary>As Translate; exact tells that the condition says all the criteria says (for rows as they are stored).</summary>
        public static string Translate(XPClassInfo info, CriteriaOperator criteria, out object[] args, out bool exact)
        {
            List<object> list = new List<object>();
            Context context = new Context();
            string sql = ReferenceEquals(criteria, null) ? null : Narrow(info, info.TableChain, criteria, list, context);
            args = list.ToArray();
            exact = sql != null && context.Exact;
            return sql;
        }

        private class Context { public bool Exact = true; }

        // And narrows by every part it can express, Or only when it can express all its parts;
        // comparisons of a plain column with a value and contains-conditions over a many-to-many
        // collection by key are expressed, anything else keeps every row.
        private static string Narrow(XPClassInfo info, List<XPClassInfo> chain, CriteriaOperator op, List<object> args, Context context)
        {
            GroupOperator g = op as GroupOperator;
            if (!ReferenceEquals(g, null)) {
                List<string> parts = new List<string>();
                foreach (CriteriaOperator child in g.Operands) {
                    if (ReferenceEquals(child, null)) continue;
                    string s = Narrow(info, chain, child, args, context);
                    if (s != null) parts.Add("(" + s + ")");
                    else if (g.OperatorType == GroupOperatorType.Or) { context.Exact = false; return null; }
                }
                if (parts.Count == 0) { context.Exact = false; return null; }
                return string.Join(g.OperatorType == GroupOperatorType.And ? " AND " : " OR ", parts.ToArray());
            }
            BinaryOperator b = op as BinaryOperator;
            if (!ReferenceEquals(b, null)) {
                string column = Column(info, chain, b.LeftOperand as OperandProperty, b.RightOperand as OperandValue, b.OperatorType == BinaryOperatorType.Equal);
                string sign = null;
                switch (b.OperatorType) {
                    case BinaryOperatorType.Equal: sign = " = "; break;
                    case BinaryOperatorType.Greater: sign = " > "; break;
                    case BinaryOperatorType.Less: sign = " < "; break;
                    case BinaryOperatorType.GreaterOrEqual: sign = " >= "; break;
                    case BinaryOperatorType.LessOrEqual: sign = " <= "; break;
                }
                if (column == null || sign == null) { context.Exact = false; return null; }
                args.Add(((OperandValue)b.RightOperand).Value);
                return column + sign + "@p" + (args.Count - 1);
            }
            ContainsOperator c = op as ContainsOperator;
            if (!ReferenceEquals(c, null) && !ReferenceEquals(c.CollectionProperty, null)) {
                XPMemberInfo m = info.FindMember(c.CollectionProperty.PropertyName);
                if (m == null || !m.IsManyToMany || ReferenceEquals(c.Condition, null)) { context.Exact = false; return null; }
                XPClassInfo element = XPDictionary.GetClassInfo(m.ReferenceType);
                string keys = ElementKeys(element, c.Condition, SqlTypes.Quote(m.LinkElementColumn), args);
                if (keys == null) { context.Exact = false; return null; }
                return FirebirdStore.Alias(0) + "." + SqlTypes.Quote(info.KeyProperty.MappingField) + " IN (SELECT " + SqlTypes.Quote(m.LinkOwnerColumn)
                    + " FROM " + SqlTypes.Quote(m.LinkTable) + " WHERE " + keys + ")";
            }
            context.Exact = false;
            return null;
        }

        // "[OID] = x" or an Or of them, over the key column of the link table.
        private static string ElementKeys(XPClassInfo element, CriteriaOperator condition, string linkColumn, List<object> args)
        {
            GroupOperator g = condition as GroupOperator;
            if (!ReferenceEquals(g, null)) {
                if (g.OperatorType != GroupOperatorType.Or && g.Operands.Count != 1) return null;
                List<string> parts = new List<string>();
                foreach (CriteriaOperator child in g.Operands) {
                    if (ReferenceEquals(child, null)) continue;
                    string s = ElementKeys(element, child, linkColumn, args);
                    if (s == null) return null;
                    parts.Add(s);
                }
                return parts.Count == 0 ? null : "(" + string.Join(" OR ", parts.ToArray()) + ")";
            }
            BinaryOperator b = condition as BinaryOperator;
            if (ReferenceEquals(b, null) || b.OperatorType != BinaryOperatorType.Equal) return null;
            OperandProperty p = b.LeftOperand as OperandProperty;
            OperandValue v = b.RightOperand as OperandValue;
            if (ReferenceEquals(p, null) || ReferenceEquals(v, null) || v.Value == null) return null;
            XPMemberInfo key = element.KeyProperty;
            if (p.PropertyName != key.Name || v.Value.GetType() != key.MemberType) return null;
            args.Add(v.Value);
            return linkColumn + " = @p" + (args.Count - 1);
        }

        // The column of a plain member compared with a value of its own type, or null.
        private static string Column(XPClassInfo info, List<XPClassInfo> chain, OperandProperty p, OperandValue v, bool equality)
        {
            if (ReferenceEquals(p, null) || ReferenceEquals(v, null) || v.Value == null) return null;
            XPMemberInfo m = info.FindMember(p.PropertyName);
            if (m == null || m.Kind != MemberKind.Column || m.Converter != null || m.IsDelayed) return null;
            Type t = Nullable.GetUnderlyingType(m.MemberType) ?? m.MemberType;
            if (!(t == typeof(Guid) || t == typeof(int) || t == typeof(long) || t == typeof(DateTime) || (equality && t == typeof(bool))
                || (t == typeof(string) && m.Size > 0 && m.Size <= 8191))) return null;
            if (v.Value.GetType() != t) return null;
            return FirebirdStore.ColumnRef(chain, m);
        }
    }

    public static class SequenceGenerator
    {
        /// <summary>The next number of the table's generator "sq_&lt;table&gt;", above every key the table holds.</summary>
        internal static int NextNumber(FbConnection con, FbTransaction tx, XPClassInfo root)
        {
            string seq = SqlTypes.Quote("sq_" + root.TableName);
            object max = FirebirdStore.Command(con, tx, "SELECT MAX(" + SqlTypes.Quote(root.KeyProperty.MappingField) + ") FROM " + SqlTypes.Quote(root.TableName)).ExecuteScalar();
            long top = max == null || max is DBNull ? 0 : Convert.ToInt64(max);
            long next = Convert.ToInt64(FirebirdStore.Command(con, tx, "SELECT GEN_ID(" + seq + ", 1) FROM RDB$DATABASE").ExecuteScalar());
            if (next <= top) next = Convert.ToInt64(FirebirdStore.Command(con, tx, "SELECT GEN_ID(" + seq + ", " + (top + 1 - next) + ") FROM RDB$DATABASE").ExecuteScalar());
            return (int)next;
        }
    }
}
