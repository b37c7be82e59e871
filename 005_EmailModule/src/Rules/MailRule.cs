using System;
using System.Collections.Generic;

namespace EmailModule.Rules
{
    /// <summary>
    /// A filter rule of one account, kept as config\rule\&lt;RuleNr&gt;.pmr: when its conditions
    /// match (all of them, any, or none), its actions run on the mail.
    /// </summary>
    [Serializable]
    public class MailRule
    {
        /// <summary>All (every condition must match) is the value RulesHandling tests as Structured.</summary>
        public enum Matching { All, Any, None, Structured = All }

        public int RuleNr { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public int AccountNr { get; set; }
        public Matching Match { get; set; }

        private List<MailRuleCondition> conditions = new List<MailRuleCondition>();
        public List<MailRuleCondition> Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }

        private List<MailRuleAction> actions = new List<MailRuleAction>();
        public List<MailRuleAction> Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>One action of a rule; Value is the target folder's path, the address to forward to,
    /// or the category colour as ARGB.</summary>
    [Serializable]
    public class MailRuleAction
    {
        public enum Actions { Move, Copy, Fwd, MarkRead, Categorize, Delete }

        public Actions Action { get; set; }
        public object Value { get; set; }
    }
}
