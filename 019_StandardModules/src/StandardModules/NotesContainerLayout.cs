using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UIControls;

namespace StandardModules
{
    /// <summary>
    /// The places and sizes of the notes in the Notes module, one NoteViewInfo per note, kept in
    /// the user's settings file "notesContainer".
    /// </summary>
    public class NotesContainerLayout
    {
        public List<NoteViewInfo> Notes = new List<NoteViewInfo>();

        public static NotesContainerLayout Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return (NotesContainerLayout)new XmlSerializer(typeof(NotesContainerLayout)).Deserialize(stream);
        }

        public void Save(string path)
        {
            using (FileStream stream = File.Create(path))
                new XmlSerializer(typeof(NotesContainerLayout)).Serialize(stream, this);
        }

        /// <summary>The saved view of the note, or null.</summary>
        public NoteViewInfo GetNoteViewInfo(Guid noteId)
        {
            return Notes.Find(delegate(NoteViewInfo n) { return n.NoteId == noteId; });
        }

        /// <summary>Replaces the note's saved view.</summary>
        public void SetNoteViewInfo(NoteViewInfo info)
        {
            Notes.RemoveAll(delegate(NoteViewInfo n) { return n.NoteId == info.NoteId; });
            Notes.Add(info);
        }
    }
}
