/*
 * Dialog whose OK and Cancel buttons set DialogResult; after it closes, callers read the entered
 * text through Password.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace BLL.Views
{
    public partial class PasswordDlg : DevExpress.XtraEditors.XtraForm
    {
        public PasswordDlg()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return this.textEdit1.Text; }
        }

        /// <summary>
        /// Puts focus in the password box on load, so typing starts there.
        /// </summary>
        private void PasswordDlg_Load(object sender, EventArgs e)
        {
            this.ActiveControl = this.textEdit1;
        }
    }
}
