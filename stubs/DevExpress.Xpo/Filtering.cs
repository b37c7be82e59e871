// Stand-in for DevExpress.Data.Filtering (the criteria language of the XPO object store): the
// operator classes the project builds, CriteriaOperator.Parse of criteria text, ToString back to
// that text, and in-memory evaluation of a criteria against an object (see CriteriaEvaluator).
// Written from the project's calls; see README.md, section "Stand-ins in stubs/".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// The DevExpress enum also has arithmetic and bitwise operators, such as Plus, Minus,
    /// Multiply, Divide, Modulo and BitwiseAnd. This stub keeps only the comparisons and Like, so
    /// criteria using arithmetic cannot be built here.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

    public enum GroupOperatorType { And, Or }

    /// <summary>
    /// DevExpress also defines BitwiseNot, Plus and Minus as unary operators. This stub has only
    /// Not and IsNull, so the numeric values of these members need not match the library's.
    /// </summary>
    public enum UnaryOperatorType { Not, IsNull }

    /// <summary>
    /// The DevExpress enum lists many more functions, among them Iif, Trim, Concat, Substring and
    /// the date functions. Only these seven exist in this stub, and Write prints each one by its
    /// member name.
    /// </summary>
    public enum FunctionOperatorType { Contains, StartsWith, EndsWith, IsNullOrEmpty, Upper, Lower, Len }

    /// <summary>Base of every criteria node.</summary>
    public abstract class CriteriaOperator
    {
        /// <summary>Parses criteria text such as <c>[Name] = 'x' And Contains([Subject], ?)</c>; null or blank text gives null.</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (criteria == null || criteria.Trim().Length == 0) return null;
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right)
        {
            return GroupOperator.Combine(GroupOperatorType.And, left, right);
        }

        public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right)
        {
            return GroupOperator.Combine(GroupOperatorType.Or, left, right);
        }

        public static CriteriaOperator operator !(CriteriaOperator operand)
        {
            return new UnaryOperator(UnaryOperatorType.Not, operand);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        internal abstract void Write(StringBuilder sb);

        internal static CriteriaOperator FromObject(object value)
        {
            return value as CriteriaOperator ?? new OperandValue(value);
        }

        internal static void WriteOperand(StringBuilder sb, CriteriaOperator op)
        {
            bool paren = op is GroupOperator || op is BinaryOperator || op is UnaryOperator;
            if (paren) sb.Append('(');
            if (op == null) sb.Append("null"); else op.Write(sb);
            if (paren) sb.Append(')');
        }
    }

    /// <summary>A property path of the evaluated object, e.g. <c>OID</c> or <c>CustomField.FieldName</c>.</summary>
    public class OperandProperty : CriteriaOperator
    {
        public string PropertyName { get; set; }

        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }

        public static BinaryOperator operator ==(OperandProperty left, object right) { return new BinaryOperator(left, FromObject(right), BinaryOperatorType.Equal); }
        public static BinaryOperator operator !=(OperandProperty left, object right) { return new BinaryOperator(left, FromObject(right), BinaryOperatorType.NotEqual); }
        public static BinaryOperator operator >(OperandProperty left, object right) { return new BinaryOperator(left, FromObject(right), BinaryOperatorType.Greater); }
        public static BinaryOperator operator <(OperandProperty left, object right) { return new BinaryOperator(left, FromObject(right), BinaryOperatorType.Less); }
        public static BinaryOperator operator >=(OperandProperty left, object right) { return new BinaryOperator(left, FromObject(right), BinaryOperatorType.GreaterOrEqual); }
        public static BinaryOperator operator <=(OperandProperty left, object right) { return new BinaryOperator(left, FromObject(right), BinaryOperatorType.LessOrEqual); }

        public override bool Equals(object obj)
        {
            OperandProperty other = obj as OperandProperty;
            return !ReferenceEquals(other, null) && other.PropertyName == PropertyName;
        }

        public override int GetHashCode() { return PropertyName == null ? 0 : PropertyName.GetHashCode(); }

        internal override void Write(StringBuilder sb) { sb.Append('[').Append(PropertyName).Append(']'); }
    }

    /// <summary>A constant value.</summary>
    public class OperandValue : CriteriaOperator
    {
        public object Value { get; set; }

        public OperandValue() { }
        public OperandValue(object value) { Value = value; }

        internal override void Write(StringBuilder sb) { WriteValue(sb, Value); }

        internal static void WriteValue(StringBuilder sb, object v)
        {
            if (v == null) sb.Append("null");
            else if (v is string) sb.Append('\'').Append(((string)v).Replace("'", "''")).Append('\'');
            else if (v is char) sb.Append('\'').Append(v.ToString().Replace("'", "''")).Append("'c");
            else if (v is bool) sb.Append((bool)v ? "true" : "false");
            else if (v is DateTime) sb.Append('#').Append(((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture)).Append('#');
            else if (v is Guid) sb.Append('{').Append(v.ToString()).Append('}');
            else if (v is Enum) sb.Append(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture));
            else if (v is IFormattable) sb.Append(((IFormattable)v).ToString(null, CultureInfo.InvariantCulture)).Append(v is decimal ? "m" : v is long ? "L" : "");
            else sb.Append('\'').Append(v.ToString().Replace("'", "''")).Append('\'');
        }
    }

    /// <summary>
    /// DevExpress criteria classes compare structurally, so two BinaryOperator instances with the
    /// same operator type and operands are Equal. In this stub, BinaryOperator and the value,
    /// group, unary, contains, in, between and function classes keep reference equality. Only
    /// OperandProperty overrides Equals, and it compares by PropertyName.
    /// </summary>
    public class BinaryOperator : CriteriaOperator
    {
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        public BinaryOperator() { }

        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand)
            : this(leftOperand, rightOperand, BinaryOperatorType.Equal) { }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), FromObject(value), type) { }

        public BinaryOperator(string propertyName, object value)
            : this(propertyName, value, BinaryOperatorType.Equal) { }

        internal override void Write(StringBuilder sb)
        {
            WriteOperand(sb, LeftOperand);
            switch (OperatorType) {
                case BinaryOperatorType.Equal: sb.Append(" = "); break;
                case BinaryOperatorType.NotEqual: sb.Append(" <> "); break;
                case BinaryOperatorType.Greater: sb.Append(" > "); break;
                case BinaryOperatorType.Less: sb.Append(" < "); break;
                case BinaryOperatorType.LessOrEqual: sb.Append(" <= "); break;
                case BinaryOperatorType.GreaterOrEqual: sb.Append(" >= "); break;
                case BinaryOperatorType.Like: sb.Append(" Like "); break;
            }
            WriteOperand(sb, RightOperand);
        }
    }

    /// <summary>And/Or over its operands; null operands are skipped and an empty group stands for no restriction.</summary>
    public class GroupOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> operands = new List<CriteriaOperator>();

        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get { return operands; } }

        public GroupOperator() { }

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            if (operands != null) this.operands.AddRange(operands);
        }

        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }

        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            this.operands.AddRange(operands);
        }

        public static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator left, CriteriaOperator right)
        {
            if (ReferenceEquals(left, null)) return right;
            if (ReferenceEquals(right, null)) return left;
            return new GroupOperator(type, left, right);
        }

        internal override void Write(StringBuilder sb)
        {
            bool first = true;
            foreach (CriteriaOperator op in operands) {
                if (ReferenceEquals(op, null)) continue;
                if (!first) sb.Append(OperatorType == GroupOperatorType.And ? " And " : " Or ");
                WriteOperand(sb, op);
                first = false;
            }
            if (first) sb.Append("true");
        }
    }

    public class UnaryOperator : CriteriaOperator
    {
        public CriteriaOperator Operand { get; set; }
        public UnaryOperatorType OperatorType { get; set; }

        public UnaryOperator() { }

        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
        {
            OperatorType = operatorType;
            Operand = operand;
        }

        public UnaryOperator(UnaryOperatorType operatorType, string propertyName)
            : this(operatorType, new OperandProperty(propertyName)) { }

        internal override void Write(StringBuilder sb)
        {
            if (OperatorType == UnaryOperatorType.Not) { sb.Append("Not "); WriteOperand(sb, Operand); }
            else { sb.Append("IsNull("); WriteOperand(sb, Operand); sb.Append(')'); }
        }
    }

    /// <summary>True when the collection property holds an element that fits the condition (any element when it is null).</summary>
    public class ContainsOperator : CriteriaOperator
    {
        public OperandProperty CollectionProperty { get; set; }
        public CriteriaOperator Condition { get; set; }

        public ContainsOperator() { }

        public ContainsOperator(OperandProperty collectionProperty, CriteriaOperator condition)
        {
            CollectionProperty = collectionProperty;
            Condition = condition;
        }

        public ContainsOperator(string collectionProperty, CriteriaOperator condition)
            : this(new OperandProperty(collectionProperty), condition) { }

        internal override void Write(StringBuilder sb)
        {
            CollectionProperty.Write(sb);
            sb.Append('[');
            if (!ReferenceEquals(Condition, null)) Condition.Write(sb);
            sb.Append(']');
        }
    }

    public class InOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> operands = new List<CriteriaOperator>();

        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get { return operands; } }

        public InOperator() { }

        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            this.operands.AddRange(operands);
        }

        public InOperator(string propertyName, ICollection values)
        {
            LeftOperand = new OperandProperty(propertyName);
            foreach (object v in values) operands.Add(FromObject(v));
        }

        internal override void Write(StringBuilder sb)
        {
            WriteOperand(sb, LeftOperand);
            sb.Append(" In (");
            for (int i = 0; i < operands.Count; i++) {
                if (i > 0) sb.Append(", ");
                WriteOperand(sb, operands[i]);
            }
            sb.Append(')');
        }
    }

    public class BetweenOperator : CriteriaOperator
    {
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }

        public BetweenOperator() { }

        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
        {
            TestExpression = testExpression;
            BeginExpression = beginExpression;
            EndExpression = endExpression;
        }

        internal override void Write(StringBuilder sb)
        {
            WriteOperand(sb, TestExpression);
            sb.Append(" Between(");
            WriteOperand(sb, BeginExpression);
            sb.Append(", ");
            WriteOperand(sb, EndExpression);
            sb.Append(')');
        }
    }

    public class FunctionOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> operands = new List<CriteriaOperator>();

        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get { return operands; } }

        public FunctionOperator() { }

        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            this.operands.AddRange(operands);
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append(OperatorType).Append('(');
            for (int i = 0; i < operands.Count; i++) {
                if (i > 0) sb.Append(", ");
                WriteOperand(sb, operands[i]);
            }
            sb.Append(')');
        }
    }
}
