namespace ActivityFeed.Forms.AttachmentPanels
{
    partial class AttachmentEvent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentEvent));
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule4 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.labelEnd = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.timeEnd = new DevExpress.XtraEditors.TimeEdit();
            this.timeStart = new DevExpress.XtraEditors.TimeEdit();
            this.teEventName = new DevExpress.XtraEditors.TextEdit();
            this.teLocation = new DevExpress.XtraEditors.TextEdit();
            this.dateEnd = new DevExpress.XtraEditors.DateEdit();
            this.dateStart = new DevExpress.XtraEditors.DateEdit();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEventName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.AccessibleDescription = null;
            this.groupBox.AccessibleName = null;
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.BackColor = System.Drawing.Color.Transparent;
            this.groupBox.BackgroundImage = null;
            this.groupBox.Controls.Add(this.labelEnd);
            this.groupBox.Controls.Add(this.labelStart);
            this.groupBox.Controls.Add(this.timeEnd);
            this.groupBox.Controls.Add(this.timeStart);
            this.groupBox.Controls.Add(this.teEventName);
            this.groupBox.Controls.Add(this.teLocation);
            this.groupBox.Controls.Add(this.dateEnd);
            this.groupBox.Controls.Add(this.dateStart);
            this.groupBox.Font = null;
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // labelEnd
            // 
            this.labelEnd.AccessibleDescription = null;
            this.labelEnd.AccessibleName = null;
            resources.ApplyResources(this.labelEnd, "labelEnd");
            this.labelEnd.Font = null;
            this.labelEnd.Name = "labelEnd";
            // 
            // labelStart
            // 
            this.labelStart.AccessibleDescription = null;
            this.labelStart.AccessibleName = null;
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.Font = null;
            this.labelStart.Name = "labelStart";
            // 
            // timeEnd
            // 
            resources.ApplyResources(this.timeEnd, "timeEnd");
            this.timeEnd.BackgroundImage = null;
            this.timeEnd.EditValue = null;
            this.timeEnd.Name = "timeEnd";
            this.timeEnd.Properties.AccessibleDescription = null;
            this.timeEnd.Properties.AccessibleName = null;
            this.timeEnd.Properties.AutoHeight = ((bool)(resources.GetObject("timeEnd.Properties.AutoHeight")));
            this.timeEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEnd.Properties.DisplayFormat.FormatString = "t";
            this.timeEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeEnd.Properties.EditFormat.FormatString = "t";
            this.timeEnd.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.timeEnd.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("timeEnd.Properties.Mask.AutoComplete")));
            this.timeEnd.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("timeEnd.Properties.Mask.BeepOnError")));
            this.timeEnd.Properties.Mask.EditMask = resources.GetString("timeEnd.Properties.Mask.EditMask");
            this.timeEnd.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("timeEnd.Properties.Mask.IgnoreMaskBlank")));
            this.timeEnd.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("timeEnd.Properties.Mask.MaskType")));
            this.timeEnd.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("timeEnd.Properties.Mask.PlaceHolder")));
            this.timeEnd.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("timeEnd.Properties.Mask.SaveLiteral")));
            this.timeEnd.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("timeEnd.Properties.Mask.ShowPlaceHolders")));
            this.timeEnd.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("timeEnd.Properties.Mask.UseMaskAsDisplayFormat")));
            this.timeEnd.Properties.NullValuePrompt = resources.GetString("timeEnd.Properties.NullValuePrompt");
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule1, "conditionValidationRule1");
            this.dxValidationProvider1.SetValidationRule(this.timeEnd, conditionValidationRule1);
            this.timeEnd.EditValueChanged += new System.EventHandler(this.timeEnd_EditValueChanged);
            // 
            // timeStart
            // 
            resources.ApplyResources(this.timeStart, "timeStart");
            this.timeStart.BackgroundImage = null;
            this.timeStart.EditValue = null;
            this.timeStart.Name = "timeStart";
            this.timeStart.Properties.AccessibleDescription = null;
            this.timeStart.Properties.AccessibleName = null;
            this.timeStart.Properties.AutoHeight = ((bool)(resources.GetObject("timeStart.Properties.AutoHeight")));
            this.timeStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeStart.Properties.DisplayFormat.FormatString = "t";
            this.timeStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeStart.Properties.EditFormat.FormatString = "t";
            this.timeStart.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.timeStart.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("timeStart.Properties.Mask.AutoComplete")));
            this.timeStart.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("timeStart.Properties.Mask.BeepOnError")));
            this.timeStart.Properties.Mask.EditMask = resources.GetString("timeStart.Properties.Mask.EditMask");
            this.timeStart.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("timeStart.Properties.Mask.IgnoreMaskBlank")));
            this.timeStart.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("timeStart.Properties.Mask.MaskType")));
            this.timeStart.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("timeStart.Properties.Mask.PlaceHolder")));
            this.timeStart.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("timeStart.Properties.Mask.SaveLiteral")));
            this.timeStart.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("timeStart.Properties.Mask.ShowPlaceHolders")));
            this.timeStart.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("timeStart.Properties.Mask.UseMaskAsDisplayFormat")));
            this.timeStart.Properties.NullValuePrompt = resources.GetString("timeStart.Properties.NullValuePrompt");
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule2, "conditionValidationRule2");
            this.dxValidationProvider1.SetValidationRule(this.timeStart, conditionValidationRule2);
            this.timeStart.EditValueChanged += new System.EventHandler(this.timeStart_EditValueChanged);
            // 
            // teEventName
            // 
            resources.ApplyResources(this.teEventName, "teEventName");
            this.teEventName.BackgroundImage = null;
            this.teEventName.EditValue = null;
            this.teEventName.Name = "teEventName";
            this.teEventName.Properties.AccessibleDescription = null;
            this.teEventName.Properties.AccessibleName = null;
            this.teEventName.Properties.AutoHeight = ((bool)(resources.GetObject("teEventName.Properties.AutoHeight")));
            this.teEventName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teEventName.Properties.Mask.AutoComplete")));
            this.teEventName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teEventName.Properties.Mask.BeepOnError")));
            this.teEventName.Properties.Mask.EditMask = resources.GetString("teEventName.Properties.Mask.EditMask");
            this.teEventName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teEventName.Properties.Mask.IgnoreMaskBlank")));
            this.teEventName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teEventName.Properties.Mask.MaskType")));
            this.teEventName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teEventName.Properties.Mask.PlaceHolder")));
            this.teEventName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teEventName.Properties.Mask.SaveLiteral")));
            this.teEventName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teEventName.Properties.Mask.ShowPlaceHolders")));
            this.teEventName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teEventName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teEventName.Properties.NullValuePrompt = resources.GetString("teEventName.Properties.NullValuePrompt");
            this.teEventName.EditValueChanged += new System.EventHandler(this.teEventName_EditValueChanged);
            this.teEventName.Leave += new System.EventHandler(this.teEventName_Leave);
            // 
            // teLocation
            // 
            resources.ApplyResources(this.teLocation, "teLocation");
            this.teLocation.BackgroundImage = null;
            this.teLocation.EditValue = null;
            this.teLocation.Name = "teLocation";
            this.teLocation.Properties.AccessibleDescription = null;
            this.teLocation.Properties.AccessibleName = null;
            this.teLocation.Properties.AutoHeight = ((bool)(resources.GetObject("teLocation.Properties.AutoHeight")));
            this.teLocation.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teLocation.Properties.Mask.AutoComplete")));
            this.teLocation.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teLocation.Properties.Mask.BeepOnError")));
            this.teLocation.Properties.Mask.EditMask = resources.GetString("teLocation.Properties.Mask.EditMask");
            this.teLocation.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teLocation.Properties.Mask.IgnoreMaskBlank")));
            this.teLocation.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teLocation.Properties.Mask.MaskType")));
            this.teLocation.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teLocation.Properties.Mask.PlaceHolder")));
            this.teLocation.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teLocation.Properties.Mask.SaveLiteral")));
            this.teLocation.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teLocation.Properties.Mask.ShowPlaceHolders")));
            this.teLocation.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teLocation.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teLocation.Properties.NullValuePrompt = resources.GetString("teLocation.Properties.NullValuePrompt");
            this.teLocation.EditValueChanged += new System.EventHandler(this.teLocation_EditValueChanged);
            this.teLocation.Leave += new System.EventHandler(this.teLocation_Leave);
            // 
            // dateEnd
            // 
            resources.ApplyResources(this.dateEnd, "dateEnd");
            this.dateEnd.BackgroundImage = null;
            this.dateEnd.EditValue = null;
            this.dateEnd.Name = "dateEnd";
            this.dateEnd.Properties.AccessibleDescription = null;
            this.dateEnd.Properties.AccessibleName = null;
            this.dateEnd.Properties.AutoHeight = ((bool)(resources.GetObject("dateEnd.Properties.AutoHeight")));
            this.dateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEnd.Properties.Buttons"))))});
            this.dateEnd.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEnd.Properties.Mask.AutoComplete")));
            this.dateEnd.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEnd.Properties.Mask.BeepOnError")));
            this.dateEnd.Properties.Mask.EditMask = resources.GetString("dateEnd.Properties.Mask.EditMask");
            this.dateEnd.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEnd.Properties.Mask.IgnoreMaskBlank")));
            this.dateEnd.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEnd.Properties.Mask.MaskType")));
            this.dateEnd.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEnd.Properties.Mask.PlaceHolder")));
            this.dateEnd.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEnd.Properties.Mask.SaveLiteral")));
            this.dateEnd.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEnd.Properties.Mask.ShowPlaceHolders")));
            this.dateEnd.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEnd.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEnd.Properties.NullValuePrompt = resources.GetString("dateEnd.Properties.NullValuePrompt");
            this.dateEnd.Properties.VistaTimeProperties.AccessibleDescription = null;
            this.dateEnd.Properties.VistaTimeProperties.AccessibleName = null;
            this.dateEnd.Properties.VistaTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.AutoHeight")));
            this.dateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEnd.Properties.VistaTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.AutoComplete")));
            this.dateEnd.Properties.VistaTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.BeepOnError")));
            this.dateEnd.Properties.VistaTimeProperties.Mask.EditMask = resources.GetString("dateEnd.Properties.VistaTimeProperties.Mask.EditMask");
            this.dateEnd.Properties.VistaTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEnd.Properties.VistaTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.MaskType")));
            this.dateEnd.Properties.VistaTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.PlaceHolder")));
            this.dateEnd.Properties.VistaTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.SaveLiteral")));
            this.dateEnd.Properties.VistaTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEnd.Properties.VistaTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEnd.Properties.VistaTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEnd.Properties.VistaTimeProperties.NullValuePrompt = resources.GetString("dateEnd.Properties.VistaTimeProperties.NullValuePrompt");
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule3, "conditionValidationRule3");
            this.dxValidationProvider1.SetValidationRule(this.dateEnd, conditionValidationRule3);
            this.dateEnd.EditValueChanged += new System.EventHandler(this.deEnd_EditValueChanged);
            // 
            // dateStart
            // 
            resources.ApplyResources(this.dateStart, "dateStart");
            this.dateStart.BackgroundImage = null;
            this.dateStart.EditValue = null;
            this.dateStart.Name = "dateStart";
            this.dateStart.Properties.AccessibleDescription = null;
            this.dateStart.Properties.AccessibleName = null;
            this.dateStart.Properties.AutoHeight = ((bool)(resources.GetObject("dateStart.Properties.AutoHeight")));
            this.dateStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateStart.Properties.Buttons"))))});
            this.dateStart.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateStart.Properties.Mask.AutoComplete")));
            this.dateStart.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateStart.Properties.Mask.BeepOnError")));
            this.dateStart.Properties.Mask.EditMask = resources.GetString("dateStart.Properties.Mask.EditMask");
            this.dateStart.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateStart.Properties.Mask.IgnoreMaskBlank")));
            this.dateStart.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateStart.Properties.Mask.MaskType")));
            this.dateStart.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateStart.Properties.Mask.PlaceHolder")));
            this.dateStart.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateStart.Properties.Mask.SaveLiteral")));
            this.dateStart.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateStart.Properties.Mask.ShowPlaceHolders")));
            this.dateStart.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateStart.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateStart.Properties.NullValuePrompt = resources.GetString("dateStart.Properties.NullValuePrompt");
            this.dateStart.Properties.VistaTimeProperties.AccessibleDescription = null;
            this.dateStart.Properties.VistaTimeProperties.AccessibleName = null;
            this.dateStart.Properties.VistaTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateStart.Properties.VistaTimeProperties.AutoHeight")));
            this.dateStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateStart.Properties.VistaTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.AutoComplete")));
            this.dateStart.Properties.VistaTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.BeepOnError")));
            this.dateStart.Properties.VistaTimeProperties.Mask.EditMask = resources.GetString("dateStart.Properties.VistaTimeProperties.Mask.EditMask");
            this.dateStart.Properties.VistaTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateStart.Properties.VistaTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.MaskType")));
            this.dateStart.Properties.VistaTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.PlaceHolder")));
            this.dateStart.Properties.VistaTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.SaveLiteral")));
            this.dateStart.Properties.VistaTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.ShowPlaceHolders")));
            this.dateStart.Properties.VistaTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateStart.Properties.VistaTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateStart.Properties.VistaTimeProperties.NullValuePrompt = resources.GetString("dateStart.Properties.VistaTimeProperties.NullValuePrompt");
            conditionValidationRule4.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule4, "conditionValidationRule4");
            this.dxValidationProvider1.SetValidationRule(this.dateStart, conditionValidationRule4);
            this.dateStart.EditValueChanged += new System.EventHandler(this.deStart_EditValueChanged);
            // 
            // AttachmentEvent
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "AttachmentEvent";
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEventName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox;
        private DevExpress.XtraEditors.DateEdit dateEnd;
        private DevExpress.XtraEditors.DateEdit dateStart;
        private DevExpress.XtraEditors.TextEdit teEventName;
        private DevExpress.XtraEditors.TextEdit teLocation;
        private DevExpress.XtraEditors.TimeEdit timeStart;
        private DevExpress.XtraEditors.TimeEdit timeEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelEnd;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
    }
}
