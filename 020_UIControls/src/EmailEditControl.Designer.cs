namespace UIControls {
  partial class EmailEditControl {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailEditControl));
      this.pictureBoxDel = new System.Windows.Forms.PictureBox();
      this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
      this.labelEmailId = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // pictureBoxDel
      // 
      resources.ApplyResources(this.pictureBoxDel, "pictureBoxDel");
      this.pictureBoxDel.Name = "pictureBoxDel";
      this.pictureBoxDel.TabStop = false;
      this.pictureBoxDel.Click += new System.EventHandler(this.pictureBoxDel_Click);
      // 
      // textEdit1
      // 
      resources.ApplyResources(this.textEdit1, "textEdit1");
      this.textEdit1.Name = "textEdit1";
      // 
      // labelEmailId
      // 
      this.labelEmailId.AllowDrop = true;
      this.labelEmailId.ForeColor = System.Drawing.Color.DimGray;
      resources.ApplyResources(this.labelEmailId, "labelEmailId");
      this.labelEmailId.Name = "labelEmailId";
      // 
      // EmailEditControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelEmailId);
      this.Controls.Add(this.pictureBoxDel);
      this.Controls.Add(this.textEdit1);
      this.Name = "EmailEditControl";
      this.Load += new System.EventHandler(this.PhoneNumberControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pictureBoxDel;
    private DevExpress.XtraEditors.TextEdit textEdit1;
    private System.Windows.Forms.Label labelEmailId;
  }
}
