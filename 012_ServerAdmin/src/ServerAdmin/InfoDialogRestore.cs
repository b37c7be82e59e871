/*
 * Builds the restore confirmation in code and exposes it only through the static ShowInfoDialog,
 * which creates the dialog, shows it modally and copies the user's choices back into the caller's
 * array and password string. The constructor seeds one check box per option from the incoming
 * array. Those check boxes and the password field are the only state the static method reads
 * afterwards, and the dialog is disposed as soon as they are copied.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ServerAdmin
{
    /// <summary>
    /// Confirms a restore: shows what is restored where and asks for the options
    /// (0: push anchors, 1: new database GUID, 2: stand-alone to server with a new password).
    /// </summary>
    public class InfoDialogRestore : XtraForm
    {
        /// <summary>
        /// One check box per option, in the same order as the options array, so index i maps both
        /// ways.
        /// </summary>
        private CheckEdit[] checkEdits;
        private TextEdit textEditPassword;

        /// <summary>
        /// Private so the dialog is only reached through ShowInfoDialog. options needs at least
        /// three entries because each of the three captions reads options[i]; a shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        private InfoDialogRestore(bool[] options, string info)
        {
            Text = "Restore";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(480, 400);

            TextBox textInfo = new TextBox();
            textInfo.Multiline = true;
            textInfo.ReadOnly = true;
            textInfo.ScrollBars = ScrollBars.Vertical;
            textInfo.Text = info;
            textInfo.Location = new Point(12, 12);
            textInfo.Size = new Size(456, 220);
            Controls.Add(textInfo);

            string[] captions = { "Push the sync anchors (clients sync again)", "Give the database a new GUID", "Convert a stand-alone database to a server database" };
            checkEdits = new CheckEdit[captions.Length];
            for (int i = 0; i < captions.Length; i++)
            {
                checkEdits[i] = new CheckEdit();
                checkEdits[i].Name = "checkEditOption" + i;
                checkEdits[i].Properties.Caption = captions[i];
                checkEdits[i].Checked = options[i];
                // Rows sit 26 pixels apart at y = 240, 266 and 292, so the last box ends at 312,
                // just above the password label at 324.
                checkEdits[i].Location = new Point(12, 240 + i * 26);
                checkEdits[i].Size = new Size(456, 20);
                Controls.Add(checkEdits[i]);
            }

            LabelControl label = new LabelControl();
            label.Text = "New network password:";
            label.Location = new Point(12, 324);
            label.Size = new Size(150, 20);
            textEditPassword = new TextEdit();
            textEditPassword.Name = "textEditPassword";
            textEditPassword.Properties.PasswordChar = '*';
            textEditPassword.Location = new Point(168, 322);
            textEditPassword.Size = new Size(300, 20);

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(312, 362);
            ok.Size = new Size(75, 25);
            SimpleButton cancel = new SimpleButton();
            cancel.Text = Strings.CANCEL;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(393, 362);
            cancel.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { label, textEditPassword, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Shows the dialog; on OK the chosen options are written back into options and the typed password into newPassword.
        /// </summary>
        public static DialogResult ShowInfoDialog(bool[] options, string info, ref string newPassword)
        {
            using (InfoDialogRestore dlg = new InfoDialogRestore(options, info))
            {
                DialogResult result = dlg.ShowDialog();
                // On Cancel or when the window is closed nothing is written, so options and
                // newPassword keep the caller's values.
                if (result == DialogResult.OK)
                {
                    for (int i = 0; i < dlg.checkEdits.Length; i++)
                    {
                        options[i] = dlg.checkEdits[i].Checked;
                    }
                    // Copied on OK whatever option 2 holds, so an untouched field yields an empty
                    // string.
                    newPassword = dlg.textEditPassword.Text;
                }
                return result;
            }
        }
    }
}
