/*
 * Builds, in code, a fixed-size dialog with login and password boxes and OK and Cancel buttons.
 * When it is shown as a dialog, each button closes it with its DialogResult, and the caller then
 * reads Login and Password from the boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLL.Utilities
{
    /// <summary>
    /// Asks for the database server's administrator login when the default one is refused.
    /// </summary>
    public class RootLoginForm : Form
    {
        readonly TextBox textLogin = new TextBox();
        readonly TextBox textPassword = new TextBox();

        public RootLoginForm()
        {
            Text = "Database server login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 130);
            Label labelLogin = new Label { Text = "Login:", Location = new Point(10, 14), AutoSize = true };
            Label labelPassword = new Label { Text = "Password:", Location = new Point(10, 46), AutoSize = true };
            textLogin.SetBounds(90, 10, 200, 20);
            // The login box starts filled in, so usually only the password must be typed.
            textLogin.Text = "SYSDBA";
            textPassword.SetBounds(90, 42, 200, 20);
            // Masks the typed password with the system password character.
            textPassword.UseSystemPasswordChar = true;
            // Setting DialogResult on a button closes a form shown with ShowDialog and returns
            // that result.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 92) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 92) };
            Controls.AddRange(new Control[] { labelLogin, labelPassword, textLogin, textPassword, ok, cancel });
            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Both properties read the boxes' current text, so they hold what was typed when the
        /// dialog closed.
        /// </summary>
        public string Login { get { return textLogin.Text; } }

        public string Password { get { return textPassword.Text; } }
    }
}
