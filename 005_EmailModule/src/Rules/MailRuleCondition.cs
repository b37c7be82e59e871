/*
 * Holds one serializable mail rule condition: the mail field to test, the operator to apply and
 * the value to compare against. The value is untyped, so each field can carry whatever kind of
 * value it needs.
 */
using System;

namespace EmailModule.Rules
{
    [Serializable]
    public class MailRuleCondition
    {
        public enum Fields
        {
            Subject,
            From,
            To,
            CC,
            Date,
            Size,
            HasAttachment
        }

        private Fields field;
        public Fields Field { get { return field; } set { field = value; } }

        public enum Operators
        {
            Is,
            IsNot,
            Contains,
            ContainsNot,
            StartsWith,
            EndsWith,
            Before,
            Past,
            GreaterThan,
            SmallerThan,
            Yes,
            No
        }

        private Operators op;
        public Operators Operator { get { return op; } set { op = value; } }

        /// <summary>
        /// Untyped; SimpleRuleCreator stores either a trimmed string or a combo box SelectedValue
        /// here.
        /// </summary>
        private object value;
        public object Value { get { return this.value; } set { this.value = value; } }

    }
}
