/*
 * Displays a given password string read-only in a modal dialog with a single OK button. The caller
 * assigns pwd before showing the form, and the text field is filled from it when the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ServerAdmin
{
    /// <summary>
    /// Shows the network password (the encrypted admin password) that the clients enter.
    /// </summary>
    public class ShowPwdForm : XtraForm
    {
        /// <summary>
        /// Read only once, in OnLoad; changing it after the form has loaded does not update the
        /// display.
        /// </summary>
        public string pwd;
        private TextEdit textEditPwd;

        public ShowPwdForm()
        {
            Text = "Network password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 80);

            textEditPwd = new TextEdit();
            textEditPwd.Name = "textEditPwd";
            // ReadOnly blocks editing, but the text is not masked, so it is shown in clear.
            textEditPwd.Properties.ReadOnly = true;
            textEditPwd.Location = new Point(12, 12);
            textEditPwd.Size = new Size(336, 20);

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(273, 44);
            ok.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { textEditPwd, ok });
            AcceptButton = ok;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            textEditPwd.Text = pwd;
        }
    }
}
