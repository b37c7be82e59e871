/*
 * Keeps four virtual ListViews fed from IndexedCache objects. Rows are requested on demand through
 * RetrieveVirtualItem, CacheOf picks the list's cache, and ItemOf turns the entry into a row.
 * LoadLists and LoadContacts replace the caches wholesale and reset each VirtualListSize. Contact
 * cards share the form's session and call ContactSaved when done, which reloads the contacts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;

namespace DalveLia
{
    /// <summary>
    /// The sidebar: a dockable window whose NavBarControl holds the virtual lists of the coming
    /// days' appointments, the tasks under their headers, the notes and the contacts. The contact
    /// list has a letter filter, opens a contact's card on double click and adds new contacts.
    /// Dragging the window by its NavBarControl snaps it to a screen corner.
    /// </summary>
    public class FormMain : FormDockableLogic
    {
        public const int Days = 7;
        public readonly NavBarControl navBar = new NavBarControl();
        public readonly ListView listAppts, listTasks, listNotes, listContacts;
        public readonly TextEdit textEditLetter = new TextEdit();
        public readonly SimpleButton buttonAddContact = new SimpleButton();
        /// <summary>
        /// Replaced on every reload; the lists read whichever instance is current when a row is
        /// requested.
        /// </summary>
        public IndexedCache apptCache, taskCache, noteCache, contactCache;
        readonly Session session = App.Instance.GetAppSession();

        public FormMain()
        {
            Text = "DalveLia";
            StartPosition = FormStartPosition.Manual;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Places the window at the right edge of the primary working area, two thirds of its
            // height tall: a 1920x1040 area at top 0 gives x 1646, width 274 and height (1040/3)*2
            // = 692.
            SetBounds(area.Right - 274, area.Top, 274, (area.Height / 3) * 2);

            listAppts = AddList(Resources.Strings.Appointments, 130);
            listTasks = AddList(Resources.Strings.Tasks, 120);
            listNotes = AddList(Resources.Strings.Notes, 50);
            listContacts = AddList(Resources.Strings.Contacts, 150);
            listContacts.DoubleClick += delegate { OpenSelectedContact(); };

            Panel filter = new Panel { Dock = DockStyle.Top, Height = 22 };
            textEditLetter.Dock = DockStyle.Fill;
            // Each keystroke builds a fresh contact cache.
            textEditLetter.TextChanged += delegate { LoadContacts(); };
            buttonAddContact.Image = Resources.Images.contactadd_16;
            buttonAddContact.Dock = DockStyle.Right;
            buttonAddContact.Width = 24;
            buttonAddContact.Click += delegate { NewContact(); };
            filter.Controls.Add(textEditLetter);
            filter.Controls.Add(buttonAddContact);
            // WinForms docks later-added controls first, so the Top filter added after the list
            // takes its strip and the list fills the rest. The same rule keeps the add button to
            // the right of the letter field and the close button above navBar.
            listContacts.Parent.Controls.Add(filter);

            SimpleButton close = new SimpleButton { Image = Resources.Images.close1_16_hot, Dock = DockStyle.Top, Height = 20 };
            close.Click += delegate { Close(); };
            navBar.Dock = DockStyle.Fill;
            // The NavBarControl fills the window and receives the mouse presses, so the drag
            // handlers hang on it.
            navBar.MouseDown += FormDockable_MouseDown;
            navBar.MouseMove += FormDockable_MouseMove;
            navBar.MouseUp += FormDockable_MouseUp;
            Controls.Add(navBar);
            Controls.Add(close);
            // Runs last because it sets VirtualListSize on lists that must already exist.
            LoadLists();
        }

        ListView AddList(string caption, int height)
        {
            ListView list = new ListView { View = View.Details, VirtualMode = true, FullRowSelect = true, MultiSelect = false, Dock = DockStyle.Fill, HeaderStyle = ColumnHeaderStyle.None };
            list.Columns.Add("", 180);
            // CacheOf runs on each request, since the list fields are assigned only after AddList
            // returns and the caches change on every reload.
            list.RetrieveVirtualItem += delegate(object sender, RetrieveVirtualItemEventArgs e) { e.Item = ItemOf(CacheOf(list).GetItemByIndex(e.ItemIndex)); };
            NavBarGroupControlContainer container = new NavBarGroupControlContainer();
            container.Controls.Add(list);
            navBar.Groups.Add(new NavBarGroup(caption) { GroupStyle = NavBarGroupStyle.ControlContainer, ControlContainer = container, GroupClientHeight = height, Expanded = true });
            return list;
        }

        IndexedCache CacheOf(ListView list)
        {
            return list == listAppts ? apptCache : list == listTasks ? taskCache : list == listNotes ? noteCache : contactCache;
        }

        /// <summary>
        /// The row of one list entry: day and task headers in bold, the placeholder of an empty
        /// list as it comes.
        /// </summary>
        static ListViewItem ItemOf(ListViewObjectSuper o)
        {
            ListViewItem item = new ListViewItem("");
            ListViewApptObject appt = o as ListViewApptObject;
            ListViewTaskObject task = o as ListViewTaskObject;
            ListViewNoteObject note = o as ListViewNoteObject;
            ListViewContactObject contact = o as ListViewContactObject;
            bool header = false;
            if (appt != null)
            {
                // A Description equal to the marker DAY4125 makes a day header showing the long
                // date. A default StartTime shows the Description as it is. Otherwise the row
                // shows time and subject, e.g. "14:30  Meeting" in a 24-hour culture.
                header = appt.Description == "DAY4125";
                item.Text = header ? appt.StartTime.ToLongDateString() : appt.StartTime == default(DateTime) ? appt.Description
                    : appt.StartTime.ToShortTimeString() + "  " + appt.Subject;
            }
            else if (task != null)
            {
                // Priority int.MaxValue marks a task header; ordinary tasks are indented by two
                // spaces.
                header = task.Priority == int.MaxValue;
                item.Text = header ? task.Subject : "  " + task.Subject;
            }
            else if (note != null)
                item.Text = note.Description;
            else if (contact != null)
                item.Text = string.IsNullOrEmpty(contact.FirstName) ? contact.LastName : contact.LastName + ", " + contact.FirstName;
            if (header)
                item.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
            return item;
        }

        public void LoadLists()
        {
            apptCache = new IndexedCache(typeof(ListViewApptObject), Days);
            // No item at index 0 gives zero rows; otherwise the list takes the cache's Size.
            listAppts.VirtualListSize = apptCache.GetItemByIndex(0) == null ? 0 : apptCache.Size;
            taskCache = new IndexedCache(typeof(ListViewTaskObject));
            listTasks.VirtualListSize = taskCache.GetItemByIndex(0) == null ? 0 : taskCache.Size;
            noteCache = new IndexedCache(typeof(ListViewNoteObject));
            listNotes.VirtualListSize = noteCache.GetNoteItemCount();
            LoadContacts();
        }

        /// <summary>
        /// The contacts, only those matching the typed letters when there are any.
        /// </summary>
        public void LoadContacts()
        {
            contactCache = new IndexedCache(typeof(ListViewContactObject));
            contactCache.letter = textEditLetter.Text;
            // The letter is set before counting because an empty filter counts all contacts, while
            // any text counts only the matching ones.
            listContacts.VirtualListSize = string.IsNullOrEmpty(contactCache.letter) ? contactCache.GetContactItemCount() : contactCache.GetContactItemCountLetter();
            // Forces a repaint, since a new cache with an unchanged count would leave the old rows
            // drawn.
            listContacts.Invalidate();
        }

        void OpenSelectedContact()
        {
            if (listContacts.SelectedIndices.Count == 0)
                return;
            ListViewContactObject contact = contactCache.GetItemByIndex(listContacts.SelectedIndices[0]) as ListViewContactObject;
            // Entries without an Oid are skipped; an Oid that is not a GUID string makes new Guid
            // throw FormatException.
            if (contact != null && !string.IsNullOrEmpty(contact.Oid))
                ShowContact(session.GetObjectByKey<FolderContactItem>(new Guid(contact.Oid)));
        }

        /// <summary>
        /// A contact's card beside the sidebar; its edit link opens the editor.
        /// </summary>
        public FormContactDetails ShowContact(FolderContactItem fci)
        {
            FormContactDetails details = NewDetails();
            details.Edit(fci, ContactSaved, session);
            details.Show(this);
            return details;
        }

        /// <summary>
        /// The editor of a new contact, owned by a card that is not shown.
        /// </summary>
        public FormContactDetails NewContact()
        {
            FormContactDetails details = NewDetails();
            details.New(session, ContactSaved);
            return details;
        }

        FormContactDetails NewDetails()
        {
            FormContactDetails details = new FormContactDetails();
            details.Owner = this;
            details.ShowInTaskbar = false;
            details.StartPosition = FormStartPosition.Manual;
            // Places the card left of the sidebar when there is room, else at its right edge: Left
            // 1646 with a card width of 300 gives x 1346, and Left 100 gives x = Right = 374.
            details.Location = new Point(Left >= details.Width ? Left - details.Width : Right, Top);
            return details;
        }

        void ContactSaved(bool save)
        {
            // Only a save reloads the contacts; a cancel leaves the list as it is.
            if (save)
                LoadContacts();
        }
    }
}
