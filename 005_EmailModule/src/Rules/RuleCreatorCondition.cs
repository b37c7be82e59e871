/*
 * One row of the mail rule editor: a field chooser, an operator chooser, a date or text value
 * editor, and plus/minus buttons that raise events for the containing control. On Load the field
 * list is filled, which selects the first field and runs comboFields_SelectedIndexChanged to fill
 * the operators and choose the visible editor. Only after that is a condition given to the
 * constructor written into the controls, since the combo boxes have no data before then. The
 * Condition property reads the controls back into a new MailRuleCondition each time it is read.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using BLL;
using System.Data;

namespace EmailModule.Rules
{
    public partial class RuleCreatorCondition : XtraUserControl
    {

        /// <summary>
        /// Both events pass this row as sender, so the parent can tell which row's button was
        /// pressed.
        /// </summary>
        public event EventHandler RemoveRuleClicked;
        public event EventHandler AddRuleClicked;

        #region private Variablen
        /// <summary>
        /// Held until Load, because SetCondition needs the combo boxes already bound to their
        /// tables.
        /// </summary>
        MailRuleCondition myCondition;
        #endregion

        #region public constructor Set & Get
        public RuleCreatorCondition()
        {
            InitializeComponent();
        }




        public RuleCreatorCondition(MailRuleCondition Condition)
        {
            InitializeComponent();
            myCondition = Condition;



        }

        public MailRuleCondition Condition
        {
            get
            {
                // A fresh object is built on every read; changing it does not touch the controls.
                MailRuleCondition con = new MailRuleCondition();
                // SelectedValue is the enum stored in the table's object column, so the cast
                // unboxes it directly; with nothing selected it throws.
                con.Field =(MailRuleCondition.Fields) comboFields.SelectedValue;
                con.Operator = (MailRuleCondition.Operators)comboOperators.SelectedValue;
                // Date stores a DateTime, HasAttachment stores null because the Yes/No operator
                // carries the answer, and every other field, Size included, stores the typed text
                // unparsed.
                if (con.Field == MailRuleCondition.Fields.Date)
                {
                    con.Value = deValue.DateTime;
                }
                else if (con.Field ==MailRuleCondition.Fields.HasAttachment)
                {
                    con.Value = null;
                }
                else
                {
                    con.Value = textEditValue.Text;
                }

                return con;

            }
        }

        public void SetCondition(MailRuleCondition condition)
        {
            // The field must be set before the operator: a change of field fires
            // comboFields_SelectedIndexChanged, which replaces the operator list and would drop an
            // operator chosen earlier.
            comboFields.SelectedValue = condition.Field;
            comboOperators.SelectedValue = condition.Operator;
            if (condition.Field == MailRuleCondition.Fields.Date)
            {
                deValue.DateTime = Convert.ToDateTime(condition.Value);
            }
            else if (condition.Field == MailRuleCondition.Fields.HasAttachment)
            {
                textEditValue.Text = "";
            }
            else
            {
                // Value must not be null for text and size fields, or ToString throws.
                textEditValue.Text = condition.Value.ToString();
            }
        }


        #endregion

        public void SetMinusButtonStatus(bool enable)
        {
            btMinus.Enabled = enable;
        }
        private void RuleCreatorCondition_Load(object sender, EventArgs e)
        {
            fillFields();

            // Without a condition the row keeps the first field, Subject, with its string
            // operators.
            if (myCondition != null)
            {
                SetCondition(myCondition);
            }

        }

        private void fillFields()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Text", typeof(string));
            // object columns keep the enum values themselves: Mono stores an enum-typed column as
            // Int32, and SetCondition's SelectedValue = enum then finds no row
            tb.Columns.Add("Field", typeof(object));

            // Row order is the dropdown order; binding the table selects the first row, Subject.
            tb.Rows.Add(new Object[] { MailRuleStrings.CON_SUBJECT, MailRuleCondition.Fields.Subject });
            tb.Rows.Add(new Object[] { MailRuleStrings.CON_FROM, MailRuleCondition.Fields.From });
            tb.Rows.Add(new Object[] { MailRuleStrings.CON_TO, MailRuleCondition.Fields.To });
            tb.Rows.Add(new Object[] { MailRuleStrings.CON_CC, MailRuleCondition.Fields.CC });
            tb.Rows.Add(new Object[] { MailRuleStrings.CON_DATE, MailRuleCondition.Fields.Date });
            tb.Rows.Add(new Object[] { MailRuleStrings.CON_SIZE, MailRuleCondition.Fields.Size });
            tb.Rows.Add(new Object[] { MailRuleStrings.CON_HASATTACHMENT, MailRuleCondition.Fields.HasAttachment });

            comboFields.DisplayMember = "Text";
            comboFields.ValueMember = "Field";
            comboFields.DataSource = tb;
        }


        private void comboFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            // The cast throws if the combo box has no selected value.
            MailRuleCondition.Fields selectedItem =(MailRuleCondition.Fields) cmb.SelectedValue;
            if (selectedItem == MailRuleCondition.Fields.Subject
                || selectedItem == MailRuleCondition.Fields.From
                || selectedItem == MailRuleCondition.Fields.To
                || selectedItem == MailRuleCondition.Fields.CC)
            {
                //Text
                fillStringOperators();
                // Both editors sit at the same position, so both stay visible and BringToFront
                // decides which one is on top and receives input.
                deValue.Visible = true;
                textEditValue.Visible = true;
                textEditValue.BringToFront();
            
            }else if(selectedItem == MailRuleCondition.Fields.Date)
            {
                //Datum
                fillDateOparators();
                deValue.Visible = true;
                textEditValue.Visible = true;
                deValue.BringToFront();
                // Switching to Date resets the value to now; SetCondition still applies a stored
                // date because it writes the value after setting the field.
                deValue.DateTime = DateTime.Now;
            }
            else if(selectedItem == MailRuleCondition.Fields.Size)
            { 
                //Size
                fillSizeOparators();
                deValue.Visible = true;
                textEditValue.Visible = true;
                textEditValue.BringToFront();
            } else if (selectedItem == MailRuleCondition.Fields.HasAttachment)
            {
                // Hiding both editors leaves the Yes/No operator as the only input for this field.
                fillYesNoOperators();
                deValue.Visible = false;
                textEditValue.Visible = false;
            }
        }

        private void fillYesNoOperators()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Text", typeof(string));
            tb.Columns.Add("Operator", typeof(object));

            tb.Rows.Add(new Object[] { MailRuleStrings.OP_YES, MailRuleCondition.Operators.Yes });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_NO, MailRuleCondition.Operators.No });
          
            comboOperators.DisplayMember = "Text";
            comboOperators.ValueMember = "Operator";
            comboOperators.DataSource = tb;
        }
        private void fillSizeOparators()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Text", typeof(string));
            tb.Columns.Add("Operator", typeof(object));

            // Size offers only smaller and greater; the number itself is read from the text
            // editor.
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_SMALLER, MailRuleCondition.Operators.SmallerThan });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_GREATER, MailRuleCondition.Operators.GreaterThan });

            comboOperators.DisplayMember = "Text";
            comboOperators.ValueMember = "Operator";
            comboOperators.DataSource = tb;
        }

        private void fillDateOparators()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Text", typeof(string));
            tb.Columns.Add("Operator", typeof(object));

            tb.Rows.Add(new Object[] { MailRuleStrings.OP_IS, MailRuleCondition.Operators.Is });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_ISNOT, MailRuleCondition.Operators.IsNot });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_BEFORE, MailRuleCondition.Operators.Before });
            // The "after" entry maps to Operators.Past.
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_AFTER, MailRuleCondition.Operators.Past });

            comboOperators.DisplayMember = "Text";
            comboOperators.ValueMember = "Operator";
            comboOperators.DataSource = tb;
        }

        private void fillStringOperators()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Text", typeof(string));
            tb.Columns.Add("Operator", typeof(object));

            tb.Rows.Add(new Object[] { MailRuleStrings.OP_IS, MailRuleCondition.Operators.Is });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_ISNOT, MailRuleCondition.Operators.IsNot });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_CONTAINS, MailRuleCondition.Operators.Contains });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_CONTAINSNOT, MailRuleCondition.Operators.ContainsNot });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_STARTSWITH, MailRuleCondition.Operators.StartsWith });
            tb.Rows.Add(new Object[] { MailRuleStrings.OP_ENDSWITH, MailRuleCondition.Operators.EndsWith });
           

            comboOperators.DisplayMember = "Text";
            comboOperators.ValueMember = "Operator";
            comboOperators.DataSource = tb;
        }

        private void btPlus_Click(object sender, EventArgs e)
        {
            // The null check skips raising the event when no handler is attached.
            if (AddRuleClicked != null)
            {
                AddRuleClicked(this, new EventArgs());
            }
        }

        private void btMinus_Click(object sender, EventArgs e)
        {
            if (RemoveRuleClicked != null)
            {
                RemoveRuleClicked(this, new EventArgs());
            }
        }
      
    }
}
