/*
 * Wraps an Outlook MAPIFolder together with the wrapper of its parent, so a folder's path can be
 * rebuilt by walking up the parent chain. A null parent marks a top folder. The path, name and
 * length checks let a caller decide whether the folder can be mirrored as a directory below a base
 * path.
 */
using System;
using MailItem = Microsoft.Office.Interop.Outlook.MailItem;
using Items = Microsoft.Office.Interop.Outlook.Items;
using MAPIFolder = Microsoft.Office.Interop.Outlook.MAPIFolder;
using OlDefaultFolders = Microsoft.Office.Interop.Outlook.OlDefaultFolders;
using OlObjectClass = Microsoft.Office.Interop.Outlook.OlObjectClass;

namespace OutlookEmailImport
{
    /// <summary>
    /// A simple wrapper class for the MAPIFolder management
    /// No native MAPIFolder support for parent folders
    /// </summary>
    public class MAPIFolderWrap
    {
        // Outlook-Folder
        public MAPIFolder OutlookFolder { get; set; }

        // eigenen Parent im Blick behalten
        public MAPIFolderWrap Parent { get; set; }

        // create new wrap
        public MAPIFolderWrap( MAPIFolder mf, MAPIFolderWrap pa )
        {
            OutlookFolder = mf;
            Parent = pa;

        }

        // Allgemeine Eigenschaften

        // DisplayName (keine Methode)
        public string DisplayName
        {
            get { return OutlookFolder.Name; }
        }

        // Pfad
        public string RelativePath
        {
            get
            {
                string s = DisplayName;
                // Walks Parent links upward, prepending each name and a backslash; "Sent" under
                // "Mailbox" gives "Mailbox\Sent".
                for ( MAPIFolderWrap parent = Parent; parent != null; parent = parent.Parent )
                    s = parent.DisplayName + "\\" + s;
                return s;
            }
        }

        // Interne ID
        public string ID
        {
            get { return OutlookFolder.EntryID; }
        }

        // Interne ParentID
        public string ParentID
        {
            get
            {
                // A top folder has no parent, so it has no parent ID.
                if ( Parent == null )
                    return null;
                return Parent.OutlookFolder.EntryID;
            }
        }

        public int ItemCount
        {
            get { return OutlookFolder.Items.Count; }
        }

        public bool IsValid
        {
            get
            {
                if ( OutlookFolder == null )
                    return false;

                // A name with any character Windows forbids in file names cannot become a
                // directory, so the folder is invalid.
                if ( OutlookFolder.Name.IndexOfAny( System.IO.Path.GetInvalidFileNameChars() ) != -1 )
                    return false;

                return true;
            }
        }

        public bool CheckFileSystem( string basePath )
        {
            try
            {
                string fullPath = System.IO.Path.Combine( basePath, RelativePath );
                // Combined paths of 215 characters or more are rejected; "C:\Mail" plus
                // "Mailbox\Sent" gives 20, which passes.
                if ( fullPath.Length < 215 )
                    return true;
                else
                    return false;
            }
            catch ( Exception )
            {
                // Any exception from Path.Combine, such as from a null base path, counts as
                // failure instead of propagating.
                return false;
            }

        }

    }
}
