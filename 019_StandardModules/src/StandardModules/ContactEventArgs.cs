/*
 * Event data carrying a single contact item, which the constructor sets.
 */
using System;
using BLL;

namespace StandardModules
{
    public class ContactEventArgs : EventArgs
    {
        public FolderContactItem Contact;

        public ContactEventArgs(FolderContactItem contact)
        {
            this.Contact = contact;
        }

    }
}
