// Stand-in for DevExpress.XtraEditors.DXErrorProvider: validation rules bound to controls by a
// DXValidationProvider; Validate() checks each control's value and shows failures through a
// Windows Forms ErrorProvider.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }
    public enum ValidationMode { Default, Auto, Manual, Inherited }

    public abstract partial class ValidationRuleBase
    {
        protected ValidationRuleBase() { ErrorText = "Invalid value"; ErrorType = ErrorType.Default; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
        public bool CaseSensitive { get; set; }
        public abstract bool Validate(Control control, object value);
    }

    public abstract partial class ValidationRule : ValidationRuleBase { }

    /// <summary>A rule comparing the value with Value1/Value2/Values by the operator.</summary>
    public partial class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { Values = new ArrayList(); }
        public ConditionValidationRule(string name, ConditionOperator op) : this() { ConditionOperator = op; }
        public ConditionValidationRule(string name, ConditionOperator op, object value1) : this(name, op) { Value1 = value1; }
        public ConditionValidationRule(string name, ConditionOperator op, object value1, object value2) : this(name, op, value1) { Value2 = value2; }
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public ArrayList Values { get; private set; }

        public override bool Validate(Control control, object value)
        {
            string s = value == null || value is DBNull ? "" : Convert.ToString(value);
            StringComparison cmp = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string v1 = Value1 == null ? "" : Convert.ToString(Value1);
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank: return s.Trim().Length == 0;
                case ConditionOperator.IsNotBlank: return s.Trim().Length > 0;
                case ConditionOperator.Equals: return Same(value, Value1, cmp);
                case ConditionOperator.NotEquals: return !Same(value, Value1, cmp);
                case ConditionOperator.BeginsWith: return s.StartsWith(v1, cmp);
                case ConditionOperator.EndsWith: return s.EndsWith(v1, cmp);
                case ConditionOperator.Contains: return s.IndexOf(v1, cmp) >= 0;
                case ConditionOperator.NotContains: return s.IndexOf(v1, cmp) < 0;
                case ConditionOperator.AnyOf: foreach (object o in Values) if (Same(value, o, cmp)) return true; return false;
                case ConditionOperator.NotAnyOf: foreach (object o in Values) if (Same(value, o, cmp)) return false; return true;
                case ConditionOperator.Less: return Compare(value, Value1) < 0;
                case ConditionOperator.Greater: return Compare(value, Value1) > 0;
                case ConditionOperator.LessOrEqual: return Compare(value, Value1) <= 0;
                case ConditionOperator.GreaterOrEqual: return Compare(value, Value1) >= 0;
                case ConditionOperator.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case ConditionOperator.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                // Like, NotLike and None all reach this branch, so they always pass in this stub;
                // DevExpress matches the value against the Like pattern for Like and NotLike.
                default: return true;
            }
        }

        static bool Same(object a, object b, StringComparison cmp)
        {
            if ((a == null || a is DBNull) && (b == null || b is DBNull)) return true;
            if (a == null || b == null) return false;
            if (a.Equals(b)) return true;
            return string.Equals(Convert.ToString(a), Convert.ToString(b), cmp);
        }

        static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            try
            {
                if (a is IComparable && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            }
            catch (FormatException) { return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture); }
            catch (InvalidCastException) { return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture); }
        }
    }

    public partial class CompareAgainstControlValidationRule : ValidationRule
    {
        public Control Control { get; set; }
        public CompareControlOperator CompareControlOperator { get; set; }
        public override bool Validate(Control control, object value)
        {
            object other = Control is BaseEdit ? ((BaseEdit)Control).EditValue : Control == null ? null : (object)Control.Text;
            // Both values are compared as text, and every operator other than NotEquals, including
            // Less, Greater, GreaterOrEqual and LessOrEqual, acts as Equals in this stub;
            // DevExpress orders the two values for those operators.
            bool equal = Equals(Convert.ToString(value), Convert.ToString(other));
            return CompareControlOperator == CompareControlOperator.NotEquals ? !equal : equal;
        }
    }
    public enum CompareControlOperator { None, Equals, NotEquals, Less, Greater, GreaterOrEqual, LessOrEqual }

    public partial class ValidationFailedEventArgs : EventArgs
    {
        public ValidationFailedEventArgs(Control control, string errorText) { InvalidControl = control; ErrorText = errorText; }
        public Control InvalidControl { get; private set; }
        public string ErrorText { get; set; }
    }
    public delegate void ValidationFailedEventHandler(object sender, ValidationFailedEventArgs e);
    public partial class ValidationSucceededEventArgs : EventArgs
    {
        public ValidationSucceededEventArgs(Control control) { ValidControl = control; }
        public Control ValidControl { get; private set; }
    }
    public delegate void ValidationSucceededEventHandler(object sender, ValidationSucceededEventArgs e);

    /// <summary>Keeps a rule per control; Validate() checks them and marks the failing controls.</summary>
    public partial class DXValidationProvider : Component, ISupportInitialize
    {
        readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();
        readonly List<Control> invalid = new List<Control>();
        readonly ErrorProvider errorProvider = new ErrorProvider();
        ValidationMode mode = ValidationMode.Manual;
        public event ValidationFailedEventHandler ValidationFailed;
        public event ValidationSucceededEventHandler ValidationSucceeded;

        public DXValidationProvider() { errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink; }
        public DXValidationProvider(IContainer container) : this() { if (container != null) container.Add(this); }
        public ValidationMode ValidationMode { get { return mode; } set { mode = value; } }
        public ContainerControl ContainerControl { get { return errorProvider.ContainerControl; } set { errorProvider.ContainerControl = value; } }

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (control == null) return;
            bool had = rules.ContainsKey(control);
            if (rule == null) { rules.Remove(control); RemoveControlError(control); return; }
            rules[control] = rule;
            if (!had) control.Validating += delegate { if (mode == ValidationMode.Auto) Validate(control); };
        }
        public ValidationRuleBase GetValidationRule(Control control) { ValidationRuleBase r; return rules.TryGetValue(control, out r) ? r : null; }
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { errorProvider.SetIconAlignment(control, alignment); }

        /// <summary>Checks every control with a rule; true when all pass.</summary>
        public bool Validate()
        {
            bool ok = true;
            foreach (Control c in new List<Control>(rules.Keys)) if (!Validate(c)) ok = false;
            return ok;
        }

        public bool Validate(Control control)
        {
            ValidationRuleBase rule;
            if (!rules.TryGetValue(control, out rule)) return true;
            BaseEdit edit = control as BaseEdit;
            object value = edit != null ? edit.EditValue : control.Text;
            if (rule.Validate(control, value))
            {
                RemoveControlError(control);
                if (ValidationSucceeded != null) ValidationSucceeded(this, new ValidationSucceededEventArgs(control));
                return true;
            }
            ValidationFailedEventArgs e = new ValidationFailedEventArgs(control, rule.ErrorText);
            if (ValidationFailed != null) ValidationFailed(this, e);
            if (!invalid.Contains(control)) invalid.Add(control);
            // Only the error text is passed on here, so the rule's ErrorType is dropped and every
            // failure shows the same icon; DevExpress picks the error icon by the rule's
            // ErrorType.
            if (edit != null) edit.ErrorText = e.ErrorText; else errorProvider.SetError(control, e.ErrorText);
            return false;
        }

        public IList<Control> GetInvalidControls() { return invalid.ToArray(); }
        public void RemoveControlError(Control control)
        {
            invalid.Remove(control);
            BaseEdit edit = control as BaseEdit;
            if (edit != null) edit.ErrorText = ""; else errorProvider.SetError(control, "");
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) errorProvider.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Errors set per control (DXErrorProvider), shown by an ErrorProvider.</summary>
    public partial class DXErrorProvider : Component
    {
        readonly ErrorProvider errorProvider = new ErrorProvider();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : this() { if (container != null) container.Add(this); }
        public ContainerControl ContainerControl { get { return errorProvider.ContainerControl; } set { errorProvider.ContainerControl = value; } }
        public void SetError(Control control, string text) { errorProvider.SetError(control, text); }
        /// <summary>
        /// The ErrorType argument is ignored in this stub, so all errors get the same icon;
        /// DevExpress shows a different icon for each ErrorType.
        /// </summary>
        public void SetError(Control control, string text, ErrorType type) { errorProvider.SetError(control, text); }
        public string GetError(Control control) { return errorProvider.GetError(control); }
        public void ClearErrors() { errorProvider.Clear(); }
    }
}
