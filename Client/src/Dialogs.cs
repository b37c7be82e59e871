using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DevExpress.Xpo;

namespace Client
{
    /// <summary>
    /// The host's dialogs that the modules ask for: a form of labelled fields, OK saves.
    /// </summary>
    public class ItemDialog : Form
    {
        readonly List<Control> fields = new List<Control>();

        public ItemDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Width = 380;
        }

        public Control Field(string caption, Control field)
        {
            int y = 12 + fields.Count * 30;
            Controls.Add(new Label { Text = caption, Location = new Point(10, y + 3), AutoSize = true });
            field.SetBounds(120, y, 230, 22);
            Controls.Add(field);
            fields.Add(field);
            return field;
        }

        public TextBox TextField(string caption, string value, bool password = false)
        {
            return (TextBox)Field(caption, new TextBox { Text = value ?? "", UseSystemPasswordChar = password });
        }

        public DateTimePicker DateField(string caption, DateTime value)
        {
            return (DateTimePicker)Field(caption, new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm",
                Value = value < DateTimePicker.MinimumDateTime ? DateTime.Now : value });
        }

        public new DialogResult ShowDialog()
        {
            int y = 20 + fields.Count * 30;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, y) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, y) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(362, y + 36);
            return base.ShowDialog();
        }
    }

    public class LoginDialog : ItemDialog
    {
        readonly TextBox login, password;
        readonly CheckBox autoLogin;

        public LoginDialog() : base("Pimero login")
        {
            login = TextField("Login:", "");
            password = TextField("Password:", "", true);
            autoLogin = (CheckBox)Field("", new CheckBox { Text = "Log in automatically" });
        }

        public string Login { get { return login.Text; } }
        public string Password { get { return password.Text; } }
        /// <summary>Whether the next starts log this user in without asking (the session's AutoUserLogin).</summary>
        public bool AutoLogin { get { return autoLogin.Checked; } }
    }

    public static class Dialogs
    {
        static Session Session { get { return App.Instance.GetAppSession(); } }

        static T FolderFor<T>(FolderTypes type) where T : Folder
        {
            User user = App.Instance.GetActingUser(Session);
            Folder own = user == null ? null : user.GetFirstFolderOfType(type);
            if (own != null)
                return (T)own;
            foreach (Folder folder in App.Instance.GetFoldersWithTypeAndRight(Session, typeof(T), App.AccessRightTypes.Create))
                return (T)folder;
            return null;
        }

        /// <summary>New task (task null) or the given one: subject and deadline; OK saves.</summary>
        public static bool EditTask(FolderTaskItem task)
        {
            using (ItemDialog dialog = new ItemDialog(task == null ? "New task" : "Task"))
            {
                TextBox subject = dialog.TextField("Subject:", task == null ? "" : task.Subject);
                DateTimePicker deadline = dialog.DateField("Deadline:", task == null ? DateTime.Today.AddDays(1) : task.Deadline);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                if (task == null)
                {
                    task = new FolderTaskItem(Session);
                    task.Folders.Add(FolderFor<TaskFolder>(FolderTypes.TaskFolder));
                }
                task.Subject = subject.Text;
                task.Deadline = deadline.Value;
                task.Save();
                return true;
            }
        }

        /// <summary>New appointment (item null) or the given one: subject, start and end; OK saves.</summary>
        public static bool EditAppointment(FolderApptItem item)
        {
            using (ItemDialog dialog = new ItemDialog(item == null ? "New appointment" : "Appointment"))
            {
                DateTime start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                TextBox subject = dialog.TextField("Subject:", item == null ? "" : item.Subject);
                DateTimePicker from = dialog.DateField("Start:", item == null ? start : item.Start);
                DateTimePicker to = dialog.DateField("End:", item == null ? start.AddHours(1) : item.End);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                if (item == null)
                {
                    item = new FolderApptItem(Session);
                    item.Folders.Add(FolderFor<ApptFolder>(FolderTypes.AppointmentFolder));
                }
                item.Subject = subject.Text;
                item.Start = from.Value;
                item.End = to.Value;
                item.Save();
                return true;
            }
        }

        /// <summary>New contact (contact null) or the given one: names, company, e-mail; OK saves.</summary>
        public static bool EditContact(FolderContactItem contact, string email = null)
        {
            using (ItemDialog dialog = new ItemDialog(contact == null ? "New contact" : "Contact"))
            {
                TextBox first = dialog.TextField("First name:", contact == null ? "" : contact.Firstname);
                TextBox last = dialog.TextField("Last name:", contact == null ? "" : contact.Lastname);
                TextBox company = dialog.TextField("Company:", contact == null ? "" : contact.CompanyName);
                TextBox mail = dialog.TextField("E-mail:", contact == null ? email : contact.Email1Address);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                if (contact == null)
                {
                    contact = new FolderContactItem(Session);
                    contact.Folders.Add(FolderFor<ContactFolder>(FolderTypes.ContactFolder));
                }
                contact.Firstname = first.Text;
                contact.Lastname = last.Text;
                contact.CompanyName = company.Text;
                contact.Email1Address = mail.Text;
                contact.Save();
                return true;
            }
        }

        /// <summary>
        /// An e-mail's attachment opened: a vCard becomes a contact, a vCalendar or iCalendar file
        /// an appointment, each saved into the user's folder.
        /// </summary>
        public static void ImportAttachment(string path)
        {
            string data = System.IO.File.ReadAllText(path);
            if (path.EndsWith(".vcf", StringComparison.OrdinalIgnoreCase))
            {
                FolderContactItem contact = FolderContactItem.FromMimeString(Session, data, "text/x-vcard");
                contact.Folders.Add(FolderFor<ContactFolder>(FolderTypes.ContactFolder));
                contact.Save();
            }
            else
            {
                FolderApptItem item = FolderApptItem.FromMimeString(Session, data, "text/x-vcalendar");
                item.Folders.Add(FolderFor<ApptFolder>(FolderTypes.AppointmentFolder));
                item.Save();
            }
        }

        static readonly System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings();

        /// <summary>The page setup of the modules' printing.</summary>
        public static void PageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog { PageSettings = pageSettings })
                dialog.ShowDialog();
        }

        /// <summary>
        /// The search dialog: lists the entries (appointments, tasks, notes, contacts) whose subject
        /// holds the text entered.
        /// </summary>
        public static List<FolderItem> Search()
        {
            List<FolderItem> found = new List<FolderItem>();
            using (ItemDialog dialog = new ItemDialog("Search"))
            {
                TextBox text = dialog.TextField("Search for:", "");
                ListBox list = (ListBox)dialog.Field("Found:", new ListBox());
                text.TextChanged += delegate
                {
                    found.Clear();
                    if (text.Text.Length > 0)
                        found.AddRange(new XPCollection<FolderItem>(Session, new DevExpress.Data.Filtering.BinaryOperator(
                            "Subject", "%" + text.Text + "%", DevExpress.Data.Filtering.BinaryOperatorType.Like)));
                    list.DataSource = null;
                    list.DataSource = found.ConvertAll(item => item.Subject);
                };
                dialog.ShowDialog();
            }
            return found;
        }
    }
}
