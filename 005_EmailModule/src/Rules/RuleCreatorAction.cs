/*
 * Shows one editable row of a mail-rule editor, where the user picks an action in one combo box
 * and, for some actions, a folder, a category or a forward text in a second control at the same
 * spot. The constructors only store the optional starting action and the IMAP flag. The Load
 * handler fills the action list and then replays the stored action through SetAction, which needs
 * that list in place to select by value. The Action property reads the controls back into a new
 * MailRuleAction. The plus and minus buttons only raise events, so the hosting container adds or
 * removes rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using BLL;

namespace EmailModule.Rules
{
    public class RuleCreatorAction : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Raised with this control as sender so the host can tell which row asked for removal; the
        /// control never removes itself.
        /// </summary>
        public event EventHandler RemoveActionClicked;
        public event EventHandler AddActionClicked;

        /// <summary>
        /// Starting action from the second constructor; it is replayed on Load and returned by
        /// Action while no action is selected.
        /// </summary>
        private MailRuleAction myAction;
        private bool isImapAccount;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboAction;
        private DevExpress.XtraEditors.SimpleButton btPlus;
        private DevExpress.XtraEditors.SimpleButton btMinus;
        private System.Windows.Forms.ComboBox comboValue;
        private DevExpress.XtraEditors.TextEdit teValue;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;

        #region Constructors

        public RuleCreatorAction(bool imapAcc)
        {
            InitializeComponent();
            isImapAccount = imapAcc;
        }

        public RuleCreatorAction(MailRuleAction action, bool imapAcc)
        {
            InitializeComponent();
            myAction = action;
            isImapAccount = imapAcc;
        }

        #endregion // Constructors

        /// <summary>
        /// The event is raised only when someone has subscribed; with no subscriber the click does
        /// nothing.
        /// </summary>
        private void btPlus_Click(object sender, EventArgs e)
        {
            if (AddActionClicked != null)
                AddActionClicked(this, new EventArgs());
        }

        private void btMinus_Click(object sender, EventArgs e)
        {
            if (RemoveActionClicked != null)
                RemoveActionClicked(this, new EventArgs());
        }

        /// <summary>
        /// Lets the host block removal of this row; nothing inside the control changes the button's
        /// enabled state.
        /// </summary>
        internal void SetMinusButtonStatus(bool enable)
        {
            this.btMinus.Enabled = enable;
        }

        private void RuleCreatorAction_Load(object sender, EventArgs e)
        {
            // The list must be bound first, because SetAction selects the action by its enum
            // value.
            fillActions();
            if (myAction != null)
            {
                SetAction(myAction);
            }

            // Loading images
            pictureEdit1.Image = MailRes.Error;
        }

        /// <summary>
        /// For IMAP accounts only Fwd, MarkRead and Categorize are offered, so a stored Move, Copy
        /// or Delete action has no matching entry there.
        /// </summary>
        private void fillActions()
        {
            DataTable ds = new DataTable();
            ds.Columns.Add("Text", typeof(string));
            // object column: Mono stores an enum-typed column as Int32, which SetAction would not find
            ds.Columns.Add("Action", typeof(object));

            // Except move or copy option when it is an IMAP account
            if (!isImapAccount)
            {
                ds.Rows.Add(new object[] { MailRuleStrings.AC_MOVE, MailRuleAction.Actions.Move });
                ds.Rows.Add(new object[] { MailRuleStrings.AC_COPY, MailRuleAction.Actions.Copy });
            }

            ds.Rows.Add(new object[] { MailRuleStrings.AC_FWD, MailRuleAction.Actions.Fwd });
            ds.Rows.Add(new object[] { MailRuleStrings.AC_MARKREAD, MailRuleAction.Actions.MarkRead });
            ds.Rows.Add(new object[] { MailRuleStrings.AC_CATEGORIZE, MailRuleAction.Actions.Categorize });
            
            // Except delete option when it is an IMAP account
            if (!isImapAccount)
            {
                ds.Rows.Add(new object[] { MailRuleStrings.AC_DELETE, MailRuleAction.Actions.Delete });
            }

            comboAction.DisplayMember = "Text";
            comboAction.ValueMember = "Action";
            comboAction.DataSource = ds;
        }

        /// <summary>
        /// Both value controls share one position, so BringToFront decides which is seen. In the
        /// Move, Copy and Fwd branches the other control is covered rather than hidden.
        /// </summary>
        private void comboAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // Unboxing a null SelectedValue into the enum would throw, so the handler returns
            // while nothing is selected.
            if (cb.SelectedValue == null) return;
            MailRuleAction.Actions sv = (MailRuleAction.Actions)cb.SelectedValue;

            if (sv == MailRuleAction.Actions.Move || sv == MailRuleAction.Actions.Copy)
            {
                // Dropping the old binding first clears the folder or category list left from a
                // previous choice before the new list is bound.
                comboValue.DataSource = null;
                fillMailFolders();

                comboValue.Visible = true;
                comboValue.BringToFront();
            }
            else if (sv == MailRuleAction.Actions.Fwd )
            {
                teValue.Visible = true;
                teValue.BringToFront();
            }
            else if (sv == MailRuleAction.Actions.Categorize)
            {
                comboValue.DataSource = null;
                fillCategories();
                comboValue.Visible = true;
                comboValue.BringToFront();
            }
            else if (sv == MailRuleAction.Actions.MarkRead || sv == MailRuleAction.Actions.Delete)
            {
                comboValue.Visible = false;
                teValue.Visible = false;
            }
        }

        /// <summary>
        /// Categories are keyed by colour as an ARGB int, so a Categorize rule stores that int, and
        /// SetAction matches on it. Two categories with the same colour cannot be told apart by
        /// value.
        /// </summary>
        private void fillCategories()
        {
            DataTable ds = new DataTable();
            ds.Columns.Add("Text", typeof(string));
            ds.Columns.Add("IntColor", typeof(int));
            XPCollection<Category> cs = App.Instance.GetCategories(App.Instance.GetAppSession(), false);

            foreach (Category c in cs)
            {
                ds.Rows.Add(new object[] { c.Name, c.Color.ToArgb() });
            }

            comboValue.DataSource = ds;
            comboValue.DisplayMember = "Text";
            comboValue.ValueMember = "IntColor";
        }

        /// <summary>
        /// A Move or Copy rule stores the folder's absolute path. Folders with any of six fixed
        /// IDs, and every IMAP folder, are left out of the list.
        /// </summary>
        private void fillMailFolders()
        {
            DataTable ds = new DataTable();
            ds.Columns.Add("Text", typeof(string));
            ds.Columns.Add("Path", typeof(string));

            foreach (MailFolder mf in EmailApp.Instance.MailFolderList)
            {
                if(mf.FolderID.ToString() != "00000000-0000-0000-0000-000000003300" && mf.FolderID.ToString() != "00000000-0000-0000-0000-000000003301"
                    && mf.FolderID.ToString() != "00000000-0000-0000-0000-000000003303" && mf.FolderID.ToString() != "00000000-0000-0000-0000-000000003304"
                    && mf.FolderID.ToString() != "00000000-0000-0000-0000-000000003305" && mf.FolderID.ToString() != "00000000-0000-0000-0000-000000003306" && !mf.IsImap )
                {
                    ds.Rows.Add(new object[] { mf.DisplayName, mf.PathAbsolute });
                }
            }
            // The combo box shows the table's default view, so sorting that view orders the
            // dropdown by display name.
            ds.DefaultView.Sort = "Text";
            comboValue.DisplayMember = "Text";
            comboValue.ValueMember = "Path";
            comboValue.DataSource = ds;
        }

        /// <summary>
        /// Each read builds a fresh object from the current controls. For example, Fwd with text
        /// "x" gives Value "x", while MarkRead and Delete give null. With no action selected it
        /// returns the stored action, which is null after the first constructor.
        /// </summary>
        public MailRuleAction Action
        {
            get
            {
                if (comboAction.SelectedValue == null) return myAction;
                MailRuleAction action = new MailRuleAction();
                action.Action = (MailRuleAction.Actions) comboAction.SelectedValue;
                if (action.Action == MailRuleAction.Actions.Move || action.Action == MailRuleAction.Actions.Copy || action.Action == MailRuleAction.Actions.Categorize)
                {
                    // This is a path string for folders, an ARGB int for categories, or null when
                    // no entry is selected.
                    action.Value = comboValue.SelectedValue;
                }
                else if (action.Action == MailRuleAction.Actions.Fwd)
                {
                    action.Value = teValue.Text;
                }
                else if (action.Action == MailRuleAction.Actions.MarkRead || action.Action == MailRuleAction.Actions.Delete)
                {
                    action.Value = null;
                }
                return action;
            }
        }

        /// <summary>
        /// Selecting the action raises comboAction_SelectedIndexChanged when the index changes,
        /// which fills comboValue for Move, Copy and Categorize before the value is set below.
        /// </summary>
        public void SetAction(MailRuleAction action)
        {
            this.comboAction.SelectedValue = action.Action;

            // Actions without a value stop here. A Move or Copy rule with a null value therefore
            // shows no folder and no warning icon.
            if (action.Value == null) return;

            if (action.Action == MailRuleAction.Actions.Move || action.Action == MailRuleAction.Actions.Copy)
            {
                comboValue.SelectedValue = action.Value;
                // If the mail folder has been deleted, indicates it with an icon
                if (comboValue.SelectedValue == null)
                {
                    // The icon stays until comboValue_SelectedIndexChanged hides it on the next
                    // value selection.
                    pictureEdit1.Visible = true;
                    pictureEdit1.ToolTip = MailRuleStrings.VAL_FOLDER;
                   
                }
            }
            else if (action.Action == MailRuleAction.Actions.Categorize)
            {
                comboValue.SelectedValue = action.Value;
                // If the category has been deleted, indicates it with an icon
                if (comboValue.SelectedValue == null)
                {
                    pictureEdit1.Visible = true;
                    pictureEdit1.ToolTip = MailRuleStrings.VAL_CAT;
                }
            }
            else if (action.Action == MailRuleAction.Actions.Fwd)
            {
                // The forward value is stored as an object and shown through ToString.
                teValue.Text = action.Value.ToString();
            }
        }

        private void comboValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking any value clears the missing-folder or missing-category warning that
            // SetAction may have shown.
            this.pictureEdit1.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// comboValue and teValue share location (280, 1) and width 213, so only the one in front
        /// is seen. The warning icon sits between them and the plus and minus buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboAction = new System.Windows.Forms.ComboBox();
            this.btPlus = new DevExpress.XtraEditors.SimpleButton();
            this.btMinus = new DevExpress.XtraEditors.SimpleButton();
            this.comboValue = new System.Windows.Forms.ComboBox();
            this.teValue = new DevExpress.XtraEditors.TextEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.teValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboAction
            // 
            this.comboAction.FormattingEnabled = true;
            // choice lists: Mono's editable combo box loses its selection when a choice is taken with Enter
            this.comboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAction.Location = new System.Drawing.Point(3, 1);
            this.comboAction.Name = "comboAction";
            this.comboAction.Size = new System.Drawing.Size(271, 21);
            this.comboAction.TabIndex = 0;
            this.comboAction.SelectedIndexChanged += new System.EventHandler(this.comboAction_SelectedIndexChanged);
            // 
            // btPlus
            // 
            this.btPlus.Location = new System.Drawing.Point(574, 1);
            this.btPlus.Name = "btPlus";
            this.btPlus.Size = new System.Drawing.Size(20, 20);
            this.btPlus.TabIndex = 1;
            this.btPlus.Text = "+";
            this.btPlus.Click += new System.EventHandler(this.btPlus_Click);
            // 
            // btMinus
            // 
            this.btMinus.Location = new System.Drawing.Point(601, 1);
            this.btMinus.Name = "btMinus";
            this.btMinus.Size = new System.Drawing.Size(20, 20);
            this.btMinus.TabIndex = 2;
            this.btMinus.Text = "-";
            this.btMinus.Click += new System.EventHandler(this.btMinus_Click);
            // 
            // comboValue
            // 
            this.comboValue.FormattingEnabled = true;
            this.comboValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValue.Location = new System.Drawing.Point(280, 1);
            this.comboValue.Name = "comboValue";
            this.comboValue.Size = new System.Drawing.Size(213, 21);
            this.comboValue.TabIndex = 3;
            this.comboValue.SelectedIndexChanged += new System.EventHandler(this.comboValue_SelectedIndexChanged);
            // 
            // teValue
            // 
            this.teValue.Location = new System.Drawing.Point(280, 1);
            this.teValue.Name = "teValue";
            this.teValue.Size = new System.Drawing.Size(213, 20);
            this.teValue.TabIndex = 4;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(495, 3);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(15, 15);
            this.pictureEdit1.TabIndex = 6;
            this.pictureEdit1.Visible = false;
            // 
            // RuleCreatorAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.teValue);
            this.Controls.Add(this.comboValue);
            this.Controls.Add(this.btMinus);
            this.Controls.Add(this.btPlus);
            this.Controls.Add(this.comboAction);
            this.Name = "RuleCreatorAction";
            this.Size = new System.Drawing.Size(623, 22);
            this.Load += new System.EventHandler(this.RuleCreatorAction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.teValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
