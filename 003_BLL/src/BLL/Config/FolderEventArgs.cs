/*
 * Event data holding a folder's identifier string and its runtime type, stored unchanged in public
 * fields.
 */
using System;

namespace BLL.Config
{
    public class FolderEventArgs : EventArgs
    {
        public string oidString;

        public Type folderType;
     
        public FolderEventArgs(string oidString, Type folderType)
        {
            this.oidString = oidString;
            this.folderType = folderType;
        }
    }
}
