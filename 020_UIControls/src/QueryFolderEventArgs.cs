using System;

namespace UIControls
{
    /// <summary>
    /// Asks the host whether a folder is already in its list; the handler sets IsInList.
    /// </summary>
    public class QueryFolderEventArgs : EventArgs
    {
        public readonly Guid FolderId;
        public bool IsInList;

        public QueryFolderEventArgs(Guid folderId)
        {
            FolderId = folderId;
        }
    }
}
