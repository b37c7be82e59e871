/*
 * Dialog for creating or editing a mail rule: a name, a matching mode and variable-length lists of
 * condition rows and action rows. Built with an account, it starts with one empty condition row
 * and one empty action row. Built with an existing rule, it looks up that rule's account and fills
 * the rows from the rule. Callers read CurrentRule, CreateForAllAccounts and ExecuteNow after the
 * form closes with OK. Closing with OK is blocked while the name fails validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using EmailModule.Rules;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraEditors.DXErrorProvider;

namespace EmailModule.Rules
{
    public class RuleCreator : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblRuleName;
        private DevExpress.XtraEditors.TextEdit teName;
        private DevExpress.XtraEditors.LabelControl lblConditions;
        private DevExpress.XtraEditors.RadioGroup rgConditions;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private System.Windows.Forms.FlowLayoutPanel flpActions;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.FlowLayoutPanel flpConditions;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl lblAccount;
        private DevExpress.XtraEditors.CheckEdit chkAllAccs;
        private DevExpress.XtraEditors.CheckEdit chkExecuteNow;

        /// <summary>
        /// Rule being edited, or null when a new rule is being created; CurrentRule writes the form
        /// values back into this same object.
        /// </summary>
        MailRule myRule = null;
        MailAccount acc = null;

        public RuleCreator(MailAccount account)
        {
            InitializeComponent();
            acc = account;
        }

        /// <summary>
        /// Edit mode: the account comes from the rule's AccountNr, and applying the rule to all
        /// accounts is disabled because only the one existing rule is changed.
        /// </summary>
        public RuleCreator(MailRule rule)
        {
            InitializeComponent();
            acc = EmailApp.Instance.GetMailAccount(rule.AccountNr);
            this.myRule = rule;
            chkAllAccs.Enabled = false;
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
        /// Layout is built from resources. The three radio items are in the order that
        /// SelectedMatching and setRule map to All, Any and None. teName has an IsNotBlank rule
        /// that the closing handler checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RuleCreator));
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.lblRuleName = new DevExpress.XtraEditors.LabelControl();
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.lblConditions = new DevExpress.XtraEditors.LabelControl();
            this.rgConditions = new DevExpress.XtraEditors.RadioGroup();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.flpActions = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.flpConditions = new System.Windows.Forms.FlowLayoutPanel();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lblAccount = new DevExpress.XtraEditors.LabelControl();
            this.chkAllAccs = new DevExpress.XtraEditors.CheckEdit();
            this.chkExecuteNow = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgConditions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllAccs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExecuteNow.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRuleName
            // 
            this.lblRuleName.AccessibleDescription = null;
            this.lblRuleName.AccessibleName = null;
            resources.ApplyResources(this.lblRuleName, "lblRuleName");
            this.lblRuleName.Name = "lblRuleName";
            // 
            // teName
            // 
            resources.ApplyResources(this.teName, "teName");
            this.teName.BackgroundImage = null;
            this.teName.EditValue = null;
            this.teName.Name = "teName";
            this.teName.Properties.AccessibleDescription = null;
            this.teName.Properties.AccessibleName = null;
            this.teName.Properties.AutoHeight = ((bool)(resources.GetObject("teName.Properties.AutoHeight")));
            this.teName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teName.Properties.Mask.AutoComplete")));
            this.teName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teName.Properties.Mask.BeepOnError")));
            this.teName.Properties.Mask.EditMask = resources.GetString("teName.Properties.Mask.EditMask");
            this.teName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teName.Properties.Mask.IgnoreMaskBlank")));
            this.teName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teName.Properties.Mask.MaskType")));
            this.teName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teName.Properties.Mask.PlaceHolder")));
            this.teName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teName.Properties.Mask.SaveLiteral")));
            this.teName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teName.Properties.Mask.ShowPlaceHolders")));
            this.teName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teName.Properties.NullValuePrompt = resources.GetString("teName.Properties.NullValuePrompt");
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule1, "conditionValidationRule1");
            this.dxValidationProvider1.SetValidationRule(this.teName, conditionValidationRule1);
            // 
            // lblConditions
            // 
            this.lblConditions.AccessibleDescription = null;
            this.lblConditions.AccessibleName = null;
            resources.ApplyResources(this.lblConditions, "lblConditions");
            this.lblConditions.Name = "lblConditions";
            // 
            // rgConditions
            // 
            resources.ApplyResources(this.rgConditions, "rgConditions");
            this.rgConditions.BackgroundImage = null;
            this.rgConditions.EditValue = null;
            this.rgConditions.Name = "rgConditions";
            this.rgConditions.Properties.AccessibleDescription = null;
            this.rgConditions.Properties.AccessibleName = null;
            this.rgConditions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgConditions.Properties.Appearance.Options.UseBackColor = true;
            this.rgConditions.Properties.Columns = 3;
            this.rgConditions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgConditions.Properties.Items"), resources.GetString("rgConditions.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgConditions.Properties.Items2"), resources.GetString("rgConditions.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgConditions.Properties.Items4"), resources.GetString("rgConditions.Properties.Items5"))});
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = null;
            this.btCancel.AccessibleName = null;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackgroundImage = null;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // btOK
            // 
            this.btOK.AccessibleDescription = null;
            this.btOK.AccessibleName = null;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.BackgroundImage = null;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // flpActions
            // 
            this.flpActions.AccessibleDescription = null;
            this.flpActions.AccessibleName = null;
            resources.ApplyResources(this.flpActions, "flpActions");
            this.flpActions.BackgroundImage = null;
            this.flpActions.Font = null;
            this.flpActions.ForeColor = System.Drawing.Color.Black;
            this.flpActions.Name = "flpActions";
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // panelControl1
            // 
            this.panelControl1.AccessibleDescription = null;
            this.panelControl1.AccessibleName = null;
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.flpConditions);
            this.panelControl1.Name = "panelControl1";
            // 
            // flpConditions
            // 
            this.flpConditions.AccessibleDescription = null;
            this.flpConditions.AccessibleName = null;
            resources.ApplyResources(this.flpConditions, "flpConditions");
            this.flpConditions.BackgroundImage = null;
            this.flpConditions.Font = null;
            this.flpConditions.Name = "flpConditions";
            // 
            // panelControl2
            // 
            this.panelControl2.AccessibleDescription = null;
            this.panelControl2.AccessibleName = null;
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Controls.Add(this.flpActions);
            this.panelControl2.Name = "panelControl2";
            // 
            // lblAccount
            // 
            this.lblAccount.AccessibleDescription = null;
            this.lblAccount.AccessibleName = null;
            resources.ApplyResources(this.lblAccount, "lblAccount");
            this.lblAccount.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAccount.Appearance.Options.UseFont = true;
            this.lblAccount.Name = "lblAccount";
            // 
            // chkAllAccs
            // 
            resources.ApplyResources(this.chkAllAccs, "chkAllAccs");
            this.chkAllAccs.BackgroundImage = null;
            this.chkAllAccs.Name = "chkAllAccs";
            this.chkAllAccs.Properties.AccessibleDescription = null;
            this.chkAllAccs.Properties.AccessibleName = null;
            this.chkAllAccs.Properties.AutoHeight = ((bool)(resources.GetObject("chkAllAccs.Properties.AutoHeight")));
            this.chkAllAccs.Properties.Caption = resources.GetString("chkAllAccs.Properties.Caption");
            this.chkAllAccs.Properties.DisplayValueChecked = resources.GetString("chkAllAccs.Properties.DisplayValueChecked");
            this.chkAllAccs.Properties.DisplayValueGrayed = resources.GetString("chkAllAccs.Properties.DisplayValueGrayed");
            this.chkAllAccs.Properties.DisplayValueUnchecked = resources.GetString("chkAllAccs.Properties.DisplayValueUnchecked");
            // 
            // chkExecuteNow
            // 
            resources.ApplyResources(this.chkExecuteNow, "chkExecuteNow");
            this.chkExecuteNow.BackgroundImage = null;
            this.chkExecuteNow.Name = "chkExecuteNow";
            this.chkExecuteNow.Properties.AccessibleDescription = null;
            this.chkExecuteNow.Properties.AccessibleName = null;
            this.chkExecuteNow.Properties.AutoHeight = ((bool)(resources.GetObject("chkExecuteNow.Properties.AutoHeight")));
            this.chkExecuteNow.Properties.Caption = resources.GetString("chkExecuteNow.Properties.Caption");
            this.chkExecuteNow.Properties.DisplayValueChecked = resources.GetString("chkExecuteNow.Properties.DisplayValueChecked");
            this.chkExecuteNow.Properties.DisplayValueGrayed = resources.GetString("chkExecuteNow.Properties.DisplayValueGrayed");
            this.chkExecuteNow.Properties.DisplayValueUnchecked = resources.GetString("chkExecuteNow.Properties.DisplayValueUnchecked");
            // 
            // RuleCreator
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkExecuteNow);
            this.Controls.Add(this.chkAllAccs);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.rgConditions);
            this.Controls.Add(this.lblConditions);
            this.Controls.Add(this.teName);
            this.Controls.Add(this.lblRuleName);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RuleCreator";
            this.Load += new System.EventHandler(this.RuleCreator_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RuleCreator_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgConditions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAllAccs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExecuteNow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void RuleCreator_Load(object sender, EventArgs e)
        {
            // The protocol name is inserted into the account label and the all-accounts caption,
            // and the account's IMAP flag is passed on to every action row.
            string protocol = acc.IsImap ? "Imap" : "Pop3";
            lblAccount.Text = String.Format(MailRuleStrings.ACCOUNT, acc.AccountName, protocol);
            chkAllAccs.Text = String.Format(MailRuleStrings.CHK_ALL, protocol);
            
            // A new rule gets one blank condition row, one blank action row and the first matching
            // option. An edited rule gets one row for each stored condition and action, so a rule
            // with an empty list shows no row of that kind.
            if (this.myRule == null)
            {
                addCondition();
                addAction();
                rgConditions.SelectedIndex = 0;
            }
            else
                setRule(this.myRule);

            flpConditions.BringToFront();
        }

        /// <summary>
        /// Reads the form into a rule. In edit mode it changes and returns the original object
        /// instead of a copy, so the caller's reference is updated even before saving. Each read in
        /// create mode builds a new MailRule.
        /// </summary>
        public MailRule CurrentRule
        {
            get
            {
                MailRule rule = new MailRule();

                if (this.myRule != null)
                    rule = this.myRule;

                rule.Name = this.teName.Text;
                rule.Match = SelectedMatching;
                rule.Conditions = CurrentConditions;
                rule.Actions = CurrentActions;

                return rule;
            }
        }

        public  bool CreateForAllAccounts
        {
            get
            {
                return chkAllAccs.Checked;
            }
        }

        public bool ExecuteNow
        {
            get
            {
                return chkExecuteNow.Checked;
            }
        }

        private void setRule(MailRule rule)
        {
            this.teName.Text = rule.Name;

            // Inverse of SelectedMatching: All maps to index 0, Any to 1, and any other value to
            // 2.
            if (rule.Match == MailRule.Matching.All)
                rgConditions.SelectedIndex = 0;
            else if (rule.Match == MailRule.Matching.Any)
                rgConditions.SelectedIndex = 1;
            else
                rgConditions.SelectedIndex = 2;

            loadConditions(rule);
            loadActions(rule);            
        }

   
        private MailRule.Matching SelectedMatching
        {
            get
            {
                // Any index other than 0 or 1, including -1 when nothing is selected, gives None.
                if (rgConditions.SelectedIndex == 0)
                    return MailRule.Matching.All;
                else if (rgConditions.SelectedIndex == 1)
                    return MailRule.Matching.Any;
                else
                    return MailRule.Matching.None;
            }
        }

        private List<MailRuleCondition> CurrentConditions
        { 
            get
            {
                List<MailRuleCondition> conditions = new List<MailRuleCondition>();

                // Rows are read in panel order. A child that is not a RuleCreatorCondition gives
                // null from "as"; the resulting exception is swallowed, as is any thrown by the
                // Condition getter, so such rows are silently left out of the list.
                foreach (Control c in flpConditions.Controls)
                {
                    try 
	                { 
		                RuleCreatorCondition condition = c as RuleCreatorCondition;
                        conditions.Add(condition.Condition);
	                }
	                catch
	                {
	                }
                }

                return conditions;
            }
        }
        
        private List<MailRuleAction> CurrentActions
        {
            get
            {
                List<MailRuleAction> actions = new List<MailRuleAction>();

                // Same scheme as CurrentConditions: controls that are not action rows, or whose
                // Action getter throws, are skipped rather than reported.
                foreach (Control c in flpActions.Controls)
                {
                    try
                    {
                        RuleCreatorAction action = c as RuleCreatorAction;
                        actions.Add(action.Action);
                    }
                    catch
                    {
                    }
                }

                return actions;
            }
        }

        #region Conditions
        private void loadConditions(MailRule rule)
        {
            foreach (MailRuleCondition condition in rule.Conditions)
                addCondition(condition);
        }

        /// <summary>
        /// Appends a blank row and wires its plus and minus buttons back into this form. The first
        /// row's minus button is turned on only once there are at least two rows, so a single row
        /// cannot be removed.
        /// </summary>
        private void addCondition()
        {
            RuleCreatorCondition ruleCondition = new RuleCreatorCondition();
            ruleCondition.AddRuleClicked += new EventHandler(condition_AddRuleClicked);
            ruleCondition.RemoveRuleClicked += new EventHandler(condition_RemoveRuleClicked);
            flpConditions.Controls.Add(ruleCondition);

            if (flpConditions.Controls.Count > 1)
            {
                RuleCreatorCondition firstCondition = flpConditions.Controls[0] as RuleCreatorCondition;
                firstCondition.SetMinusButtonStatus(true);
            }
            else
            {
                RuleCreatorCondition firstCondition = flpConditions.Controls[0] as RuleCreatorCondition;
                firstCondition.SetMinusButtonStatus(false);
            }
        }

        /// <summary>
        /// Same as the blank overload but prefilled from a stored condition; used when loading a
        /// rule for editing.
        /// </summary>
        private void addCondition(MailRuleCondition Condition)
        {
            RuleCreatorCondition ruleCondition = new RuleCreatorCondition(Condition);           
            ruleCondition.AddRuleClicked += new EventHandler(condition_AddRuleClicked);
            ruleCondition.RemoveRuleClicked += new EventHandler(condition_RemoveRuleClicked);
            flpConditions.Controls.Add(ruleCondition);
            
            if (flpConditions.Controls.Count > 1)
            {
                RuleCreatorCondition firstCondition = flpConditions.Controls[0] as RuleCreatorCondition;
                firstCondition.SetMinusButtonStatus(true);
            }
            else
            {
                RuleCreatorCondition firstCondition = flpConditions.Controls[0] as RuleCreatorCondition;
                firstCondition.SetMinusButtonStatus(false);
            }
        }

        /// <summary>
        /// When only one row remains, its minus button is turned off again, keeping at least one
        /// condition row visible.
        /// </summary>
        private void removeCondition(RuleCreatorCondition condition)
        {
            flpConditions.Controls.Remove(condition);

            if (flpConditions.Controls.Count == 1)
            {
                RuleCreatorCondition firstCondition = flpConditions.Controls[0] as RuleCreatorCondition;
                firstCondition.SetMinusButtonStatus(false);
            }
        }

        private void condition_RemoveRuleClicked(object sender, EventArgs e)
        {
            RuleCreatorCondition condition = sender as RuleCreatorCondition;
            removeCondition(condition);
        }

        private void condition_AddRuleClicked(object sender, EventArgs e)
        {
            addCondition();
        }
        #endregion

        #region Actions
        private void loadActions(MailRule rule)
        {
            foreach (MailRuleAction action in rule.Actions)
                addAction(action);
        }

        /// <summary>
        /// Each action row gets the account's IMAP flag; the minus button rule is the same as for
        /// condition rows.
        /// </summary>
        private void addAction()
        {
            RuleCreatorAction ruleAction = new RuleCreatorAction(acc.IsImap);
            ruleAction.AddActionClicked += new EventHandler(action_AddActionClicked);
            ruleAction.RemoveActionClicked += new EventHandler(action_RemoveActionClicked);
            flpActions.Controls.Add(ruleAction);

            if (flpActions.Controls.Count > 1)
            {
                RuleCreatorAction firstAction = flpActions.Controls[0] as RuleCreatorAction;
                firstAction.SetMinusButtonStatus(true);
            }
            else
            {
                
                RuleCreatorAction firstAction = flpActions.Controls[0] as RuleCreatorAction;
                firstAction.SetMinusButtonStatus(false);
            }
        }

        private void addAction(MailRuleAction Action)
        {
            RuleCreatorAction ruleAction = new RuleCreatorAction(Action, acc.IsImap);
            ruleAction.AddActionClicked += new EventHandler(action_AddActionClicked);
            ruleAction.RemoveActionClicked += new EventHandler(action_RemoveActionClicked);
            flpActions.Controls.Add(ruleAction);
            
            if (flpActions.Controls.Count > 1)
            {
                RuleCreatorAction firstAction = flpActions.Controls[0] as RuleCreatorAction;
                firstAction.SetMinusButtonStatus(true);
            }
            else
            {
                RuleCreatorAction firstAction = flpActions.Controls[0] as RuleCreatorAction;
                firstAction.SetMinusButtonStatus(false);
            }
        }

        /// <summary>
        /// When only one action row remains, its minus button is turned off again.
        /// </summary>
        private void removeAction(RuleCreatorAction action)
        {
            flpActions.Controls.Remove(action);

            if (flpActions.Controls.Count == 1)
            {
                RuleCreatorAction firstAction = flpActions.Controls[0] as RuleCreatorAction;
                firstAction.SetMinusButtonStatus(false);
            }
        }

        private void action_RemoveActionClicked(object sender, EventArgs e)
        {
            RuleCreatorAction action = sender as RuleCreatorAction;
            removeAction(action);
        }

        private void action_AddActionClicked(object sender, EventArgs e)
        {
            addAction();
        }
        #endregion

        /// <summary>
        /// Cancel always closes. OK closes only when validation passes, which here means the rule
        /// name is not blank; otherwise the form stays open.
        /// </summary>
        private void RuleCreator_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!dxValidationProvider1.Validate() && (DialogResult == DialogResult.OK))
                e.Cancel = true;
        }
    }


}
