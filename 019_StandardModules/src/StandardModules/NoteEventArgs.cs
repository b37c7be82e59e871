/*
 * Carries one note item as event data in the public Note field.
 */
using System;

namespace StandardModules 
{
    public class NoteEventArgs : EventArgs
    {
        public BLL.FolderNoteItem Note;
        public NoteEventArgs(BLL.FolderNoteItem note)
        {
            Note = note;
        }
    }
}
