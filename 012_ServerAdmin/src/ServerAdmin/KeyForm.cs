/*
 * Builds a small modal dialog, centred on its owner, with a caption, a plain text field for the
 * key and accept and cancel buttons. The form only collects text, and the caller reads textEdit1
 * after an OK result.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ServerAdmin
{
    /// <summary>
    /// Takes a licence key; MainView writes it to key.txt for BLL.Management.Info to read.
    /// </summary>
    public class KeyForm : XtraForm
    {
        /// <summary>
        /// Not masked, so the pasted key stays visible; public so the caller can read it after the
        /// dialog closes.
        /// </summary>
        public TextEdit textEdit1;

        public KeyForm()
        {
            Text = Strings.KEYFORM_HEAD;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 110);

            LabelControl label = new LabelControl();
            label.Text = Strings.KEYFORM_LABEL_TEXT;
            label.Location = new Point(12, 12);
            label.Size = new Size(396, 20);

            textEdit1 = new TextEdit();
            textEdit1.Name = "textEdit1";
            textEdit1.Location = new Point(12, 38);
            textEdit1.Size = new Size(396, 20);

            SimpleButton ok = new SimpleButton();
            ok.Text = Strings.KEYFORM_BUTTON_TEXT;
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(252, 72);
            ok.Size = new Size(75, 25);

            SimpleButton cancel = new SimpleButton();
            cancel.Text = Strings.CANCEL;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(333, 72);
            cancel.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { label, textEdit1, ok, cancel });
            // Enter accepts and Escape cancels, and each closes the dialog with the button's
            // DialogResult.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
