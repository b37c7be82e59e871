using System.Windows.Forms;

namespace ActivityFeed.Forms.AttachmentPanels
{
    /// <summary>
    /// The note attachment of the Facebook publish form: the note's text (its title is the
    /// form's subject).
    /// </summary>
    public class AttachmentNote : UserControl
    {
        private readonly DevExpress.XtraEditors.MemoEdit tbNote = new DevExpress.XtraEditors.MemoEdit();

        public AttachmentNote()
        {
            Name = "notes";
            Size = new System.Drawing.Size(334, 120);
            tbNote.Dock = DockStyle.Fill;
            Controls.Add(tbNote);
        }

        /// <summary>Starts with the given text.</summary>
        public AttachmentNote(string message) : this()
        {
            tbNote.Text = message;
        }

        public string NoteMessage
        {
            get { return tbNote.Text; }
        }
    }
}
