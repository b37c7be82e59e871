using System;
using System.Drawing;

namespace UIControls
{
    /// <summary>
    /// Serialization-friendly class that contains all info for notes.
    /// Used to save notes on hard drive for future executions.
    /// </summary>
    [Serializable]
    public class NoteViewInfo
    {
        /// <summary>
        /// With [Serializable], the formatter stores these private fields by name, so renaming them
        /// can make previously saved files unreadable.
        /// </summary>
        Guid noteId;
        /// <summary>
        /// Note identifier.
        /// </summary>
        public Guid NoteId { get { return noteId; } set { noteId = value; } }

        Point location;
        /// <summary>
        /// Location of note's view.
        /// </summary>
        public Point Location { get { return location; } set { location = value; } }

        Size size;
        /// <summary>
        /// Size of note's view.
        /// </summary>
        public Size Size { get { return size; } set { size = value; } }
    }
}
