/*
 * Shows one folder choice, either as a read-only label or as an editable combo box with a new or
 * delete icon beside it. The host fills the control through SetFolder and switches it with
 * SetInEditMode and SetInReadOnlyMode. Each of these ends in ApplyMode, which derives every
 * visibility from isInEditMode and folderId. A pick in the combo box is first put to the host
 * through QueryIsFolderInList, and a refused pick is rolled back. The icons only raise
 * NewButtonClicked or DeleteButtonClicked; adding or removing rows is left to their handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace UIControls
{
    /// <summary>
    /// One folder row of a contact: in edit mode a list of the contact folders the user may
    /// create and write in (a folder already in the host's list, asked through
    /// QueryIsFolderInList, is refused) with a delete icon, or a new icon while the row is empty;
    /// in read-only mode the folder's name. FolderId is Guid.Empty for an empty row.
    /// </summary>
    public class FolderAddRemControl : XtraUserControl
    {
        readonly ComboBoxEdit comboBoxFolder = new ComboBoxEdit();
        readonly Label labelFolder = new Label();
        readonly PictureBox pictureBoxNew = new PictureBox();
        readonly PictureBox pictureBoxDel = new PictureBox();
        /// <summary>
        /// Guid.Empty marks an empty row; this value picks between the new and delete icons and
        /// decides whether the control shows at all outside edit mode.
        /// </summary>
        Guid folderId = Guid.Empty;
        bool isInEditMode;
        /// <summary>
        /// True while this code fills or resets the combo box, so that
        /// comboBoxFolder_SelectedIndexChanged ignores the selection changes the code causes
        /// itself.
        /// </summary>
        bool loading;

        public event EventHandler NewButtonClicked;
        public event EventHandler DeleteButtonClicked;
        public event EventHandler<QueryFolderEventArgs> QueryIsFolderInList;

        public FolderAddRemControl()
        {
            Size = new Size(220, 22);
            comboBoxFolder.Bounds = new Rectangle(0, 0, 190, 20);
            comboBoxFolder.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            comboBoxFolder.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxFolder.SelectedIndexChanged += new EventHandler(comboBoxFolder_SelectedIndexChanged);
            labelFolder.Bounds = new Rectangle(0, 3, 190, 17);
            labelFolder.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            labelFolder.AutoEllipsis = true;
            foreach (PictureBox pb in new PictureBox[] { pictureBoxNew, pictureBoxDel })
            {
                // Both icons share one spot at the right edge; ApplyMode shows at most one of
                // them.
                pb.Bounds = new Rectangle(196, 2, 16, 16);
                pb.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                pb.Cursor = Cursors.Hand;
            }
            pictureBoxNew.Image = BLL.Resources.Images.ADD_16;
            pictureBoxDel.Image = BLL.Resources.Images.delete_16;
            pictureBoxNew.Click += new EventHandler(pictureBoxNew_Click);
            pictureBoxDel.Click += new EventHandler(pictureBoxDel_Click);
            Controls.AddRange(new Control[] { comboBoxFolder, labelFolder, pictureBoxNew, pictureBoxDel });
            // A new control starts read-only with Guid.Empty, so ApplyMode hides it until a folder
            // is set or edit mode is turned on.
            SetInReadOnlyMode();
        }

        public Guid FolderId { get { return folderId; } }

        /// <summary>
        /// Puts only the given folder into the combo box; the full choice list is loaded by a later
        /// SetInEditMode.
        /// </summary>
        public void SetFolder(Guid folderId, string name)
        {
            this.folderId = folderId;
            labelFolder.Text = name;
            loading = true;
            comboBoxFolder.Properties.Items.Clear();
            comboBoxFolder.Properties.Items.Add(new FolderEntry(folderId, name));
            comboBoxFolder.SelectedIndex = 0;
            loading = false;
            ApplyMode();
        }

        public void SetInEditMode()
        {
            isInEditMode = true;
            // Without an App instance the combo box keeps its earlier items and only the
            // visibility changes.
            if (App.Instance != null)
            {
                loading = true;
                comboBoxFolder.Properties.Items.Clear();
                foreach (Folder folder in App.Instance.GetContactFoldersWithCreateAndWriteRight(App.Instance.GetAppSession()))
                {
                    FolderEntry entry = new FolderEntry(folder.OID, folder.ResourceDisplayName);
                    comboBoxFolder.Properties.Items.Add(entry);
                    // The current folder is preselected only if it is among the folders the user
                    // may create and write in; otherwise nothing is selected.
                    if (folder.OID == folderId)
                        comboBoxFolder.SelectedItem = entry;
                }
                loading = false;
            }
            ApplyMode();
        }

        public void SetInReadOnlyMode()
        {
            isInEditMode = false;
            ApplyMode();
        }

        void ApplyMode()
        {
            comboBoxFolder.Visible = isInEditMode;
            labelFolder.Visible = !isInEditMode;
            // In edit mode exactly one icon shows: new for an empty row, delete once a folder is
            // set.
            pictureBoxNew.Visible = isInEditMode && folderId == Guid.Empty;
            pictureBoxDel.Visible = isInEditMode && folderId != Guid.Empty;
            // An empty row shows nothing outside edit mode.
            Visible = isInEditMode || folderId != Guid.Empty;
        }

        void comboBoxFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            FolderEntry entry = comboBoxFolder.SelectedItem as FolderEntry;
            // Picking the folder the row already holds is not a change and raises nothing.
            if (loading || entry == null || entry.Id == folderId)
                return;
            QueryFolderEventArgs args = new QueryFolderEventArgs(entry.Id);
            // With no handler attached nobody is asked, and IsInList keeps whatever value the new
            // args were built with.
            if (QueryIsFolderInList != null)
                QueryIsFolderInList(this, args);
            if (args.IsInList)
            {
                // the folder is already chosen in another row: the row keeps its folder
                loading = true;
                // The selection is cleared and then set back to the entry carrying the old Id; if
                // no entry carries it, nothing stays selected.
                comboBoxFolder.SelectedIndex = -1;
                foreach (object item in comboBoxFolder.Properties.Items)
                    if (((FolderEntry)item).Id == folderId)
                        comboBoxFolder.SelectedItem = item;
                loading = false;
                return;
            }
            // An accepted pick also updates the label, so read-only mode shows it, and on an empty
            // row the new icon turns into a delete icon.
            folderId = entry.Id;
            labelFolder.Text = entry.Name;
            ApplyMode();
        }

        void pictureBoxNew_Click(object sender, EventArgs e)
        {
            // Clicks are ignored outside edit mode, even though ApplyMode already hides the icons
            // there.
            if (isInEditMode && NewButtonClicked != null)
                NewButtonClicked(this, EventArgs.Empty);
        }

        void pictureBoxDel_Click(object sender, EventArgs e)
        {
            if (isInEditMode && DeleteButtonClicked != null)
                DeleteButtonClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// A combo box item pairing a folder Id with its name; ToString supplies the text the combo
        /// box shows.
        /// </summary>
        class FolderEntry
        {
            public readonly Guid Id;
            public readonly string Name;
            public FolderEntry(Guid id, string name) { Id = id; Name = name; }
            public override string ToString() { return Name; }
        }
    }
}
