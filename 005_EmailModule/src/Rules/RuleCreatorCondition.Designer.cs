namespace EmailModule.Rules
{
    partial class RuleCreatorCondition
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.textEditValue = new DevExpress.XtraEditors.TextEdit();
            this.btPlus = new DevExpress.XtraEditors.SimpleButton();
            this.btMinus = new DevExpress.XtraEditors.SimpleButton();
            this.comboFields = new System.Windows.Forms.ComboBox();
            this.comboOperators = new System.Windows.Forms.ComboBox();
            this.deValue = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deValue.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditValue
            // 
            this.textEditValue.Location = new System.Drawing.Point(369, 1);
            this.textEditValue.Name = "textEditValue";
            this.textEditValue.Size = new System.Drawing.Size(195, 20);
            this.textEditValue.TabIndex = 2;
            // 
            // btPlus
            // 
            this.btPlus.Location = new System.Drawing.Point(574, 1);
            this.btPlus.Name = "btPlus";
            this.btPlus.Size = new System.Drawing.Size(20, 20);
            this.btPlus.TabIndex = 3;
            this.btPlus.Text = "+";
            this.btPlus.Click += new System.EventHandler(this.btPlus_Click);
            // 
            // btMinus
            // 
            this.btMinus.Location = new System.Drawing.Point(601, 1);
            this.btMinus.Name = "btMinus";
            this.btMinus.Size = new System.Drawing.Size(20, 20);
            this.btMinus.TabIndex = 4;
            this.btMinus.Text = "-";
            this.btMinus.Click += new System.EventHandler(this.btMinus_Click);
            // 
            // comboFields
            // 
            this.comboFields.FormattingEnabled = true;
            // choice lists: Mono's editable combo box loses its selection when a choice is taken with Enter
            this.comboFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFields.Location = new System.Drawing.Point(3, 1);
            this.comboFields.Name = "comboFields";
            this.comboFields.Size = new System.Drawing.Size(181, 21);
            this.comboFields.TabIndex = 5;
            this.comboFields.SelectedIndexChanged += new System.EventHandler(this.comboFields_SelectedIndexChanged);
            // 
            // comboOperators
            // 
            this.comboOperators.FormattingEnabled = true;
            this.comboOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOperators.Location = new System.Drawing.Point(190, 1);
            this.comboOperators.Name = "comboOperators";
            this.comboOperators.Size = new System.Drawing.Size(172, 21);
            this.comboOperators.TabIndex = 6;
            // 
            // deValue
            // 
            this.deValue.EditValue = null;
            this.deValue.Location = new System.Drawing.Point(369, 1);
            this.deValue.Name = "deValue";
            this.deValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deValue.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deValue.Size = new System.Drawing.Size(195, 20);
            this.deValue.TabIndex = 7;
            // 
            // RuleCreatorCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deValue);
            this.Controls.Add(this.comboOperators);
            this.Controls.Add(this.comboFields);
            this.Controls.Add(this.btMinus);
            this.Controls.Add(this.btPlus);
            this.Controls.Add(this.textEditValue);
            this.Name = "RuleCreatorCondition";
            this.Size = new System.Drawing.Size(623, 22);
            this.Load += new System.EventHandler(this.RuleCreatorCondition_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deValue.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textEditValue;
        private DevExpress.XtraEditors.SimpleButton btPlus;
        private DevExpress.XtraEditors.SimpleButton btMinus;
        private System.Windows.Forms.ComboBox comboFields;
        private System.Windows.Forms.ComboBox comboOperators;
        private DevExpress.XtraEditors.DateEdit deValue;
    }
}
