using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using System.Collections;
using DevExpress.Xpo.Metadata;

namespace BLL
{
    /// <summary>
    /// A comparer for folders that compares their resource display names.
    /// </summary>
    public class FolderComparer : System.Collections.Generic.IComparer<Folder>
    {
        /// <summary>
        /// Sorts by ResourceDisplayName with culture-sensitive string comparison; a null x or a
        /// null x.ResourceDisplayName throws.
        /// </summary>
        public int Compare(Folder x, Folder y)
        {
            return x.ResourceDisplayName.CompareTo(y.ResourceDisplayName);
        }
    }
}
