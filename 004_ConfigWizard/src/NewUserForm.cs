/*
 * A fixed-size modal dialog with a login box and a masked password box. OK and Cancel set the
 * form's DialogResult, and Enter and Esc trigger them through AcceptButton and CancelButton. The
 * caller reads Login and Password after ShowDialog returns.
 */
namespace ConfigWizard
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Asks the login and password of the user that the setup wizard adds.
	/// </summary>
	public class NewUserForm : Form
	{
		private readonly TextBox textLogin = new TextBox();
		private readonly TextBox textPassword = new TextBox();

		public NewUserForm()
		{
			this.Text = "Add a new user";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ClientSize = new Size(300, 130);
			Label labelLogin = new Label { Text = "Login:", Location = new Point(10, 14), AutoSize = true };
			Label labelPassword = new Label { Text = "Password:", Location = new Point(10, 46), AutoSize = true };
			this.textLogin.SetBounds(90, 10, 200, 20);
			this.textPassword.SetBounds(90, 42, 200, 20);
			this.textPassword.UseSystemPasswordChar = true;
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 92) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 92) };
			this.Controls.AddRange(new Control[] { labelLogin, labelPassword, this.textLogin, this.textPassword, ok, cancel });
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		public string Login
		{
			// Returns the text as typed, with no trimming or checks, so it may be empty.
			get { return this.textLogin.Text; }
		}

		public string Password
		{
			get { return this.textPassword.Text; }
		}
	}
}
