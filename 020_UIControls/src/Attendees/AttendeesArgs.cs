using System;
using BLL;

namespace Attendees
{
    /// <summary>
    /// Carries the folder that was invited or uninvited in AttendeesCtrl.
    /// </summary>
    public class AttendeesArgs : EventArgs
    {
        public readonly Folder Folder;

        public AttendeesArgs(Folder folder)
        {
            Folder = folder;
        }
    }
}
