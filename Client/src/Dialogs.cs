using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Attendees;
using BLL;
using DevExpress.Xpo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using DevExpress.XtraEditors;
using UIControls.Editors;

namespace Client
{
    /// <summary>
    /// The host's dialogs that the modules ask for: a form of labelled fields, OK saves.
    /// </summary>
    public class ItemDialog : Form
    {
        int bottom = 12;

        public ItemDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Width = 380;
        }

        public Control Field(string caption, Control field, int height = 22)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, bottom + 3), AutoSize = true });
            field.SetBounds(120, bottom, 230, height);
            Controls.Add(field);
            bottom += height + 8;
            return field;
        }

        public TextBox TextField(string caption, string value, bool password = false)
        {
            return (TextBox)Field(caption, new TextBox { Text = value ?? "", UseSystemPasswordChar = password });
        }

        /// <summary>A text of several lines: Enter starts a new line, and a scroll bar shows what lies below.</summary>
        public TextBox TextAreaField(string caption, string value)
        {
            return (TextBox)Field(caption, new TextBox { Text = value ?? "", Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical }, 40);
        }

        public DateTimePicker DateField(string caption, DateTime value)
        {
            return (DateTimePicker)Field(caption, new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm",
                Value = value < DateTimePicker.MinimumDateTime ? DateTime.Now : value });
        }

        public ComboBox ChoiceField(string caption, int selected, params string[] choices)
        {
            ComboBox box = (ComboBox)Field(caption, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            box.Items.AddRange(choices);
            box.SelectedIndex = selected;
            return box;
        }

        public NumericUpDown NumberField(string caption, int value, int minimum, int maximum)
        {
            return (NumericUpDown)Field(caption, new NumberBox { Minimum = minimum, Maximum = maximum, Value = Math.Max(minimum, Math.Min(maximum, value)) });
        }

        /// <summary>
        /// A NumericUpDown that takes the next edit as the user's once it has written its text, as .NET's does: Mono's leaves
        /// ChangingText set when the text it writes is the one already shown (the first 0, or a typed value it has just
        /// validated), so the next digit typed was not marked as the user's edit and Value kept the old number.
        /// </summary>
        class NumberBox : NumericUpDown
        {
            protected override void UpdateEditText()
            {
                base.UpdateEditText();
                ChangingText = false;
            }
        }

        public new DialogResult ShowDialog()
        {
            int y = bottom + 8;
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

        /// <summary>
        /// One of 020's popup editors on the item (their ticks change the item's collections at once,
        /// Restore undoes them on cancel): its value is the item's key, its text the given one (the
        /// editor finds no unsaved item by its key), shown anew when the popup closes.
        /// </summary>
        static void PopupField(ItemDialog dialog, string caption, PopupContainerEdit edit, FolderItem item, Func<string> text)
        {
            edit.EditValue = item.OID;
            edit.CustomDisplayText += (s, e) => e.DisplayText = text();
            edit.Closed += delegate { edit.EditValue = null; edit.EditValue = item.OID; };
            dialog.Field(caption, edit);
        }

        static void CategoryField(ItemDialog dialog, FolderItem item)
        {
            CategoryPopupEdit categories = new CategoryPopupEdit();
            categories.Properties.Session = Session;
            categories.Properties.FolderItem = item;
            PopupField(dialog, "Categories:", categories, item, () => item.GetCategoriesCSV(", "));
        }

        /// <summary>Puts back a collection's members as they were before the dialog.</summary>
        static void Restore<T>(XPCollection<T> collection, List<T> before) where T : class
        {
            foreach (T member in collection.ToList())
                if (!before.Contains(member))
                    collection.Remove(member);
            foreach (T member in before)
                if (!collection.Contains(member))
                    collection.Add(member);
        }

        /// <summary>
        /// New task (task null) or the given one: subject, start, deadline, status (open, finished,
        /// cancelled), progress, folders (020's folder editor), categories and description; OK saves
        /// (an empty description as an empty text).
        /// </summary>
        public static bool EditTask(FolderTaskItem task)
        {
            bool isNew = task == null;
            if (isNew)
            {
                task = new FolderTaskItem(Session);
                task.Folders.Add(FolderFor<TaskFolder>(FolderTypes.TaskFolder));
                task.Start = DateTime.Today;
                task.Deadline = DateTime.Today.AddDays(1);
            }
            List<TaskFolder> folders = task.Folders.ToList();
            List<Category> categories = task.Categories.ToList();
            using (ItemDialog dialog = new ItemDialog(isNew ? "New task" : "Task"))
            {
                TextBox subject = dialog.TextField("Subject:", task.Subject);
                DateTimePicker start = dialog.DateField("Start:", task.Start);
                DateTimePicker deadline = dialog.DateField("Deadline:", task.Deadline);
                ComboBox status = dialog.ChoiceField("Status:", task.Cancelled ? 2 : task.Finished ? 1 : 0, "Open", "Finished", "Cancelled");
                NumericUpDown progress = dialog.NumberField("Progress (%):", task.Progress, 0, 100);
                FolderPopupEdit folderEdit = new FolderPopupEdit();
                folderEdit.Properties.Session = Session;
                folderEdit.Properties.FolderItem = task;
                PopupField(dialog, "Folders:", folderEdit, task, () => task.GetFoldersCSV(", "));
                CategoryField(dialog, task);
                TextBox description = dialog.TextAreaField("Description:", task.Description);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    // a new task leaves no link behind
                    Restore(task.Folders, isNew ? new List<TaskFolder>() : folders);
                    Restore(task.Categories, categories);
                    return false;
                }
                task.Subject = subject.Text;
                task.Description = description.Text;
                task.Start = start.Value;
                task.Deadline = deadline.Value;
                task.Finished = status.SelectedIndex == 1;
                task.Cancelled = status.SelectedIndex == 2;
                task.Progress = (int)progress.Value;
                task.Save();
                return true;
            }
        }

        /// <summary>
        /// New appointment (item null) or the given one: subject, location, start, end, recurrence (daily,
        /// weekly, monthly or yearly every n, ending never, after a count or on a date; a series'
        /// changed or deleted occurrence keeps its own), attendees (the appointment folders it is in,
        /// through 020's attendees control), categories and description; OK saves (an empty location
        /// or description as an empty text).
        /// </summary>
        public static bool EditAppointment(FolderApptItem item)
        {
            bool isNew = item == null;
            if (isNew)
            {
                item = new FolderApptItem(Session);
                item.Folders.Add(FolderFor<ApptFolder>(FolderTypes.AppointmentFolder));
                item.Start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                item.End = item.Start.AddHours(1);
            }
            bool series = item.AppointmentType == (int)AppointmentType.Normal || item.AppointmentType == (int)AppointmentType.Pattern;
            RecurrenceInfo info = item.AppointmentType == (int)AppointmentType.Pattern
                ? RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(item.RecurPattern, DateSavingType.Original) : null;
            List<Category> categories = item.Categories.ToList();
            using (ItemDialog dialog = new ItemDialog(isNew ? "New appointment" : "Appointment"))
            {
                TextBox subject = dialog.TextField("Subject:", item.Subject);
                TextBox location = dialog.TextField("Location:", item.Location);
                DateTimePicker from = dialog.DateField("Start:", item.Start);
                DateTimePicker to = dialog.DateField("End:", item.End);
                ComboBox repeat = null, ends = null;
                NumericUpDown every = null, count = null;
                DateTimePicker until = null;
                if (series)
                {
                    repeat = dialog.ChoiceField("Repeat:", info == null ? 0 : (int)info.Type + 1, "Never", "Daily", "Weekly", "Monthly", "Yearly");
                    every = dialog.NumberField("Every:", info == null ? 1 : info.Periodicity, 1, 999);
                    ends = dialog.ChoiceField("Ends:", info == null ? 0 : (int)info.Range, "Never", "After occurrences", "On date");
                    count = dialog.NumberField("Occurrences:", info == null ? 10 : info.OccurrenceCount, 1, 9999);
                    until = dialog.DateField("End date:", info == null || info.Range != RecurrenceRange.EndByDate ? item.Start.AddMonths(1) : info.End);
                }
                AttendeesCtrl attendees = new AttendeesCtrl();
                List<Folder> attending = item.Folders.Cast<Folder>().ToList();
                attendees.LoadData(attending, App.Instance.GetApptFoldersWithCreateRights(Session).Where(f => !attending.Contains(f)).ToList());
                dialog.Field("Attendees:", attendees, 300);
                CategoryField(dialog, item);
                TextBox description = dialog.TextAreaField("Description:", item.Description);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    Restore(item.Categories, categories);
                    if (isNew)
                        Restore(item.Folders, new List<ApptFolder>());
                    return false;
                }
                item.Subject = subject.Text;
                item.Location = location.Text;
                item.Description = description.Text;
                item.Start = from.Value;
                item.End = to.Value;
                if (series && repeat.SelectedIndex == 0)
                {
                    item.RecurPattern = null;
                    item.AppointmentType = (int)AppointmentType.Normal;
                }
                else if (series)
                {
                    RecurrenceType type = (RecurrenceType)(repeat.SelectedIndex - 1);
                    bool fresh = info == null;
                    info = info ?? new RecurrenceInfo { Id = item.OID };
                    if (fresh || info.Type != type || info.Start.Date != item.Start.Date)
                    {
                        info.WeekDays = (WeekDays)(1 << (int)item.Start.DayOfWeek);
                        info.WeekOfMonth = WeekOfMonth.None;
                        info.DayNumber = item.Start.Day;
                        info.Month = item.Start.Month;
                    }
                    info.Type = type;
                    info.Periodicity = (int)every.Value;
                    info.AllDay = item.AllDay;
                    info.Start = item.Start;
                    info.Range = (RecurrenceRange)ends.SelectedIndex;
                    info.OccurrenceCount = (int)count.Value;
                    info.End = info.Range == RecurrenceRange.EndByDate ? until.Value.Date + item.End.TimeOfDay : item.End;
                    item.RecurPattern = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original).ToXml();
                    item.AppointmentType = (int)AppointmentType.Pattern;
                }
                foreach (ApptFolder folder in item.Folders.ToList())
                    if (!attendees.FoldersAttending.Contains(folder))
                        item.Folders.Remove(folder);
                foreach (Folder folder in attendees.FoldersAttending)
                    if (!item.Folders.Contains((ApptFolder)folder))
                        item.Folders.Add((ApptFolder)folder);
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

        /// <summary>
        /// A task pasted from the clipboard (003's text form read back; null when it held none): a new
        /// task with its fields, saved into the folder where New puts a task.
        /// </summary>
        public static void PasteTask(FolderTaskItem pasted)
        {
            if (pasted == null)
                return;
            FolderTaskItem task = new FolderTaskItem(Session);
            task.CloneData(pasted);
            task.Folders.Add(FolderFor<TaskFolder>(FolderTypes.TaskFolder));
            task.Save();
        }

        /// <summary>
        /// A note pasted from the clipboard (003's text form read back; null when it held none): a new note with its text
        /// and categories, saved into the copy's folders, or null.
        /// </summary>
        public static FolderNoteItem PasteNote(FolderNoteItem pasted)
        {
            if (pasted == null)
                return null;
            FolderNoteItem note = new FolderNoteItem(Session);
            note.CloneData(pasted);
            note.SetDesiredReferences(Session);
            note.Save();
            return note;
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
