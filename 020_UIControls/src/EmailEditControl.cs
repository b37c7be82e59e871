/*
 * Shows one email address as a label and text box with a delete icon, and switches between an
 * editable look and a borderless read-only look. SetFolder fills in the id, the text and the
 * label. The delete icon raises DeleteButtonClicked only in edit mode, which is the mode the
 * control starts in.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using BLL;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace UIControls {
  public partial class EmailEditControl : DevExpress.XtraEditors.XtraUserControl {
    public EmailEditControl() {
      session = App.Instance.GetAppSession();
      InitializeComponent();
      // Captured after InitializeComponent, so SetInEditMode restores the color that the designer
      // resources applied.
      origBackColor_Text = textEdit1.BackColor;
    }

    public void SetInReadOnlyMode(Color c) {
      pictureBoxDel.Visible = false;
      textEdit1.BackColor = c;
      textEdit1.BorderStyle = BorderStyles.NoBorder;
      textEdit1.Properties.ReadOnly = true;
      isInEditMode = false;
    }

    public void SetInEditMode() {
      pictureBoxDel.Visible = true; 
      textEdit1.BackColor = origBackColor_Text;
      textEdit1.BorderStyle = BorderStyles.Default;
      textEdit1.Properties.ReadOnly = false;
      isInEditMode = true;
    }

    public event EventHandler NewButtonClicked;
    public event EventHandler DeleteButtonClicked;

    private void PhoneNumberControl_Load(object sender, EventArgs e) {
      
    }

    /// <summary>
    /// Stays -1 until SetFolder is called.
    /// </summary>
    int emailId = -1;
    public event EventHandler<QueryFolderEventArgs> QueryIsFolderInList;
    public int EmailId { get { return this.emailId; } }
    public string Email { get { return this.textEdit1.Text; } }
    public bool IsEmpty { get { return String.IsNullOrEmpty(this.textEdit1.Text); } }

    public void SetFolder(int emailId, string email) {
      this.emailId = emailId;
      this.textEdit1.Text = email;
      // Keeps the icon consistent with the current mode, so filling a read-only control does not
      // reveal it.
      this.pictureBoxDel.Visible = this.isInEditMode;
      // For example, emailId 2 gives the label text "Email 2:".
      this.labelEmailId.Text = "Email " + emailId + ":";
      this.labelEmailId.Visible = true;
    }

    private void pictureBoxDel_Click(object sender, EventArgs e) {
      if(!isInEditMode)
        return;
      if(DeleteButtonClicked != null)
        DeleteButtonClicked(this, new System.EventArgs());
    }

    DevExpress.Xpo.Session session;
    bool isInEditMode = true;
    Color origBackColor_Text;
  }
}
