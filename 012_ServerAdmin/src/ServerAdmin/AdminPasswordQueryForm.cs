/*
 * Builds a fixed-size modal prompt in code: an explanation, a masked text field, and OK and Cancel
 * buttons. The caller shows it, checks the DialogResult and then reads the typed text from
 * textEdit1. The form itself never checks or stores the password.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ServerAdmin
{
    /// <summary>
    /// Asks for the admin (network) password before the main window opens.
    /// </summary>
    public class AdminPasswordQueryForm : XtraForm
    {
        /// <summary>
        /// Public because it is the only route by which the typed password leaves the form; read
        /// its Text after the dialog closes with OK.
        /// </summary>
        public TextEdit textEdit1;

        public AdminPasswordQueryForm()
        {
            Text = Strings.ENTER_PW_HEAD;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 130);

            LabelControl explanation = new LabelControl();
            explanation.Text = Strings.ENTER_PW_EXPLAINATION;
            explanation.Location = new Point(12, 12);
            explanation.Size = new Size(336, 32);

            LabelControl label = new LabelControl();
            label.Text = Strings.ENTER_PW;
            label.Location = new Point(12, 54);
            label.Size = new Size(100, 20);

            textEdit1 = new TextEdit();
            textEdit1.Name = "textEdit1";
            // Masks each typed character with an asterisk, while the Text property still holds the
            // input in clear.
            textEdit1.Properties.PasswordChar = '*';
            textEdit1.Location = new Point(118, 52);
            textEdit1.Size = new Size(230, 20);

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(192, 92);
            ok.Size = new Size(75, 25);

            SimpleButton cancel = new SimpleButton();
            cancel.Text = Strings.CANCEL;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(273, 92);
            cancel.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { explanation, label, textEdit1, ok, cancel });
            // Enter triggers OK and Escape triggers Cancel; either button closes the modal dialog
            // with its DialogResult.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
