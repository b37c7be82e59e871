/*
 * Dialog for renaming a folder. Load fills the text box with OldFolderName, pressing Enter or
 * clicking OK closes it with DialogResult.OK, and the caller then reads NewFolderName.
 */
using System;
using System.Windows.Forms;
using EmailModule.Res;

namespace EmailModule
{
    public partial class RenameFolder : DevExpress.XtraEditors.XtraForm
    {
        private string oldFoldername;

        public string OldFolderName
        {
            get { return oldFoldername; }
            set { oldFoldername = value; }
        }

        public string NewFolderName
        {
            // Trimmed, so input made only of spaces yields an empty string.
            get { return this.teName.Text.Trim(); }
        }
 
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public RenameFolder()
        {
            InitializeComponent();
        }

        private void RenameFolder_Load(object sender, EventArgs e)
        {
            // OldFolderName must be set before the dialog is shown, because it is copied into the
            // box only on Load.
            this.teName.Text = this.oldFoldername;

            this.ActiveControl = this.teName;
        }

        private void teName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
