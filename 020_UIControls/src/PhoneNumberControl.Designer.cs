namespace UIControls {
  partial class PhoneNumberControl {
    /// <summary> 
    /// Bereinigung aller verwendeten Ressourcen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneNumberControl));
      this.textEditNum = new DevExpress.XtraEditors.TextEdit();
      this.comboBoxEditType = new DevExpress.XtraEditors.ComboBoxEdit();
      this.pictureBoxNew = new System.Windows.Forms.PictureBox();
      this.pictureBoxDel = new System.Windows.Forms.PictureBox();
      this.labelInfo = new System.Windows.Forms.Label();
      this.labelPhoneType = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.textEditNum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNew)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDel)).BeginInit();
      this.SuspendLayout();
      // 
      // textEditNum
      // 
      resources.ApplyResources(this.textEditNum, "textEditNum");
      this.textEditNum.BackgroundImage = null;
      this.textEditNum.EditValue = null;
      this.textEditNum.Name = "textEditNum";
      this.textEditNum.Properties.AccessibleDescription = null;
      this.textEditNum.Properties.AccessibleName = null;
      this.textEditNum.Properties.AutoHeight = ((bool)(resources.GetObject("textEditNum.Properties.AutoHeight")));
      this.textEditNum.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditNum.Properties.Mask.AutoComplete")));
      this.textEditNum.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditNum.Properties.Mask.BeepOnError")));
      this.textEditNum.Properties.Mask.EditMask = resources.GetString("textEditNum.Properties.Mask.EditMask");
      this.textEditNum.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditNum.Properties.Mask.IgnoreMaskBlank")));
      this.textEditNum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditNum.Properties.Mask.MaskType")));
      this.textEditNum.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditNum.Properties.Mask.PlaceHolder")));
      this.textEditNum.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditNum.Properties.Mask.SaveLiteral")));
      this.textEditNum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditNum.Properties.Mask.ShowPlaceHolders")));
      this.textEditNum.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditNum.Properties.Mask.UseMaskAsDisplayFormat")));
      this.textEditNum.Properties.NullValuePrompt = resources.GetString("textEditNum.Properties.NullValuePrompt");
      // 
      // comboBoxEditType
      // 
      resources.ApplyResources(this.comboBoxEditType, "comboBoxEditType");
      this.comboBoxEditType.BackgroundImage = null;
      this.comboBoxEditType.Name = "comboBoxEditType";
      this.comboBoxEditType.Properties.AccessibleDescription = null;
      this.comboBoxEditType.Properties.AccessibleName = null;
      this.comboBoxEditType.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditType.Properties.AutoHeight")));
      this.comboBoxEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditType.Properties.Buttons"))))});
      this.comboBoxEditType.Properties.DropDownRows = 11;
      this.comboBoxEditType.Properties.NullText = resources.GetString("comboBoxEditType.Properties.NullText");
      this.comboBoxEditType.Properties.NullValuePrompt = resources.GetString("comboBoxEditType.Properties.NullValuePrompt");
      this.comboBoxEditType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // pictureBoxNew
      // 
      this.pictureBoxNew.AccessibleDescription = null;
      this.pictureBoxNew.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxNew, "pictureBoxNew");
      this.pictureBoxNew.BackgroundImage = null;
      this.pictureBoxNew.Font = null;
      this.pictureBoxNew.ImageLocation = null;
      this.pictureBoxNew.Name = "pictureBoxNew";
      this.pictureBoxNew.TabStop = false;
      this.pictureBoxNew.Click += new System.EventHandler(this.pictureBoxNew_Click);
      // 
      // pictureBoxDel
      // 
      this.pictureBoxDel.AccessibleDescription = null;
      this.pictureBoxDel.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxDel, "pictureBoxDel");
      this.pictureBoxDel.BackgroundImage = null;
      this.pictureBoxDel.Font = null;
      this.pictureBoxDel.ImageLocation = null;
      this.pictureBoxDel.Name = "pictureBoxDel";
      this.pictureBoxDel.TabStop = false;
      this.pictureBoxDel.Click += new System.EventHandler(this.pictureBoxDel_Click);
      // 
      // labelInfo
      // 
      this.labelInfo.AccessibleDescription = null;
      this.labelInfo.AccessibleName = null;
      this.labelInfo.AllowDrop = true;
      resources.ApplyResources(this.labelInfo, "labelInfo");
      this.labelInfo.Font = null;
      this.labelInfo.Name = "labelInfo";
      this.labelInfo.Click += new System.EventHandler(this.labelInfo_Click);
      this.labelInfo.DragDrop += new System.Windows.Forms.DragEventHandler(this.labelInfo_DragDrop);
      this.labelInfo.DragEnter += new System.Windows.Forms.DragEventHandler(this.labelInfo_DragEnter);
      // 
      // labelPhoneType
      // 
      this.labelPhoneType.AccessibleDescription = null;
      this.labelPhoneType.AccessibleName = null;
      this.labelPhoneType.AllowDrop = true;
      resources.ApplyResources(this.labelPhoneType, "labelPhoneType");
      this.labelPhoneType.Font = null;
      this.labelPhoneType.ForeColor = System.Drawing.Color.DimGray;
      this.labelPhoneType.Name = "labelPhoneType";
      // 
      // PhoneNumberControl
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.labelPhoneType);
      this.Controls.Add(this.pictureBoxNew);
      this.Controls.Add(this.textEditNum);
      this.Controls.Add(this.pictureBoxDel);
      this.Controls.Add(this.labelInfo);
      this.Controls.Add(this.comboBoxEditType);
      this.Name = "PhoneNumberControl";
      this.Load += new System.EventHandler(this.PhoneNumberControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.textEditNum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNew)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDel)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditType;
    private System.Windows.Forms.PictureBox pictureBoxNew;
    private System.Windows.Forms.PictureBox pictureBoxDel;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelInfo;
    public DevExpress.XtraEditors.TextEdit textEditNum;
    private System.Windows.Forms.Label labelPhoneType;
  }
}
